using UnityEngine;

public class GameController : MonoBehaviour
{
    public static GameController Instance;

    public GameObject player;

    void Awake()
    {
        Instance = this;
    }

    public virtual void GameOver()
    {
    }
}
