/*
 * Checks steering by holding or releasing input through Play.Hold until a condition is met, while
 * the Probe counts OnZig and OnZag messages. The tests cover press counting, scoring once per
 * crossing, and how a crossing streak changes trail time and sound pitch.
 */
using System.Reflection;
using UnityEngine;
using Xunit;

public class SteeringTests
{
    [Fact]
    public void HoldingRisesLettingGoFallsAndOnlyPressesBelowTheLineCount()
    {
        var probe = Play.Round();
        var rb = Play.Game.player.GetComponent<Rigidbody>();
        // velocityScale is private, so it is read by reflection on every check.
        var scale = typeof(PlayerMovement).GetField("velocityScale", BindingFlags.NonPublic | BindingFlags.Instance);
        float Scale() => (float)scale.GetValue(Play.Game.player.GetComponent<PlayerMovement>());
        Play.Hold(true, () => Play.Y > 2.8f);
        Assert.True(Scale() > 1.05f && probe.zigs == 1);
        Play.Hold(false, () => probe.zags == 1);
        // Rising past 2.8 lifts the scale above 1.05, and release drops it to 1.01 (3 decimals).
        Assert.Equal(1.01f, Scale(), 3);
        Play.Hold(false, () => rb.velocity.y < 0);
        // Holding while still above 2.5 adds no zig, and only the press that turns the ball upward
        // counts as the second.
        Play.Hold(true, () => Play.Y < 2.5f);
        Assert.Equal(1, probe.zigs);
        Play.Hold(true, () => rb.velocity.y > 0);
        Assert.Equal(2, probe.zigs);
    }

    [Fact]
    public void EachCrossingScoresOnce()
    {
        Play.Round();
        // Rising past 3 and then falling below 2 are two crossings, scoring 1 and then 2.
        Play.Hold(true, () => Play.Y > 3);
        Assert.Equal(1, Play.Game.gameHUD.Score);
        Play.Hold(false, () => Play.Y < 2);
        Assert.Equal(2, Play.Game.gameHUD.Score);
    }

    [Fact]
    public void CrossingStreakDoublesTrailAndRaisesPitchUntilTheSecondPress()
    {
        var probe = Play.Round();
        var trail = Play.Game.player.GetComponent<TrailRenderer>();
        // With sound off, the first crossing gives a trail of 1 and logs no sound. The next
        // crossing doubles it to 2 and logs pitch 1.1.
        AudioManager.IsSoundOn = false;
        Play.Hold(true, () => Play.Y > 2.5f);
        Assert.True(trail.time == 1 && !Play.Logged("MiddleLineSound"));
        AudioManager.IsSoundOn = true;
        Play.Hold(false, () => Play.Y < 2.5f);
        Assert.True(trail.time == 2 && Play.Logged("Sound: MiddleLineSound at pitch 1.1"));
        Play.Hold(true, () => probe.zigs == 2);
        Assert.Equal(2, trail.time);
        Play.Hold(false, () => probe.zags == 2);
        // The third press resets the trail to 0.5 and the pitch to 1.
        Play.Hold(true, () => probe.zigs == 3);
        Assert.True(trail.time == 0.5f && Play.Game.player.GetComponentInChildren<AudioSource>().pitch == 1);
    }
}
