using System;
using GoogleMobileAds.Api;

public class InsertTypeAdHub
{
    public event Action<InsertTypeAdHub, object> onInsertTypeAdClosed;
    public event Action<InsertTypeAdHub, object> onVideoAdRewarded;

    InterstitialAd  interstitialAd  = new InterstitialAd();
    RewardedAd      rewardedAd      = new RewardedAd();

    public InsertTypeAdHub()
    {
        interstitialAd.OnAdClosed += () => onInsertTypeAdClosed?.Invoke(this, interstitialAd);
        rewardedAd.OnUserEarnedReward += () => onVideoAdRewarded?.Invoke(this, rewardedAd);
    }

    public bool IsRewardVideoLoaded => rewardedAd.IsLoaded();

    public bool ShowInsertAd()
    {
        if (!interstitialAd.IsLoaded()) { return false; }
        interstitialAd.Show();
        return true;
    }

    public bool PlayRewardAdVideo()
    {
        if (!IsRewardVideoLoaded) { return false; }
        rewardedAd.Show();
        return true;
    }
}
