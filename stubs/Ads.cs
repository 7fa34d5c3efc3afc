// Stand-ins for the ad services the game calls (Chartboost, Google Mobile Ads and the game's ad
// network helpers). They show nothing: each call is only noted in the log.
using UnityEngine;

namespace ChartboostSDK
{
    public enum CBLocation { Default }

    public static class Chartboost
    {
        public static void cacheInterstitial(CBLocation location) => Debug.Log("Chartboost.cacheInterstitial " + location);
        public static void showInterstitial(CBLocation location) => Debug.Log("Chartboost.showInterstitial " + location);
    }
}

namespace GoogleMobileAds.Api
{
    public static class MobileAds
    {
        public static void Initialize(string appId) => Debug.Log("MobileAds.Initialize " + appId);
    }
}

public static class AdNetworkID_Android
{
    public static string appId = "app-id";
}

public static class GoogleMobileAdsDemoScript
{
    public static void RequestBanner() => Debug.Log("GoogleMobileAdsDemoScript.RequestBanner");
    public static void RequestInterstitial() => Debug.Log("GoogleMobileAdsDemoScript.RequestInterstitial");
    public static void ShowInterstitial() => Debug.Log("GoogleMobileAdsDemoScript.ShowInterstitial");
}

public static class AdNetwork
{
    public static void moreAppsLink() => Debug.Log("AdNetwork.moreAppsLink");
    public static void SendFeedbackMail() => Debug.Log("AdNetwork.SendFeedbackMail");
}
