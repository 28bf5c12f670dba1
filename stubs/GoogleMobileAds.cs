// Stand-in for the Google Mobile Ads plug-in (an ad service): ads count as loaded, each show
// logs, a shown interstitial closes and a shown rewarded video rewards.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api;

public enum AdPosition { Top, Bottom }

public class BannerView
{
    AdPosition position;
    public BannerView(AdPosition position) => this.position = position;
    public void Show() => Debug.Log($"Ad: banner shown at {position}");
    public void Hide() => Debug.Log("Ad: banner hidden");
}

public class InterstitialAd
{
    public event Action OnAdClosed;
    public bool IsLoaded() => true;

    public void Show()
    {
        Debug.Log("Ad: interstitial shown");
        OnAdClosed?.Invoke();
    }
}

public class RewardedAd
{
    public event Action OnUserEarnedReward;
    public bool IsLoaded() => true;

    public void Show()
    {
        Debug.Log("Ad: rewarded video shown");
        OnUserEarnedReward?.Invoke();
    }
}
