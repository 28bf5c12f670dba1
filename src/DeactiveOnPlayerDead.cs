/*
 * Deactivates this GameObject when the PlayerDead message reaches it.
 */
using UnityEngine;

public class DeactiveOnPlayerDead : MonoBehaviour
{
    void PlayerDead()
    {
        gameObject.SetActive(false);
    }
}
