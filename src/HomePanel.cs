/*
 * Runs the home screen and the hand-off to gameplay. Start either shows the menu and banner, or,
 * when autoStart was set by a replay, hides the menu and starts a round after staged delays.
 * StartGame destroys this panel once a player exists and starts play. The badge count is kept in
 * player settings.
 */
using UnityEngine;
using UnityEngine.UI;
using GoogleMobileAds.Api;

public class HomePanel : MonoBehaviour
{
    /// <summary>
    /// Static, so it survives the scene reload. It is cleared at the end of Start, so only the next
    /// load auto-starts.
    /// </summary>
    public static bool   autoStart;
    public static int    startedGames = 0;

    public GameObject    startButton;
    public GameObject    topButtons;
    public GameObject    bottomButtons;
    public GameObject    ballzButton;

    public SkinPanel     skinPanel;

    [SerializeField] Button         godmodeButton;
    [SerializeField] GodModePanel   godModePanel;

    /// <summary>
    /// The setter also updates the badge UI. It needs a "Badge" child with a "Text" child under
    /// ballzButton. A value of zero or below hides the badge.
    /// </summary>
    public int BallzBadgeNumber {
        get {
            return PlayerSettingRW.GetPlayerIntValue("HomeBallzBadge", 0);
        }
        set {
            PlayerSettingRW.SetPlayerValue("HomeBallzBadge", value);

            var badge = ballzButton.transform.Find("Badge");

            if (value > 0) {
                badge.gameObject.SetActive(true);
                badge.Find("Text").GetComponent<Text>().text = value.ToString();
            } else {
                badge.gameObject.SetActive(false);
            }
        }
    }

    void Awake()
    {
        // The god mode button and panel are removed as soon as the panel wakes.
        godmodeButton.gameObject.SetActive(false);

        Destroy(godModePanel.gameObject);
        Destroy(godmodeButton.gameObject);
    }

    // Use this for initialization
    void Start()
    {
        skinPanel.ClosePanel();
        // Self-assignment runs the setter to refresh the badge from the stored value.
        BallzBadgeNumber = BallzBadgeNumber;

        startButton.SetActive(!autoStart);
        topButtons.SetActive(!autoStart);
        bottomButtons.SetActive(!autoStart);

        var mainGame        = MainGameController.Instance;
        mainGame.gameHUD.gameObject.SetActive(false);

        if (autoStart) {
            // The stage is prepared at 0.2 seconds and the player 0.3 seconds later, about 0.5
            // seconds in total, before StartGame.
            this.DelayInvoke(0.2f, () => {
                mainGame.PrepareStage(null);

                this.DelayInvoke(0.3f, () => {
                    mainGame.PreparePlayer(null);
                    StartGame();
                });
            });
        } else {
            this.DelayInvoke(0.2f, () => {
                mainGame.PrepareStage(null);
                mainGame.PreparePlayer(null);
                AdManager.Instance.ShowAdmobBanner(AdPosition.Bottom);
            });
        }

        // Reset after scheduling; the delayed lambdas do not read the flag.
        autoStart = false;
    }

    public void OnClickRank()
    {
        DreamloSocialPlatform.Instance.ShowLeaderboardUI(GameAppConfig.DreamloTopScoreLeaderboardId);
    }

    public void OnClickSkinPanel()
    {
        // The banner is closed while the skin panel is open and shown again by the close callback.
        skinPanel.ShowPanel(() => {
            AdManager.Instance.ShowAdmobBanner(AdPosition.Bottom);
        });

        AdManager.Instance.CloseAdmobBanner();
    }

    public void StartGame()
    {
        // Does nothing until a player exists, so an early call is ignored.
        if (GameController.Instance.player != null) {
            ++startedGames;

            this.enabled = false;

            // Destroy takes effect at the end of the frame, so the calls below still run.
            Destroy(this.gameObject);

            skinPanel.DestoryPanel();
            MainGameController.Instance.Play();

            AdManager.Instance.CloseAdmobBanner();
        }
    }

}
