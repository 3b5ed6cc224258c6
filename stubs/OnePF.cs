// Stand-in for the OpenIAB billing library and its store (OnePF): no store can be reached here, so every
// purchase answers unpaid, unless a test's own call has set paidForTests.
using System;
using System.Collections.Generic;

namespace OnePF
{
    public enum OptionsVerifyMode { VERIFY_EVERYTHING }
    public enum SearchStrategy { INSTALLER_THEN_BEST_FIT }

    public class Options
    {
        public int checkInventoryTimeoutMs;
        public int discoveryTimeoutMs;
        public bool checkInventory;
        public OptionsVerifyMode verifyMode;
        public Dictionary<string, string> storeKeys;
        public SearchStrategy storeSearchStrategy;
    }

    public class Inventory { }

    public class Purchase
    {
        public string Sku;
        public override string ToString() { return "Purchase " + Sku; }
    }

    public static class OpenIAB_Android
    {
        public const string STORE_GOOGLE = "com.google.play";
    }

    public static class OpenIABEventManager
    {
        public static event Action billingSupportedEvent;
        public static event Action<string> billingNotSupportedEvent;
        public static event Action<Inventory> queryInventorySucceededEvent;
        public static event Action<string> queryInventoryFailedEvent;
        public static event Action<Purchase> purchaseSucceededEvent;
        public static event Action<int, string> purchaseFailedEvent;
        public static event Action<Purchase> consumePurchaseSucceededEvent;
        public static event Action<string> consumePurchaseFailedEvent;

        internal static void BillingSupported() { if (billingSupportedEvent != null) billingSupportedEvent(); }
        internal static void PurchaseSucceeded(Purchase p) { if (purchaseSucceededEvent != null) purchaseSucceededEvent(p); }
        internal static void PurchaseFailed(int code, string message) { if (purchaseFailedEvent != null) purchaseFailedEvent(code, message); }
        internal static void ConsumeSucceeded(Purchase p) { if (consumePurchaseSucceededEvent != null) consumePurchaseSucceededEvent(p); }
    }

    public static class OpenIAB
    {
        /// <summary>Only a test sets this: then a purchase is paid.</summary>
        public static bool paidForTests;

        /// <summary>
        /// Billing is reported supported at once, inside this call and whatever the options are,
        /// whereas OpenIAB answers only after reaching a store.
        /// </summary>
        public static void init(Options options) { OpenIABEventManager.BillingSupported(); }

        // No store here, so there is nothing to map the SKUs to.
        public static void mapSku(string sku, string storeName, string storeSku) { }

        /// <summary>
        /// The answer event fires before this call returns, with no store dialog in between.
        /// </summary>
        public static void purchaseProduct(string sku, string developerPayload)
        {
            if (paidForTests) OpenIABEventManager.PurchaseSucceeded(new Purchase { Sku = sku });
            else OpenIABEventManager.PurchaseFailed(1, "Unpaid: no store on this machine");
        }

        public static void consumeProduct(Purchase purchase) { OpenIABEventManager.ConsumeSucceeded(purchase); }
    }
}
