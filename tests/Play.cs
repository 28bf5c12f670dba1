using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Loads the example's scene from fresh PlayerPrefs and plays it as the host does.
static class Play
{
    static StringWriter log;
    public static MainGameController Game => MainGameController.Instance;
    public static float Y => Game.player.transform.position.y;
    public static bool Shown(Component c) => c.gameObject.activeInHierarchy;
    public static bool Logged(string text, bool last = false) => last ? log.ToString().TrimEnd().EndsWith(text) : log.ToString().Contains(text);

    public static void Load()
    {
        PlayerPrefs.DeleteAll();
        HomePanel.startedGames = 0;
        ShareSheet.cancel = Input.anyKey = false;
        Console.SetOut(log = new StringWriter());
        GameScene.Load();
    }

    // Starts a round from the menu, with a probe on the ball that counts presses and releases.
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
}

class Probe : MonoBehaviour
{
    public int zigs, zags;
    void OnZig() => zigs++;
    void OnZag() => zags++;
}
