using UnityEngine;

public class GameStage : MonoBehaviour
{
    // Each crossing scores one, whichever way (pos.z) it goes.
    public void PlayerTrigMidLine(Vector3 pos)
    {
        MainGameController.Instance.gameHUD.Score++;
    }
}
