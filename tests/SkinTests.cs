/*
 * Exercises the skin panel and the unlock alert. Pick waits for the menu, opens the skin panel,
 * steps once and clicks the item at an index. Index 0 is selected at once, and indexes 1–4 are
 * locked by stars, round score, total score and a video ad, as the theory cases show. The tests
 * check selection, lock state, alert contents and ad log lines.
 */
using System.Linq;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SkinTests
{
    static UnlockAlert Alert => GameScene.alert;

    static GameSkinItemBase Pick(int index)
    {
        Engine.Run(0.3f);
        GameScene.home.OnClickSkinPanel();
        Engine.Step();
        var skin = GameScene.skinPanel.Items[index];
        skin.OnClickItem();
        return skin;
    }

    [Fact]
    public void PickedSkinIsSelectedAloneAndKept()
    {
        Play.Load();
        var free = Pick(0);
        Assert.True(free.Selected && Play.Logged("banner hidden", true));
        // Unlocking the video skin through prefs lets item 4 be chosen directly. That deselects
        // item 0, and closing the panel shows the banner again.
        PlayerPrefs.SetInt("SkinUnlocked_VideoAdSkin", 1);
        GameScene.skinPanel.Items[4].OnClickItem();
        GameScene.skinPanel.ClosePanel();
        Assert.True(!free.Selected && Play.Logged("banner shown", true));
        GameScene.Load();
        // After the reload, clicking locked item 1 only opens the alert, and VideoAdSkin remains
        // the single selected item.
        Assert.True(Pick(1).IsLocked && Play.Shown(Alert));
        Assert.Equal("VideoAdSkin", GameScene.skinPanel.Items.Single(s => s.Selected).name);
    }

    [Theory]
    [InlineData(1, "StarMark PurchaseButton 0/100 Use 100 stars to unlock")]
    [InlineData(2, "LockMark OKButton 0/5 Score 5 in one round to unlock")]
    [InlineData(3, "LockMark OKButton 0/10 Reach a total score of 10 to unlock")]
    [InlineData(4, "AdMark PlayVideoAdButton  Watch a video to unlock")]
    public void AlertShowsTheLocksMarkButtonProgressAndTip(int index, string shown)
    {
        Play.Load();
        Pick(index);
        var panel = Alert.transform.GetChild(0);
        // Names ending in Mark or Button are taken in hierarchy order and joined with the progress
        // and tips text. Empty progress in the video case leaves the double space.
        var names = panel.gameObject.GetComponentsInChildren<Transform>().Select(t => t.name).Where(n => n.EndsWith("Mark") || n.EndsWith("Button"));
        Assert.Equal(shown, $"{string.Join(" ", names)} {panel.Find("Progress").GetComponent<Text>().text} {panel.Find("Tips").GetComponent<Text>().text}");
    }

    [Fact]
    public void PurchaseWithTheStarsOrAWatchedVideoUnlocksAndCloses()
    {
        Play.Load();
        var skin = Pick(1);
        // With 0 stars the buy button is disabled, and closing empties the alert's skin container.
        Assert.False(GameScene.buttons["buy"].interactable);
        Alert.OnPurchase();
        Alert.OnClose();
        Engine.Run(0.2f);
        Assert.True(skin.IsLocked && !Play.Shown(Alert) && Alert.transform.GetChild(0).Find("SkinContainer").GetChildCount() == 0);
        // 150 stars minus the 100-star price leaves 50.
        PlayerWarehouse.PlayerMoney = 150;
        skin.OnClickItem();
        Alert.OnPurchase();
        Engine.Run(0.2f);
        Assert.True(PlayerWarehouse.PlayerMoney == 50 && skin.Selected && !Play.Shown(Alert));
        skin = GameScene.skinPanel.Items[4];
        skin.OnClickItem();
        // A video closed early gives no unlock, even over two taps.
        FullScreenAd.closedEarly = true;
        Alert.OnPlayVideoAd();
        Alert.OnPlayVideoAd();
        FullScreenAd.closedEarly = false;
        Alert.OnClose();
        Engine.Run(0.2f);
        // One rewarded video is played through the ad hub before retrying. The alert's next video
        // then unlocks and selects the skin.
        AdManager.Instance.GetInsertTypeAdHub().PlayRewardAdVideo();
        skin.OnClickItem();
        Alert.OnPlayVideoAd();
        Engine.Run(0.2f);
        Assert.True(!skin.IsLocked && skin.Selected && !Play.Shown(Alert) && Play.Logged("rewarded video shown"));
    }
}
