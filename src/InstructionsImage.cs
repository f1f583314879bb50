/*
 * Shows the instructions when InstructionsButton is pressed, hiding every panel in panels and
 * showing instructionsPanel, hidden at Awake, together with backButton.
 */
using UnityEngine;

public class InstructionsImage : MonoBehaviour
{
    public GameObject[] panels;
    public GameObject instructionsPanel;
    public GameObject pauseButton;
    public GameObject backButton;

    void Awake()
    {
        instructionsPanel.SetActive(false);
    }

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (CnControls.CnInputManager.GetButtonDown("InstructionsButton"))
        {
            foreach (GameObject panel in panels)
            {
                panel.SetActive(false);
            }
            // The null check lets pauseButton stay unassigned; the other references are used
            // without one.
            if (pauseButton)
            {
                pauseButton.SetActive(false);
            }
            instructionsPanel.SetActive(true);
            backButton.SetActive(true);
        }
    }
}
