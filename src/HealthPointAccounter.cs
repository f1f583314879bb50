using UnityEngine.UI;
using UnityEngine;

/// <summary>
/// Holds the player's health as a 0–1 fraction shown as the bar fill, ends the game at 0 and stores
/// the best score.
/// </summary>
public class HealthPointAccounter : MonoBehaviour
{
    public GameObject gameOverPanel;
    public Text gameOverText;
    public Text scoreText;
    public GameObject resumeButton;

    [SerializeField]
    private Image content;
    private float currentHealth;
    /// <summary>
    /// Ensures GameOver runs only once, though Update keeps checking after health reaches 0.
    /// </summary>
    bool isDead;

    void Start()
    {
        /* initial value for HP bar */
        currentHealth = 1f;
        currentHealth = Mathf.Clamp(currentHealth, 0f, 1f);

        /* Initial value for top score */
        if (!PlayerPrefs.HasKey("top1"))
        {
            // Seeds the key so later reads start from 0.
            PlayerPrefs.SetInt("top1", 0);
        }
    }

    void Awake()
    {
        // Hidden in Awake so it is inactive before any other script's Start.
        gameOverPanel.SetActive(false);
    }

    void Update()
    {
        HealthBar();
    }

    /**
     * Shows the healthbar, if hp 0 then ends the game
     */
    void HealthBar()
    {
        content.fillAmount = currentHealth;

        // Health is clamped to 0 on damage, so <= 0 catches the exact zero.
        if (currentHealth <= 0 && !isDead)
        {
            GameOver();            
        }
    }

    /**
     * Called from other classes
     * Amount of damage, calculated 
     */
    public void DamageToApply(float DamagePoints)
    {
        // Called via SendMessage with a fraction of full health: 0.2 per enemy shot, 5 shots from
        // full.
        currentHealth = currentHealth - DamagePoints;
        currentHealth = Mathf.Clamp(currentHealth, 0f, 1f);
    }
    
    /**
     * If player died, show a game over panel
     */
    public void GameOver()
    {
        isDead = true;
        resumeButton.SetActive(false);
        int score = ScoreCounter.currentScore;
        gameOverPanel.SetActive(true);
        gameOverText.text = "Game Over";
        scoreText.text = "Your score: " + score.ToString();
        // Freezes play, and the health bar and score display keep updating through Update.
        Time.timeScale = 0;

        // Runs after the panel shows the run's score, so a new best does not change this screen.
        TopScoreSetter(score);
    }

    /**
     * Creating a list with top score
     */
    void TopScoreSetter(int scoreToCompare)
    {
        // Only a strictly higher score replaces the best, so a tie leaves it unchanged.
        if (scoreToCompare > PlayerPrefs.GetInt("top1"))
        {
            PlayerPrefs.SetInt("top1", scoreToCompare);
        }
    }
}
