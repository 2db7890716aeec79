using UnityEngine;

public class HT_Score : MonoBehaviour {
    public GUIText scoreText;
    public int scoreValue;
    private int score;

    // Use this for initialization
    void Start () {
        score = 0;
        UpdateScore();
    }
    
    void UpdateScore()
    {
        // Start also calls this, so the first display shows scoreValue, not 0.
        score += scoreValue;
        scoreText.text = "SCORE:\n" + score;
    }
}
