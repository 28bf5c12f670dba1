// Stand-in for the Google Mobile Ads plug-in: ads are loaded, shows log and end at
// once unless a caller set closedEarly.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api;

public enum AdPosition { Top, Bottom }

public class BannerView
{
    public BannerView(AdPosition position) { }
    public void Show() => Debug.Log("Ad: banner shown");
    public void Hide() => Debug.Log("Ad: banner hidden");
}

public class FullScreenAd
{
    public static bool closedEarly;
    string kind;
    public FullScreenAd(string kind) => this.kind = kind;
    public bool IsLoaded() => true;

    public void Show(Action onClosedOrRewarded)
    {
        Debug.Log($"Ad: {kind} shown");
        if (!closedEarly) { onClosedOrRewarded(); }
    }
}
