using UnityEngine;
using Xunit;

public class SteeringTests
{
    [Fact]
    public void HoldingRisesLettingGoFallsAndOnlyPressesBelowTheLineCount()
    {
        var probe = Play.Round();
        var movement = Play.Game.player.GetComponent<PlayerMovement>();
        var rb = Play.Game.player.GetComponent<Rigidbody>();
        Play.Hold(true, () => rb.velocity.y > 0);
        Assert.Equal(1.01f, Play.Field<float>(movement, "velocityScale"), 3);
        Play.Hold(true, () => Play.Y > 2.8f);
        Assert.True(Play.Field<float>(movement, "velocityScale") > 1.05f && probe.zigs == 1);
        Play.Hold(false, () => probe.zags == 1);
        Assert.Equal(1.01f, Play.Field<float>(movement, "velocityScale"), 3);
        Play.Hold(false, () => rb.velocity.y < 0);
        Play.Hold(true, () => Play.Y < 2.5f);
        Assert.Equal(1, probe.zigs);
        Play.Hold(true, () => rb.velocity.y > 0);
        Assert.Equal(2, probe.zigs);
    }

    [Fact]
    public void EachCrossingScoresOnce()
    {
        var probe = Play.Round();
        Play.Hold(true, () => Play.Y > 3);
        Assert.True(probe.crossings == 1 && Play.Game.gameHUD.Score == 1);
        Play.Hold(false, () => Play.Y < 2);
        Assert.True(probe.crossings == 2 && Play.Game.gameHUD.Score == 2);
    }

    [Fact]
    public void CrossingStreakDoublesTrailAndRaisesPitchUntilTheSecondPress()
    {
        var probe = Play.Round();
        var trail = Play.Game.player.GetComponent<TrailRenderer>();
        var sound = Play.Game.player.GetComponentInChildren<MiddleLineSoundEffect>().GetComponent<AudioSource>();
        AudioManager.IsSoundOn = false;
        Play.Hold(true, () => Play.Y > 2.5f);
        Assert.True(trail.time == 1 && !Play.Logged("MiddleLineSound"));
        AudioManager.IsSoundOn = true;
        Play.Hold(false, () => Play.Y < 2.5f);
        Assert.True(trail.time == 2 && Play.Logged("Sound: MiddleLineSound at pitch 1.1"));
        Play.Hold(true, () => probe.zigs == 2);
        Assert.Equal(2, trail.time);
        Play.Hold(false, () => probe.zags == 2);
        Play.Hold(true, () => probe.zigs == 3);
        Assert.True(trail.time == 0.5f && sound.pitch == 1);
    }
}
