using UnityEngine;
using UnityEngine.UI;

public class GameHUD : MonoBehaviour
{
    public Text scoreText;
    int score;

    public int Score {
        get { return score; }
        set {
            score = value;
            scoreText.text = score.ToString();
        }
    }
}
