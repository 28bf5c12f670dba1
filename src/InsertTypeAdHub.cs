using System;
using GoogleMobileAds.Api;

public class InsertTypeAdHub
{
    public event Action<InsertTypeAdHub, object> onInsertTypeAdClosed;
    public event Action<InsertTypeAdHub, object> onVideoAdRewarded;

    FullScreenAd interstitialAd = new FullScreenAd("interstitial");
    FullScreenAd rewardedAd     = new FullScreenAd("rewarded video");

    public bool IsRewardVideoLoaded => rewardedAd.IsLoaded();

    public bool ShowInsertAd()
    {
        if (!interstitialAd.IsLoaded()) { return false; }
        interstitialAd.Show(() => onInsertTypeAdClosed?.Invoke(this, interstitialAd));
        return true;
    }

    public bool PlayRewardAdVideo()
    {
        if (!IsRewardVideoLoaded) { return false; }
        rewardedAd.Show(() => onVideoAdRewarded?.Invoke(this, rewardedAd));
        return true;
    }
}
