/*
 * Drives the game-over panel through Play's scene harness. Each test starts a round, ends it with
 * a chosen score through Over, advances engine time and checks panel texts, reward marks, stored
 * totals and the log lines written for ads, sounds and opened pages. Within one test, best score,
 * total score and reward flags carry from one Over call to the next, so the order of calls
 * matters.
 */
using System;
using System.Reflection;
using UnityEngine;
using Xunit;

public class GameOverTests
{
    static GameOverPanel Panel => Play.Game.gameOverPanel;

    /// <summary>
    /// The HUD score is set before GameOver so the ended round carries that score, and the 0.2 s
    /// run lets the panel finish showing before anything is asserted.
    /// </summary>
    static void Over(int score)
    {
        Play.Game.gameHUD.Score = score;
        Play.Game.GameOver();
        Engine.Run(0.2f);
    }

    [Fact]
    public void GameOverShowsScoreRecordAndRewardMarks()
    {
        Play.Round();
        // On fresh prefs a score of 3 is both the score and the top score, so the record label
        // shows.
        Over(3);
        Assert.True(Panel.scoreText.text == "3" && Panel.topScoreText.text == "3" && Play.Shown(Panel.newRecordLabel));
        Assert.True(Panel.shareRewardMark.activeSelf && Panel.rateRewardMark.activeSelf && !Play.Shown(Play.Game.gameHUD));
        Assert.True(Play.Logged("Ad: banner shown") && !Play.Logged("interstitial"));
        // Rating between the two rounds is what hides the rate mark at the next game over, while
        // the share mark stays.
        RateShareHelper.OpenRatePage();
        Over(2);
        Assert.True(Panel.scoreText.text == "2" && !Play.Shown(Panel.newRecordLabel) && !Panel.rateRewardMark.activeSelf);
        // The total is 3 + 2 = 5, and the best stays 3 because 2 is lower.
        Assert.True(PlayerWarehouse.BestScoreRecord == 3 && PlayerWarehouse.PlayerTotalScore == 5 && Panel.shareRewardMark.activeSelf);
    }

    [Theory]
    [InlineData(4, 0, true)]
    [InlineData(2, 0, false)]
    [InlineData(2, 6, true)]
    [InlineData(4, 6, false)]
    public void InterstitialFromTheSecondLaunchByTheFiveMinuteRule(int startedGames, int minutesSinceLastAd, bool shown)
    {
        Play.Round();
        PlayerPrefs.SetInt("LaunchTimes", 2);
        HomePanel.startedGames = startedGames;
        // adTime is private and static, so reflection sets it to now minus the given minutes.
        typeof(GameOverPanel).GetField("adTime", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, DateTime.Now.AddMinutes(-minutesSinceLastAd));
        Over(1);
        Assert.Equal(shown, Play.Logged("Ad: interstitial shown"));
    }

    [Theory]
    [InlineData(false, 100)]
    [InlineData(true, 0)]
    public void ShareOnANewRecordPaysOnceWhenCompleted(bool cancel, int stars)
    {
        Play.Round();
        Over(1);
        ShareSheet.cancel = cancel;
        Panel.OnClickShare();
        Assert.True(!Panel.shareRewardMark.activeSelf && Play.Logged($"Share: \"{GameAppConfig.shareText}\""));
        Panel.OnClickShare();
        Engine.Run(0.3f);
        // A completed share pays 100 stars and plays the money sound. A cancelled one pays nothing
        // and leaves the new-record reward available.
        Assert.True(PlayerWarehouse.PlayerMoney == stars && Play.Logged("Sound: MoneyLabel") == !cancel);
        Assert.Equal(cancel, Panel.IsNewRecordRewardAvailable);
    }

    [Fact]
    public void RateOpensTheStorePageAndPaysTwoSecondsLaterOnce()
    {
        Play.Round();
        Over(1);
        // The double click checks for a single payout: at 1.98 s money is still 0, and one more
        // second gives 100, not 200.
        Panel.OnClickRate();
        Panel.OnClickRate();
        Assert.True(RateShareHelper.Rated && Play.Logged("Open URL: " + GameAppConfig.ratePageUrl));
        Engine.Run(1.98f);
        Assert.Equal(0, PlayerWarehouse.PlayerMoney);
        Engine.Run(1);
        Assert.Equal(100, PlayerWarehouse.PlayerMoney);
    }

    [Fact]
    public void RankOpensTheLeaderboardPage()
    {
        // Only the scene is loaded, and 0.3 s lets the home menu come up before Rank is clicked.
        Play.Load();
        Engine.Run(0.3f);
        GameScene.home.OnClickRank();
        Assert.True(Play.Logged("Open URL: http://dreamlo.com/lb/" + GameAppConfig.DreamloTopScoreLeaderboardId));
    }
}
