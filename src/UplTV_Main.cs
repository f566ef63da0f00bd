/*
 * Wraps the Polymer ad SDK. Start initializes it, then each method shows a rewarded, interstitial
 * or bottom banner ad by its fixed placement name. Rewarded and interstitial ads are shown only
 * when the SDK reports them ready; otherwise a message is logged.
 */
using UnityEngine;

public class UplTV_Main : MonoBehaviour {
    public static UplTV_Main instance;

    // Use this for initialization
    void Start()
    {
        Polymer.PolyBaseApi.initPolyAdSDK(2);
        // instance is assigned only after SDK initialization in Start, so it is unset before this
        // runs.
        instance = this;
    }

    public void ShowRewardedVideo()
    {
        if (Polymer.PolyBaseApi.isRewardReady())
            Polymer.PolyBaseApi.showRewardAd("spillz2_fuhuo");
        else
            Debug.Log("Rewarded Video Not Ready");
    }

    public void ShowInterstitialAds()
    {
        if (Polymer.PolyBaseApi.isInterstitialReady("spillz2_chaping"))
            Polymer.PolyBaseApi.showIntersitialAd("spillz2_chaping");
        else
            Debug.Log("Interstitial Ads Not Ready");
    }

    public void ShowBannerAds()
    {
        Polymer.PolyBaseApi.showBannerAdAtBottom("spillz2_banner");
    }

    public void HideBannerAds()
    {
        Polymer.PolyBaseApi.hideBannerAdAtBottom();
    }
}
