// Stand-in for the ad service: no ad is shown here; each interstitial request and show is logged.
using UnityEngine;

public class AdsAll
{
    public static AdsAll Instance = new AdsAll();

    public void RequestInterstitial() { Debug.Log("Ads: interstitial requested"); }
    public void ShowInterstitial() { Debug.Log("Ads: interstitial shown"); }
}
