using System;
using UnityEngine;

public class MainGameController : GameController
{
    public static new MainGameController Instance => (MainGameController)GameController.Instance;

    public GameHUD          gameHUD;
    public GameOverPanel    gameOverPanel;
    public GameObject       playerPrefab;
    public Transform        startPoint;
    public AudioSource      bgm;
    [SerializeField] GameStage gameStage;

    public GameStage GameStage => gameStage;

    public void PrepareStage(Action done)
    {
        gameStage.gameObject.SetActive(true);
        done?.Invoke();
    }

    public void PreparePlayer(Action done)
    {
        player = Instantiate(playerPrefab);
        player.transform.position = startPoint.position;
        player.BroadcastMessage("OnSpawn");
        done?.Invoke();
    }

    public void Play()
    {
        gameHUD.gameObject.SetActive(true);
        player.BroadcastMessage("OnGameStart");
        AudioManager.PlayEffect(bgm);
    }

    public override void GameOver()
    {
        int score = gameHUD.Score;
        bool newRecord = score > PlayerWarehouse.BestScoreRecord;

        if (newRecord) {
            PlayerWarehouse.BestScoreRecord = score;
        }
        PlayerWarehouse.PlayerTotalScore += score;

        gameOverPanel.ShowPanel(newRecord);
    }
}
