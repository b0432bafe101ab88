// Stand-in for the AppBrain promotion plug-in: no ad can be shown here.
using System;

namespace AppLift
{
    public static class AppBrain
    {
        static readonly AppBrainAds ads = new AppBrainAds();
        public static void Init() { }
        public static AppBrainAds GetAds() => ads;
    }

    public class AppBrainAds
    {
        public void ShowInterstitial(bool isExit) => Console.WriteLine("[ad] no AppBrain interstitial can be shown");
    }
}
