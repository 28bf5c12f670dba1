using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Lock = GameSkinItemBase.LockState;

// The game scene, built in code as the editor lays it out, with the fields the inspector sets.
public static class GameScene
{
    public static Dictionary<string, Button> buttons;
    public static HomePanel home;
    public static SkinPanel skinPanel;
    public static UnlockAlert alert;

    public static void Load()
    {
        Engine.scenes["Game"] = Build;
        SceneManager.LoadScene("Game");
    }

    static void Build()
    {
        buttons = new();
        // Prefabs lie under an inactive object, so only their copies run.
        var prefabs = Make("Prefabs");
        prefabs.SetActive(false);
        var ball = Make("Ball", prefabs);
        var movement = ball.AddComponent<PlayerMovement>();
        movement.zigVelocity = new Vector3(3, 4, 0);
        movement.zagVelocity = new Vector3(3, -4, 0);
        ball.AddComponent<Rigidbody>();
        ball.AddComponent<BoxCollider>().size = Vector3.one * 0.5f;
        ball.AddComponent<GameOverCheck>();
        ball.AddComponent<ContinuousZigDetect>();
        ball.AddComponent<TrailRenderer>().time = 0.5f;
        ball.AddComponent<ContinuousTrail>();
        Add<AudioSource>("MiddleLineSound", ball).gameObject.AddComponent<MiddleLineSoundEffect>();
        var effect = Add<AudioSource>("DeathEffect", ball).gameObject;
        effect.AddComponent<GameOverEffect>();
        Make("Burst", effect);
        Add<DeactiveOnPlayerDead>("Look", ball);

        var stage = Add<GameStage>("Stage");
        stage.gameObject.SetActive(false);
        foreach (var y in new[] { -0.5f, 5.5f }) {
            var block = Add<BoxCollider>("Block", stage.gameObject);
            block.size = new Vector3(100000, 1, 1);
            block.transform.position = new Vector3(0, y, 0);
            block.gameObject.tag = "Block";
        }

        var hud = Add<GameHUD>("HUD");
        hud.scoreText = Add<Text>("Score", hud.gameObject);

        var over = Add<GameOverPanel>("GameOverPanel");
        var panel = over.gameObject;
        panel.SetActive(false);
        Button("ReplayButton", panel, over.OnClickReplay, "replay");
        var share = Button("ShareButton", panel, over.OnClickShare, "share").gameObject;
        var rate = Button("RateButton", panel, over.OnClickRate, "rate").gameObject;
        over.newRecordLabel = Add<Image>("NewRecord", panel);
        over.scoreText = Add<Text>("ScoreText", panel);
        over.topScoreText = Add<Text>("TopScoreText", panel);
        over.moneyLabel = Add<AudioSource>("MoneyLabel", panel).gameObject;
        over.shareRewardMark = Make("ShareRewardMark", share);
        over.rateRewardMark = Make("RateRewardMark", rate);

        var game = Add<MainGameController>("GameController");
        game.gameHUD = hud;
        game.gameOverPanel = over;
        game.playerPrefab = ball;
        game.startPoint = Make("StartPoint").transform;
        game.startPoint.position = new Vector3(0, 2, 0);
        game.bgm = Add<AudioSource>("Music", game.gameObject);
        Set(game, "gameStage", stage);

        alert = Add<UnlockAlert>("UnlockAlert");
        alert.gameObject.SetActive(false);
        var alertPanel = Make("Panel", alert.gameObject);
        Make("AdMark", alertPanel);
        Make("StarMark", alertPanel);
        Make("LockMark", alertPanel);
        Button("OKButton", alertPanel, alert.OnClose, "ok");
        Button("CloseButton", alert.gameObject, alert.OnClose, "close alert");
        Add<Text>("Text", Button("PlayVideoAdButton", alertPanel, alert.OnPlayVideoAd, "video").gameObject);
        Add<Text>("Text", Button("PurchaseButton", alertPanel, alert.OnPurchase, "buy").gameObject);
        Set(alert, "panel", alertPanel.transform);
        Set(alert, "skinContainer", Make("SkinContainer", alertPanel).transform);
        Set(alert, "tipsText", Add<Text>("Tips", alertPanel));
        Set(alert, "progressTipsText", Add<Text>("Progress", alertPanel));

        skinPanel = Add<SkinPanel>("SkinPanel");
        skinPanel.itemSelection = SkinPanel.ItemSelection.Single;
        skinPanel.unlockAlert = alert;
        skinPanel.contentView = Make("Content", skinPanel.gameObject);
        Button("CloseButton", skinPanel.gameObject, skinPanel.ClosePanel, "close");
        var locks = new[] { (Lock.Free, ""), (Lock.Money, "100"), (Lock.RoundTopScore, "5"), (Lock.TotalScore, "10"), (Lock.VideoAd, "") };
        foreach (var (lockState, lockInfo) in locks) {
            var item = Button(lockState + "Skin", skinPanel.contentView, null, "skin " + ((int)lockState + 1)).gameObject.AddComponent<GameSkinItemBase>();
            item.skinPrefab = Make(item.name, prefabs);
            item.lockState = lockState;
            item.lockInfo = lockInfo;
            item.GetComponent<Button>().onClick = item.OnClickItem;
        }

        home = Add<HomePanel>("HomePanel");
        home.skinPanel = skinPanel;
        home.startButton = Button("StartButton", home.gameObject, home.StartGame, "start").gameObject;
        home.topButtons = Make("TopButtons", home.gameObject);
        Button("RankButton", home.topButtons, home.OnClickRank, "rank");
        home.bottomButtons = Make("BottomButtons", home.gameObject);
        Button("SkinsButton", home.bottomButtons, home.OnClickSkinPanel, "skins");
        home.ballzButton = Button("BallzButton", home.bottomButtons, null).gameObject;
        Add<Text>("Text", Make("Badge", home.ballzButton));
        Set(home, "godmodeButton", Button("GodModeButton", home.gameObject, null));
        Set(home, "godModePanel", Add<GodModePanel>("GodModePanel", home.gameObject));
    }

    static GameObject Make(string name, GameObject parent = null)
    {
        var o = new GameObject(name);
        o.transform.SetParent(parent?.transform);
        return o;
    }

    static T Add<T>(string name, GameObject parent = null) where T : Component, new()
    {
        return Make(name, parent).AddComponent<T>();
    }

    static Button Button(string name, GameObject parent, Action onClick, string command = null)
    {
        var button = Add<Button>(name, parent);
        button.onClick = onClick;
        if (command != null) { buttons[command] = button; }
        return button;
    }

    static void Set(object target, string field, object value)
    {
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
    }
}
