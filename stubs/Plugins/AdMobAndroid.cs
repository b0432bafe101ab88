// Stand-in for the AdMob Android plug-in: no ad network can be reached here, so the banner only keeps and
// prints its state and every interstitial request fails to receive an ad.
using System;
using UnityEngine;

public enum AdMobAndroidAd { phone_320x50, tablet_728x90 }
public enum AdMobAdPlacement { BottomCenter }

public static class AdMobAndroid
{
    public static string bannerState = "none";

    static void Banner(string state)
    {
        bannerState = state;
        Console.WriteLine("[ad] banner " + state);
    }

    public static void init(string publisherId) { }
    public static void createBanner(string adUnitId, AdMobAndroidAd type, AdMobAdPlacement placement) => Banner($"created {type} {placement}");
    public static void hideBanner(bool shouldHide) => Banner(shouldHide ? "hidden" : "shown");
    public static void destroyBanner() => Banner("destroyed");
    public static bool isInterstitalReady() => false;
    public static void displayInterstital() => Console.WriteLine("[ad] no interstitial to display");

    public static void requestInterstital(string adUnitId)
    {
        Console.WriteLine("[ad] interstitial requested: failed to receive");
        PluginMessage.Send("AdMobAndroidManager", "interstitialFailedToReceiveAd", "no ad");
    }
}

public class AdMobAndroidManager : MonoBehaviour
{
#pragma warning disable CS0067 // no ad can be received here
    public static event Action interstitialReceivedAdEvent;
#pragma warning restore CS0067
    public static event Action<string> interstitialFailedToReceiveAdEvent;
    public void interstitialFailedToReceiveAd(string error) => interstitialFailedToReceiveAdEvent?.Invoke(error);
}
