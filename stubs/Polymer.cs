// Stand-in for the ad SDK (Polymer.PolyBaseApi), not the SDK: ad services are not rebuilt. Ads are
// ready once it is initialised; each ad asked for is recorded, with its placement, for the start to print.
using UnityEngine;

namespace Polymer
{
    public static class PolyBaseApi
    {
        static bool initialised;

        internal static void Reset() => initialised = false;

        public static void initPolyAdSDK(int mode) => initialised = true;
        public static bool isRewardReady() => initialised;
        public static bool isInterstitialReady(string placement) => initialised;
        public static void showRewardAd(string placement) => Engine.Record("ad: rewarded " + placement);
        public static void showIntersitialAd(string placement) => Engine.Record("ad: interstitial " + placement);

        public static void showBannerAdAtBottom(string placement) => Engine.Record("ad: banner shown " + placement);
        public static void hideBannerAdAtBottom() => Engine.Record("ad: banner hidden");
    }
}
