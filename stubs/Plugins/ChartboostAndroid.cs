// Stand-in for the Chartboost Android plug-in: no ad can be cached here, so every cache request answers
// through the manager's did-fail-to-cache events.
using System;
using UnityEngine;

public static class ChartboostAndroid
{
    public static void init(string appId, string appSignature, bool testMode) { }
    public static bool hasCachedInterstitial(string location) => false;
    public static bool hasCachedMoreApps() => false;
    public static void showInterstitial(string location) => Console.WriteLine("[ad] no Chartboost interstitial to show");
    public static void showMoreApps() => Console.WriteLine("[ad] no Chartboost more-apps page to show");

    public static void cacheInterstitial(string location)
    {
        Console.WriteLine("[ad] Chartboost interstitial requested: failed to cache");
        PluginMessage.Send("ChartboostAndroidManager", "didFailToCacheInterstitial", location);
    }

    public static void cacheMoreApps()
    {
        Console.WriteLine("[ad] Chartboost more-apps requested: failed to cache");
        PluginMessage.Send("ChartboostAndroidManager", "didFailToCacheMoreApps", "");
    }
}

public class ChartboostAndroidManager : MonoBehaviour
{
#pragma warning disable CS0067 // nothing can be cached here
    public static event Action<string> didCacheInterstitialEvent;
    public static event Action didCacheMoreAppsEvent;
#pragma warning restore CS0067
    public static event Action<string> didFailToCacheInterstitialEvent;
    public static event Action didFailToCacheMoreAppsEvent;
    public void didFailToCacheInterstitial(string location) => didFailToCacheInterstitialEvent?.Invoke(location);
    public void didFailToCacheMoreApps(string empty) => didFailToCacheMoreAppsEvent?.Invoke();
}
