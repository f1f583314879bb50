using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Score button: hides the given panels and optional pause button and shows the score panel with a
/// back button.
/// </summary>
public class ShowScores : MonoBehaviour
{
    public GameObject[] panelsToHide;
    public GameObject scorePanel;
    public Button scoreButton;
    public GameObject pauseButton;
    public GameObject backButton;

    // Start is called before the first frame update
    void Start()
    {
        scoreButton.onClick.AddListener(ShowScoreList);
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /**
     * When scoreButton is pressed, show score panel, hide panelsToHide,
     * If the game is playing, then hide the pause button
     * Show back button
     */
    void ShowScoreList()
    {
        foreach (GameObject panel in panelsToHide)
        {
            panel.SetActive(false);
        }
        // pauseButton is optional, so this works in menus without one.
        if (pauseButton)
        {
            pauseButton.SetActive(false);
        }
        scorePanel.SetActive(true);
        backButton.SetActive(true);
    }
}
