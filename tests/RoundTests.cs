/*
 * Follows a round from the home menu to death. The tests cover menu contents and badge, the start
 * gate, replay and dying on a block. Each test loads a fresh scene via Play and advances time in
 * fixed amounts, asserting on shown objects, the started-games counter and log lines. A reload
 * inside a test keeps any PlayerPrefs set before it.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RoundTests
{
    [Fact]
    public void HomeMenuShowsThenPreparesTheRound()
    {
        Play.Load();
        Engine.Step();
        var home = GameScene.home;
        Assert.True(home.startButton.activeSelf && home.topButtons.activeSelf && home.bottomButtons.activeSelf);
        // Neither god-mode object may exist under the home menu.
        Assert.Null(home.transform.Find("GodModeButton") ?? home.transform.Find("GodModePanel"));
        Assert.False(Play.Shown(Play.Game.gameHUD) || home.ballzButton.transform.Find("Badge").gameObject.activeSelf);
        Engine.Run(0.2f);
        Assert.True(Play.Shown(Play.Game.GameStage) && Play.Game.player != null && Play.Logged("Ad: banner shown"));

        // The badge count is read from prefs on load, so setting it and reloading shows 3 on the
        // button.
        PlayerPrefs.SetInt("HomeBallzBadge", 3);
        GameScene.Load();
        Engine.Step();
        Assert.Equal("3", GameScene.home.ballzButton.GetComponentInChildren<Text>().text);
    }

    [Fact]
    public void StartWaitsForThePlayerThenPlays()
    {
        Play.Load();
        Engine.Step();
        // A start after only one step leaves the counter at 0. After the skin panel opens and 0.2
        // s pass, the next start counts 1, hides both panels, moves the ball right and hides the
        // banner last.
        GameScene.home.StartGame();
        Assert.Equal(0, HomePanel.startedGames);
        GameScene.home.OnClickSkinPanel();
        Engine.Run(0.2f);
        GameScene.home.StartGame();
        Engine.Step();
        Assert.Equal(1, HomePanel.startedGames);
        Assert.True(!Play.Shown(GameScene.home) && !Play.Shown(GameScene.skinPanel) && Play.Shown(Play.Game.gameHUD));
        Assert.True(Play.Game.player.GetComponent<Rigidbody>().velocity.x > 0 && Play.Logged("Ad: banner hidden", true));
    }

    [Fact]
    public void ReplayReloadsAndStartsTheRoundByItself()
    {
        Play.Round();
        var music = Play.Game.bgm;
        // Replay stops the music at once. After 0.3 s the stage is back with no start button or
        // ball, and after another 0.3 s the round starts by itself, making the count 2.
        Play.Game.gameOverPanel.OnClickReplay();
        Assert.False(music.isPlaying);
        Engine.Run(0.3f);
        Assert.True(!GameScene.home.startButton.activeSelf && Play.Shown(Play.Game.GameStage) && Play.Game.player == null);
        Engine.Run(0.3f);
        Assert.True(HomePanel.startedGames == 2 && Play.Shown(Play.Game.gameHUD));
    }

    [Fact]
    public void TouchingABlockKillsAndEndsTheGameTwoSecondsLater()
    {
        Play.Round();
        var ball = Play.Game.player.transform;
        // Never pressing lets the ball hit a block, and the wait ends when PlayerMovement is
        // disabled.
        Play.Hold(false, () => !ball.GetComponent<PlayerMovement>().enabled);
        Assert.Equal(0, ball.GetComponent<Rigidbody>().velocity.y);
        Assert.False(ball.Find("Look").gameObject.activeSelf);
        Assert.True(ball.Find("DeathEffect").Find("Burst").gameObject.activeSelf && Play.Logged("Sound: DeathEffect"));
        // The panel stays hidden at 1.98 s and appears only after one more step crosses two
        // seconds.
        Engine.Run(1.98f);
        Assert.False(Play.Shown(Play.Game.gameOverPanel));
        Engine.Step();
        Assert.True(Play.Shown(Play.Game.gameOverPanel));
    }
}
