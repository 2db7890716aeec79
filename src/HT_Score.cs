using UnityEngine;

public class HT_Score : MonoBehaviour {
    public GUIText scoreText;
    public int scoreValue;
    private int score;

    // Use this for initialization
    void Start () {
        score = 0;
        scoreText.text = "SCORE:\n" + score;
    }
    
    void UpdateScore()
    {
        // Adds one award and shows the new total.
        score += scoreValue;
        scoreText.text = "SCORE:\n" + score;
    }
}
