/*
 * On hitting a Block-tagged collider, tells this object and its children that the player died, and
 * schedules the game-over call.
 */
using UnityEngine;

public class GameOverCheck : MonoBehaviour
{
    void OnCollisionEnter(Collision other)
    {
        if (other.collider.CompareTag("Block")) {
            this.DelayInvoke(2, () => GameController.Instance.GameOver());
            BroadcastMessage("PlayerDead");
        }
    }

    void PlayerDead()
    {
        
    }
}
