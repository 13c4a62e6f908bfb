// Stand-in for the ad plugin that src/Advertisement.cs uses, written from its calls; not the plugin's
// code. No ad service is reached: it keeps whether the banner is created, loaded and shown, and how
// many interstitials were shown.
using System;
using UnityEngine;

public class AdMobPlugin : MonoBehaviour
{
    public enum AdSize { SMART_BANNER }

    /// <summary>Raised when a requested interstitial has loaded.</summary>
    public static event Action InterstitialLoaded;

    public bool bannerCreated, bannerLoaded, bannerShown;
    public int interstitialsShown;
    bool interstitialReady;

    public void CreateBanner(string adUnitId, AdSize adSize, bool isTopPosition, string interstitialId, bool isTestDevice) =>
        bannerCreated = true;

    public void RequestAd() => bannerLoaded = bannerCreated;

    public void ShowBanner() => bannerShown = true;

    public void HideBanner() => bannerShown = false;

    public void RequestInterstitial()
    {
        interstitialReady = true;
        InterstitialLoaded?.Invoke();
    }

    public void ShowInterstitial()
    {
        if (interstitialReady)
        {
            interstitialReady = false;
            interstitialsShown++;
        }
    }
}
