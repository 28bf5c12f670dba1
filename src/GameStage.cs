using UnityEngine;

public class GameStage : MonoBehaviour
{
    public void PlayerTrigMidLine(Vector3 pos)
    {
        MainGameController.Instance.gameHUD.Score++;
    }
}
