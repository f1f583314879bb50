using UnityEngine.UI;
using UnityEngine;

/// <summary>
/// Score for the current run; static, so GameOver reads it without a reference.
/// </summary>
public class ScoreCounter : MonoBehaviour
{
    public Text scoreText;
    public static int currentScore;

    void Start()
    {
        // Reset on Start, since a static field keeps its value across scene loads.
        currentScore = 0;
    }

    // Update is called once per frame
    void Update()
    {
        UpdateScore();
    }

    /**
     * Increasing public static int currentScore by amount
     */ 
    public void AddScore(int amountToAdd)
    {
        // No cap or overflow check; reached via SendMessage from the laser scripts.
        currentScore += amountToAdd;
    }

    /**
     * Updating a score in scoreText.text
     */
    void UpdateScore()
    {
        scoreText.text = "Score: " + currentScore.ToString();
    }
}
