/*
 * Keeps all child objects hidden until the player dies, then plays this object's AudioSource
 * through AudioManager and shows them.
 */
using UnityEngine;

public class GameOverEffect : MonoBehaviour
{
    void Awake()
    {
        for (int i = 0; i < transform.GetChildCount(); i++) {
            transform.GetChild(i).gameObject.SetActive(false);
        }
    }

    void PlayerDead()
    {
        AudioManager.PlayEffect(GetComponent<AudioSource>());
        for (int i = 0; i < transform.GetChildCount(); i++) {
            transform.GetChild(i).gameObject.SetActive(true);
        }
    }
}
