/*
 * A modal alert that previews a locked skin and offers a way to unlock it, chosen by lock state.
 * ShowAlert stores the state and callback, puts a copy of the skin into the container on the
 * alert's layer, slides the panel up, and calls Refresh. Refresh shows one mark and one button per
 * state. Buying with stars or watching a rewarded video calls unlockCallback, then OnClose.
 * OnClose slides the panel down and destroys the preview.
 */
using UnityEngine;
using UnityEngine.UI;
using I2.Loc;
using DG.Tweening;
using GoogleMobileAds.Api;
using System;

public class UnlockAlert : MonoBehaviour
{
    [SerializeField] Transform panel;
    [SerializeField] Transform skinContainer;
    [SerializeField] Text    tipsText;
    [SerializeField] Text    progressTipsText;

    GameSkinItemBase.LockState  lockState;
    /// <summary>
    /// The required amount as text. It is parsed with int.Parse on each use, so for money and score
    /// states a non-numeric value throws FormatException.
    /// </summary>
    string                      lockInfo;
    GameObject                  skin;
    Action                      unlockCallback;

    public void ShowAlert(GameObject skinPrefab, GameSkinItemBase.LockState lockState, string lockInfo, Action unlockCallback)
    {
        this.unlockCallback = unlockCallback;

        gameObject.SetActive(true);

        this.lockState  = lockState;
        this.lockInfo   = lockInfo;

        skin = Instantiate(skinPrefab, skinContainer);
        skin.layer = gameObject.layer;

        // GetComponentsInChildren includes the root, so the whole preview hierarchy takes the
        // alert's layer.
        foreach (var trans in skin.GetComponentsInChildren<Transform>()) {
            trans.gameObject.layer = this.gameObject.layer;
        }

        // The panel starts 600 units below and moves to its rest position in 0.2 seconds.
        panel.transform.localPosition = Vector3.down * 600;
        panel.DOLocalMove(Vector3.zero, 0.2f);

        Refresh();
    }

    void Refresh()
    {
        // A state not listed here leaves the marks, buttons and texts as they were.
        switch (lockState) {
            case GameSkinItemBase.LockState.Money:
                RefreshMoneyType();
                break;
            case GameSkinItemBase.LockState.RoundTopScore:
                RefreshRoundTopScoreType();
                break;
            case GameSkinItemBase.LockState.TotalScore:
                RefreshTotalScoreType();
                break;
            case GameSkinItemBase.LockState.VideoAd:
                RefreshVideoAdType();
                break;
        }
    }

    void RefreshVideoAdType()
    {
        ShowMark("AdMark");

        var btn = ShowButton("PlayVideoAdButton");

        // The label shows the load state at refresh time only and does not change if the video
        // loads later.
        var key = AdManager.Instance.GetInsertTypeAdHub().IsRewardVideoLoaded ? "PlayVideoAd" : "VideoAdLoading";

        btn.GetComponentInChildren<Text>().SetLocalizedTerm(key);

        tipsText.SetLocalizedTerm("PlayVideoUnlockSkin");

        progressTipsText.text = null;
    }

    void RefreshTotalScoreType()
    {
        ShowMark("LockMark");

        ShowButton("OKButton");

        int needScore = int.Parse(lockInfo);

        // For example, a total of 1200 with 5000 needed shows "1200/5000".
        progressTipsText.text = $"{PlayerWarehouse.PlayerTotalScore}/{needScore}";

        tipsText.SetLocalizedTerm("GetTotalScoreXUnlockSkin", "SCORE", needScore);
    }


    void RefreshRoundTopScoreType()
    {
        int needScore = int.Parse(lockInfo);

        ShowMark("LockMark");

        ShowButton("OKButton");

        progressTipsText.text = $"{PlayerWarehouse.BestScoreRecord}/{needScore}";

        tipsText.SetLocalizedTerm("GetRoundTopScoreXUnlockSkin", "SCORE", needScore);
    }

    void RefreshMoneyType()
    {
        int  needMoney = int.Parse(lockInfo);

        ShowMark("StarMark");

        var btn = ShowButton("PurchaseButton");
        // For example, 80 stars against 100 needed disables the button. OnPurchase checks the
        // balance again.
        btn.interactable = PlayerWarehouse.PlayerMoney >= needMoney;

        progressTipsText.text = $"{PlayerWarehouse.PlayerMoney}/{needMoney}";
        btn.GetComponentInChildren<Text>().text = needMoney.ToString();
        tipsText.SetLocalizedTerm("UseXStarUnlockSkin", "STAR", needMoney);
    }

    void ShowMark(string mark)
    {
        // Shows only the named mark; an unknown name hides all three.
        string[] marks = new [] { "AdMark", "StarMark", "LockMark" };

        foreach (var item in marks) {
            panel.Find(item).gameObject.SetActive(mark == item);
        }
    }

    /// <summary>
    /// Returns null if the name is not in the list. Each listed child must exist under panel, or
    /// Find returns null and the call fails.
    /// </summary>
    Button ShowButton(string button)
    {
        Button btn = null;

        var btns = new [] { "OKButton", "PlayVideoAdButton", "PurchaseButton" };

        foreach (var item in btns) {
            var b = panel.Find(item).gameObject.GetComponent<Button>();
            b.gameObject.SetActive(item == button);

            if (item == button) {
                btn = b;
            }
        }

        return btn;
    }

    public void OnPlayVideoAd()
    {
        var hub = AdManager.Instance.GetInsertTypeAdHub();

        // The handler is added before playback so the reward event is caught, once. It is removed
        // again if playback does not start, and when the alert closes.
        hub.onVideoAdRewarded -= OnVideoAdRewarded;
        hub.onVideoAdRewarded += OnVideoAdRewarded;

        if (hub.PlayRewardAdVideo() == false) {
            hub.onVideoAdRewarded -= OnVideoAdRewarded;
        }
    }

    void OnVideoAdRewarded(InsertTypeAdHub sender, object adSender)
    {
        // Unsubscribes through the sender, then unlocks and closes.
        sender.onVideoAdRewarded -= OnVideoAdRewarded;
        unlockCallback();
        OnClose();
    }

    public void OnPurchase()
    {
        int needMoney = int.Parse(lockInfo);

        // The balance is checked again, and stars are taken before the callback runs.
        if (PlayerWarehouse.PlayerMoney >= needMoney) {

            PlayerWarehouse.PlayerMoney -= needMoney;

            unlockCallback();

            OnClose();
        }
    }

    public void OnClose()
    {
        // The handler is removed at once, so a reward arriving during the close tween does not
        // unlock. The callback is cleared only when the tween ends.
        AdManager.Instance.GetInsertTypeAdHub().onVideoAdRewarded -= OnVideoAdRewarded;
        panel.DOLocalMove(Vector3.down * 600, 0.2f).onComplete = () => {
            unlockCallback = null;
            Destroy(skin);
            gameObject.SetActive(false);
        };
    }

}
