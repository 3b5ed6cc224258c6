// Stand-in for Unity Ads' namespace: IAP names it, nothing in it is called.
namespace UnityEngine.Advertisements
{
}
