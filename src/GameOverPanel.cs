/*
 * Shows the end-of-round panel with the score, the best score and reward marks, then tries an
 * interstitial ad. ShowPanel is the entry point: it stores a pending new-record reward in player
 * settings, hides the HUD, fills the texts and schedules TryShowAd. Share and rate each grant
 * stars through ShowGotStarRewards. The share reward waits for RateShareHelper's completion event,
 * while the rate reward runs on a timer. Replay reloads the current scene with HomePanel.autoStart
 * set, so the next round skips the home menu.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using GoogleMobileAds.Api;
using UnityEngine.UI;
using System;

public class GameOverPanel : MonoBehaviour
{
    /// <summary>
    /// Static, so it survives the scene reload done by OnClickReplay and spaces ads across rounds.
    /// It starts at class initialization, so the first five minutes take the else branch below.
    /// </summary>
    static DateTime      adTime = DateTime.Now;
    public Button        rankButton;
    public Button        replayButton;
    public Button        shareButton;
    public Button        rateButton;
    public Image         newRecordLabel;
    public Text          scoreText;
    public Text          topScoreText;
    public GameObject    moneyLabel;
    public GameObject    shareRewardMark;
    public GameObject    rateRewardMark;
    public int           rateShareRewardStars = 100;

    /// <summary>
    /// Kept in player settings, so a pending reward survives restarts. It is set on a new record
    /// and cleared only after a successful share.
    /// </summary>
    public bool IsNewRecordRewardAvailable {
        get {
            return PlayerSettingRW.GetPlayerBoolValue("IsNewRecordRewardAvailable", false);
        }
        set {
            PlayerSettingRW.SetPlayerValue("IsNewRecordRewardAvailable", value);
        }
    }

    /// <summary>
    /// Unsubscribes itself, so it runs once per shown ad.
    /// </summary>
    void OnInsertTypeAdClosed(InsertTypeAdHub sender, object adSender)
    {
        AdManager.Instance.GetInsertTypeAdHub().onInsertTypeAdClosed -= OnInsertTypeAdClosed;
    }

    void TryShowAd()
    {
        AdManager.Instance.ShowAdmobBanner(AdPosition.Bottom);

        // On the first launch only the banner is shown.
        if (GameInfo.LaunchTimes <= 1) { return; }

        bool inserted = false;

        // Picks the argument pair by time since the last shown ad. For example, 6 minutes ago
        // gives (4, 2) and 3 minutes ago gives (8, 4).
        if ((DateTime.Now - adTime) > TimeSpan.FromMinutes(5)) {

            inserted = AdManager.Instance.ShowNormalInsertAd(4, 2);

        } else {

            inserted = AdManager.Instance.ShowNormalInsertAd(8, 4);

        }

        // adTime is reset only when an ad was actually shown.
        if (inserted) {
            this.enabled = false;
            adTime       = DateTime.Now;
            AdManager.Instance.GetInsertTypeAdHub().onInsertTypeAdClosed += OnInsertTypeAdClosed;
        }
    }

    public void ShowPanel(bool newRecord)
    {
        if (newRecord) {
            IsNewRecordRewardAvailable = true;
        }

        rateRewardMark.SetActive(RateShareHelper.Rated == false);
        shareRewardMark.SetActive(IsNewRecordRewardAvailable);

        var maingame = MainGameController.Instance;

        maingame.gameHUD.gameObject.SetActive(false);

        scoreText.text    = maingame.gameHUD.Score.ToString();
        topScoreText.text = PlayerWarehouse.BestScoreRecord.ToString();

        newRecordLabel.gameObject.SetActive(newRecord);
        this.gameObject.SetActive(true);

        // The ad attempt waits 0.2 seconds after the panel is activated.
        this.DelayInvoke(0.2f, () => {
            TryShowAd();
        });
    }

    public void OnClickShare()
    {
        // The mark is hidden at once, so repeated taps subscribe only once.
        if (shareRewardMark.activeSelf) {
            shareRewardMark.SetActive(false);
            RateShareHelper.onShareCompleted += OnShareCompleted;
        }

        RateShareHelper.ShareScreenshot(GameAppConfig.shareText);
    }

    public void OnClickReplay()
    {
        AudioManager.StopBGM();
        HomePanel.autoStart = true;
        SceneManager.LoadScene(this.gameObject.scene.name);
    }

    public void OnClickRate()
    {
        if (rateRewardMark.activeSelf) {
            rateRewardMark.SetActive(false);

            // The stars are granted after 2 seconds without checking whether a rating was made.
            this.DelayInvoke(2f, () => {
                ShowGotStarRewards("RateUsRewards".GetLocalizedString(), rateShareRewardStars);
            });
        }

        RateShareHelper.OpenRatePage();
    }

    void OnDestroy()
    {
        // Removes the share handler if the object is destroyed before the share completes.
        RateShareHelper.onShareCompleted -= OnShareCompleted;
    }

    void OnShareCompleted(bool suc, object args)
    {
        RateShareHelper.onShareCompleted -= OnShareCompleted;

        // After a failed share the flag stays set, so the mark returns on the next ShowPanel.
        if (suc) {
            ShowGotStarRewards("ShareAppRewards".GetLocalizedString(), rateShareRewardStars);
            IsNewRecordRewardAvailable = false;
        }
    }

    void ShowGotStarRewards(string title, int stars)
    {
        PlayerWarehouse.PlayerMoney += stars;

        // Pulses the money label: it scales to 1.5 over 0.3 seconds, plays the label's sound, then
        // scales back over 0.3 seconds.
        moneyLabel.transform.DOScale(Vector3.one * 1.5f, 0.3f).onComplete = () => {
            AudioManager.PlayEffect(moneyLabel.GetComponent<AudioSource>());
            moneyLabel.transform.DOScale(Vector3.one, 0.3f);
        };
    }
}
