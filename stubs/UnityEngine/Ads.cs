// Stands in for the ad services, Unity Ads and the AdMob wrapper script. No ad network is reached:
// each call says what it would do.
using UnityEngine;

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static void Initialize(string gameId) => Engine.Say($"Unity Ads: initialize {gameId}");

        /// <summary>No ad is ever ready here.</summary>
        public static bool IsReady() => false;

        public static void Show() => Engine.Say("Unity Ads: show");
    }
}

/// <summary>The AdMob wrapper that the menus find on the object "Admob".</summary>
public class GoogleMobileAdsDemoScript : MonoBehaviour
{
    bool interstitialLoaded;

    public void RequestBanner() => Engine.Say("AdMob: banner requested");

    public void RequestInterstitial()
    {
        interstitialLoaded = true;
        Engine.Say("AdMob: interstitial requested");
    }

    /// <summary>Shows only after one was requested.</summary>
    public void ShowInterstitial()
    {
        Engine.Say(interstitialLoaded ? "AdMob: interstitial shown" : "AdMob: no interstitial requested");
        interstitialLoaded = false;
    }
}
