// The host's part: loads the game scene, steps the engine and turns typed commands into holds
// and button clicks, printing a status line after each.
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
    } else if (words[0] == "skin" && number >= 1 && number <= GameScene.skins.Count) {
        Click(GameScene.skins[(int)number - 1].GetComponent<Button>());
    } else if (GameScene.buttons.TryGetValue(words[0], out var button)) {
        Click(button);
    } else {
        Console.WriteLine("Commands: wait S, hold S, start, rank, skins, skin N, close, buy, video, ok, share, rate, replay");
    }
}

static void Click(Button button)
{
    if (button.gameObject.activeInHierarchy && button.interactable) {
        button.onClick();
        Engine.Step();
    } else {
        Console.WriteLine("That button is not shown or not enabled.");
    }
}

static void Status()
{
    var game = MainGameController.Instance;
    var panels = new[] { GameScene.home.startButton, game.gameHUD.gameObject, GameScene.skinPanel.gameObject, GameScene.alert.gameObject, game.gameOverPanel.gameObject };
    var status = $"[{string.Join(" ", panels.Where(p => p.activeInHierarchy).Select(p => p.name))}]";
    if (game.player != null) {
        var pitch = game.player.GetComponentInChildren<MiddleLineSoundEffect>().GetComponent<AudioSource>().pitch;
        status += $" ball y={game.player.transform.position.y:0.00} trail={game.player.GetComponent<TrailRenderer>().time:0.##} pitch={pitch:0.##}";
    }
    status += $" score={game.gameHUD.Score} stars={PlayerWarehouse.PlayerMoney} best={PlayerWarehouse.BestScoreRecord}";
    if (GameScene.skinPanel.gameObject.activeInHierarchy) {
        status += " skins:" + string.Concat(GameScene.skins.Select(s => $" {s.name}{(s.Selected ? "*" : "")}{(s.IsLocked ? "(locked)" : "")}"));
    }
    if (GameScene.alert.gameObject.activeInHierarchy) {
        var parts = GameScene.alert.gameObject.GetComponentsInChildren<Transform>().Where(t => t.name.EndsWith("Mark") || t.name.EndsWith("Button"))
            .Select(t => t.name + (t.GetComponent<Button>()?.interactable == false ? "(disabled)" : ""));
        status += $" alert: {string.Join(" ", parts)} | {string.Join(" | ", GameScene.alert.gameObject.GetComponentsInChildren<Text>().Select(t => t.text))}";
    }
    Console.WriteLine(status);
}
