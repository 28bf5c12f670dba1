using UnityEngine;
using Xunit;

public class DeathTests
{
    [Fact]
    public void TouchingABlockKillsAndEndsTheGameTwoSecondsLater()
    {
        Play.Round();
        var ball = Play.Game.player.transform;
        Play.Hold(false, () => !ball.GetComponent<PlayerMovement>().enabled);
        Assert.Equal(0, ball.GetComponent<Rigidbody>().velocity.y);
        Assert.False(ball.Find("Look").gameObject.activeSelf);
        Assert.True(ball.Find("DeathEffect").Find("Burst").gameObject.activeSelf && Play.Logged("Sound: DeathEffect"));
        Engine.Run(1.98f);
        Assert.False(Play.Shown(Play.Game.gameOverPanel));
        Engine.Step();
        Assert.True(Play.Shown(Play.Game.gameOverPanel));
    }
}
