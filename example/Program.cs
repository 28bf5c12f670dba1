// The host's part: loads the scene, steps the engine, turns commands into holds and clicks.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

GameScene.Load();
Engine.Step();
Status();
for (string line; (line = Console.ReadLine()) != null; Status()) {
    var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries).Append("0").ToArray();
    float.TryParse(words[1], out var number);
    if (words[0] == "wait" || words[0] == "hold") {
        Input.anyKey = words[0] == "hold";
        Engine.Run(number);
        Input.anyKey = false;
    } else if (GameScene.buttons.TryGetValue(words[0] == "skin" ? "skin " + words[1] : words[0] + (words[0] == "close" && Shown(GameScene.alert) ? " alert" : ""), out var button)) {
        Click(button);
    } else {
        Console.WriteLine("Unknown command: see README.md.");
    }
}

static bool Shown(Component c) => c.gameObject.activeInHierarchy;

// The unlock alert covers the screen while it shows.
static void Click(Button button)
{
    if (Shown(button) && button.interactable && (!Shown(GameScene.alert) || button.GetComponentInParent<UnlockAlert>() != null)) {
        button.onClick();
        Engine.Step();
    } else {
        Console.WriteLine("Not shown or disabled.");
    }
}

static void Status()
{
    var game = MainGameController.Instance;
    var panels = new[] { GameScene.home.startButton, game.gameHUD.gameObject, GameScene.skinPanel.gameObject, GameScene.alert.gameObject, game.gameOverPanel.gameObject };
    var status = $"[{string.Join(" ", panels.Where(p => p.activeInHierarchy).Select(p => p.name))}]";
    var ball = game.player;
    if (ball != null) {
        status += $" ball y={ball.transform.position.y:0.00} trail={ball.GetComponent<TrailRenderer>().time:0.##} pitch={ball.GetComponentInChildren<AudioSource>().pitch:0.##}";
    }
    status += $" score={game.gameHUD.Score} stars={PlayerWarehouse.PlayerMoney} best={PlayerWarehouse.BestScoreRecord}";
    if (Shown(GameScene.skinPanel)) {
        status += " skins:" + string.Concat(GameScene.skinPanel.Items.Select(s => $" {s.name}{(s.Selected ? "*" : "")}{(s.IsLocked ? "(locked)" : "")}"));
    }
    if (Shown(GameScene.alert)) {
        var shown = GameScene.alert.gameObject.GetComponentsInChildren<Transform>().Skip(2);
        status += " alert:" + string.Concat(shown.Select(t => " " + (t.GetComponent<Text>()?.text ?? t.name + (t.GetComponent<Button>()?.interactable == false ? "(disabled)" : ""))));
    }
    Console.WriteLine(status);
}
