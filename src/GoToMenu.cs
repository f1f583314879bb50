/*
 * Pauses play and opens the menu when MenuButton is pressed: time scale goes to zero, the
 * game-over panel, pause button and listed game buttons are hidden, and the menu panel, hidden in
 * Awake, is shown.
 */
using UnityEngine;

public class GoToMenu : MonoBehaviour
{
    public GameObject menuPanel;
    public GameObject pauseButton;
    public GameObject gameOverPanel;
    public GameObject[] gameButtonsToDisable;

    void Awake()
    {
        menuPanel.SetActive(false);
    }

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (CnControls.CnInputManager.GetButtonDown("MenuButton"))
        {
            Time.timeScale = 0;
            gameOverPanel.SetActive(false);
            menuPanel.SetActive(true);
            pauseButton.SetActive(false);
            foreach (GameObject button in gameButtonsToDisable)
            {
                button.SetActive(false);
            }
        }
    }
}
