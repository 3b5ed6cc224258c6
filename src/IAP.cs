/*
 * Sells coin packs through the OpenIAB billing plugin. Start initializes billing with Google Play
 * options and maps each SKU to the same name on that store. Clicks or touches on 2D colliders
 * named IAP1 to IAP3 then start a purchase of the 5h, 30h or 70h SKU. Plugin events are subscribed
 * in OnEnable and removed in OnDisable, so the handlers run only while the component is enabled.
 * OnPurchaseSucceded consumes each known purchase and credits coins to the shared AllGame gold
 * counter, while most other handlers log and store a status string in _label.
 */
using OnePF;
using UnityEngine;
using System.Collections.Generic;
using System;
using UnityEngine.Advertisements;

public class IAP : MonoBehaviour
{
    /// <summary>
    /// Product IDs. The first three are matched in checkTouch to start a purchase and in
    /// OnPurchaseSucceded to decide how many coins to credit.
    /// </summary>
    private const string SKU5 = "5h";
    private const string SKU30 = "30h";
    private const string SKU70 = "70h";
    private const string SKU15000 = "15000h";
    public static IAP Instance { get; private set; }
    bool _isInitialized;
    Inventory _inventory;
    /// <summary>
    /// Last status text from the billing callbacks; each callback that writes it replaces the
    /// previous value.
    /// </summary>
    private string _label = string.Empty;
    RuntimePlatform platform;
    void AWake()
    {
        Instance = this;
    }

    /// <summary>
    /// The plugin events are static, so each += here is paired with a -= in OnDisable. Without that
    /// pairing, a disabled component would still be called back, and enabling it again would attach
    /// every handler a second time.
    /// </summary>
    void OnEnable()
    {
        OpenIABEventManager.billingSupportedEvent += billingSupportedEvent;
        OpenIABEventManager.billingNotSupportedEvent += billingNotSupportedEvent;
        OpenIABEventManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
        OpenIABEventManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
        // Purchase success goes to OnPurchaseSucceded, the handler that grants coins.
        OpenIABEventManager.purchaseSucceededEvent += OnPurchaseSucceded;
        OpenIABEventManager.purchaseFailedEvent += purchaseFailedEvent;
        OpenIABEventManager.consumePurchaseSucceededEvent += consumePurchaseSucceededEvent;
        OpenIABEventManager.consumePurchaseFailedEvent += consumePurchaseFailedEvent;

    }

    void OnDisable()
    {
        OpenIABEventManager.billingSupportedEvent -= billingSupportedEvent;
        OpenIABEventManager.billingNotSupportedEvent -= billingNotSupportedEvent;
        OpenIABEventManager.queryInventorySucceededEvent -= queryInventorySucceededEvent;
        OpenIABEventManager.queryInventoryFailedEvent -= queryInventoryFailedEvent;
        OpenIABEventManager.purchaseSucceededEvent -= OnPurchaseSucceded;
        OpenIABEventManager.purchaseFailedEvent -= purchaseFailedEvent;
        OpenIABEventManager.consumePurchaseSucceededEvent -= consumePurchaseSucceededEvent;
        OpenIABEventManager.consumePurchaseFailedEvent -= consumePurchaseFailedEvent;
    }

    /// <summary>
    /// Starts billing setup, then registers the Google Play name for each SKU, which is identical
    /// to the in-game ID.
    /// </summary>
    void Start()
    {
        InitIAP();
        OpenIAB.mapSku(SKU5, OpenIAB_Android.STORE_GOOGLE, SKU5);
        OpenIAB.mapSku(SKU30, OpenIAB_Android.STORE_GOOGLE, SKU30);
        OpenIAB.mapSku(SKU70, OpenIAB_Android.STORE_GOOGLE, SKU70);
        OpenIAB.mapSku(SKU15000, OpenIAB_Android.STORE_GOOGLE, SKU15000);
    }

    void Update()
    {
        if (platform == RuntimePlatform.Android || platform == RuntimePlatform.IPhonePlayer)
        {
            if (Input.touchCount > 0)
            {
                if (Input.GetTouch(0).phase == TouchPhase.Began)
                {
                    checkTouch(Input.GetTouch(0).position);
                }
            }
        }
        else
        {
            if (Input.GetMouseButtonDown(0))
                checkTouch(Input.mousePosition);
        }
    }

