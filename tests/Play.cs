using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Loads the example's scene from fresh PlayerPrefs and plays it as the host does.
/// </summary>
static class Play
{
    static StringWriter log;
    public static MainGameController Game => MainGameController.Instance;
    public static float Y => Game.player.transform.position.y;
    public static bool Logged(string text) => log.ToString().Contains(text);
    public static bool Shown(Component c) => c.gameObject.activeInHierarchy;

    public static void Load()
    {
        PlayerPrefs.DeleteAll();
        HomePanel.startedGames = 0;
        ShareSheet.cancel = Input.anyKey = false;
        Console.SetOut(log = new StringWriter());
        GameScene.Load();
    }

    /// <summary>
    /// Starts a round from the menu, with a probe on the ball that counts its messages.
    /// </summary>
    public static Probe Round()
    {
        Load();
        Engine.Run(0.3f);
        GameScene.home.StartGame();
        return Game.player.AddComponent<Probe>();
    }

    public static void Hold(bool held, Func<bool> until)
    {
        Input.anyKey = held;
        for (int i = 0; !until(); i++) {
            Assert.True(i < 1000);
            Engine.Step();
        }
    }

    public static T Field<T>(object target, string name)
    {
        return (T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Static).GetValue(target);
    }
}

class Probe : MonoBehaviour
{
    public int zigs, zags, crossings;
    void OnZig() => zigs++;
    void OnZag() => zags++;
    void OnOverMiddleLine(GameObject player) => crossings++;
    void OnBelowMiddleLine(GameObject player) => crossings++;
}