    /// <summary>
    /// Converts the screen position to a world point, keeps its x and y, and asks Physics2D for a
    /// collider there. The hit object's name picks the SKU, so a collider named IAP2 buys the 30h
    /// pack. A hit on an object with any other name starts no purchase.
    /// </summary>
    public void checkTouch(Vector3 pos)
    {
        Vector3 wp = Camera.main.ScreenToWorldPoint(pos);
        Vector2 touchPos = new Vector2(wp.x, wp.y);
        Collider2D hit = Physics2D.OverlapPoint(touchPos);
        if (hit)
        {
            if (hit.transform.name.CompareTo("No") == 0)
            {
            }
            if (hit.transform.name.CompareTo("IAP1") == 0)
            {
                OpenIAB.purchaseProduct(SKU5, "");
            }
            if (hit.transform.name.CompareTo("IAP2") == 0)
            {
                OpenIAB.purchaseProduct(SKU30, "");
            }
            if (hit.transform.name.CompareTo("IAP3") == 0)
            {
                OpenIAB.purchaseProduct(SKU70, "");
            }
        }
    }
    /// <summary>
    /// Builds the OpenIAB options and starts initialization. The result arrives later through
    /// billingSupportedEvent or billingNotSupportedEvent.
    /// </summary>
    public void InitIAP()
    {

        string key_base64 = "YOUR_GOOGLE_PLAY_PUBLIC_KEY";

        string key_base642 = "YOUR_GOOGLE_PLAY_PUBLIC_KEY_2";

        string key_base643 = "YOUR_GOOGLE_PLAY_PUBLIC_KEY_3";
        Options options = new Options();
        // Both timeouts are in milliseconds: 20 seconds for the inventory check and 10 seconds for
        // store discovery.
        options.checkInventoryTimeoutMs = 20000;
        options.discoveryTimeoutMs = 10000;
        // With checkInventory false, no inventory is queried as part of setup.
        options.checkInventory = false;
        options.verifyMode = OptionsVerifyMode.VERIFY_EVERYTHING;
        // Only the first key is registered, under the Google Play store name, and it is the key
        // that purchase verification uses for that store.
        options.storeKeys = new Dictionary<string, string> { { OpenIAB_Android.STORE_GOOGLE, key_base64 } };
        // Prefers the store that installed the app, then falls back to the best-fitting available
        // store.
        options.storeSearchStrategy = SearchStrategy.INSTALLER_THEN_BEST_FIT;
        OpenIAB.init(options);
    }

    private void billingSupportedEvent()
    {
        _isInitialized = true;
        Debug.Log("billingSupportedEvent");
    }

    private void billingNotSupportedEvent(string error)
    {
        Debug.Log("billingNotSupportedEvent: " + error);
    }

    private void queryInventorySucceededEvent(Inventory inventory)
    {
        Debug.Log("queryInventorySucceededEvent: " + inventory);
        // A null inventory leaves the previous _label and _inventory in place.
        if (inventory != null)
        {
            _label = inventory.ToString();
            _inventory = inventory;
        }
    }

    private void queryInventoryFailedEvent(string error)
    {
        Debug.Log("queryInventoryFailedEvent: " + error);
        _label = error;
    }

    private void purchaseSucceededEvent(Purchase purchase)
    {
        Debug.Log("purchaseSucceededEvent: " + purchase);
        _label = "PURCHASED:" + purchase.ToString();
    }

    private void purchaseFailedEvent(int errorCode, string errorMessage)
    {
        Debug.Log("purchaseFailedEvent: " + errorMessage);
        _label = "Purchase Failed: " + errorMessage;
    }

    private void consumePurchaseSucceededEvent(Purchase purchase)
    {
        Debug.Log("consumePurchaseSucceededEvent: " + purchase);
        _label = "CONSUMED: " + purchase.ToString();
    }

    private void consumePurchaseFailedEvent(string error)
    {
        Debug.Log("consumePurchaseFailedEvent: " + error);
        _label = "Consume Failed: " + error;
    }


    /// <summary>
    /// Grants coins by SKU: 5h adds 5000, 30h adds 30000 and 70h adds 70000. Each case first asks
    /// the plugin to consume the purchase so the SKU can be bought again. It then adds the gold and
    /// saves at once so the credit persists, shows a message at the world origin, plays sound 0 and
    /// refreshes the menu text.
    /// </summary>
    private void OnPurchaseSucceded(Purchase purchase)
    {
        switch (purchase.Sku)
        {
            case SKU5:
                {
                    OpenIAB.consumeProduct(purchase);
                    AllGame.current._Allgold.Add(5000);
                    AllGame.current.SaveAll();
                    TextAppear._ShowMessageText("Get 5.000 Coin", new Vector3(0, 0, 0), TextAppear._COLORGREEN_YE, TextAppear._MOVE_UP, 2);
                    Sound.Instance.PlaySoundFXLoop(0);
                    MainMennu.current.UpdateAllText();

                    break;
                }
            case SKU30:
                {
                    OpenIAB.consumeProduct(purchase);
                    AllGame.current._Allgold.Add(30000);
                    AllGame.current.SaveAll();
                    TextAppear._ShowMessageText("Get 30.000 Coin", new Vector3(0, 0, 0), TextAppear._COLORGREEN_YE, TextAppear._MOVE_UP, 2);
                    Sound.Instance.PlaySoundFXLoop(0);
                    MainMennu.current.UpdateAllText();
                    break;
                }
            case SKU70:
                {
                    OpenIAB.consumeProduct(purchase);
                    AllGame.current._Allgold.Add(70000);
                    AllGame.current.SaveAll();
                    TextAppear._ShowMessageText("Get 70.000 Coin", new Vector3(0, 0, 0), TextAppear._COLORGREEN_YE, TextAppear._MOVE_UP, 2);
                    Sound.Instance.PlaySoundFXLoop(0);
                    MainMennu.current.UpdateAllText();
                    break;
                }
            // Any other SKU, including 15000h, is only logged and credits nothing.
            default:
                Debug.LogWarning("Unknown SKU: " + purchase.Sku);
                break;
        }
    }
}
