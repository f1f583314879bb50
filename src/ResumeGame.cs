using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Resume button: plays a rewarded video if one is ready, then closes the panels and unfreezes play
/// whatever the outcome.
/// </summary>
public class ResumeGame : MonoBehaviour
{
    /* When panel closes, timescale is set back to 1. Player can move */
    public GameObject[] panels;
    public GameObject startingPanel;
    public GameObject pauseButton;
    public GameObject[] gameButtonsToEnable;

    void Start()
    {
        // Initialize is also called from PlayGame, so either script can be the first in the scene.
        Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID");
    }

    // Update is called once per frame
    void Update()
    {
        if (CnControls.CnInputManager.GetButtonDown("ResumeGameButton"))
        {
            ShowRewardedAd();
        }
    }

    /**
     *Showing an ad before resuming the game
     */
    public void ShowRewardedAd()
    {
        // With no ad ready, resuming happens at once, so the player is never left paused.
        if (Advertisement.IsReady("rewardedVideo"))
        {
            var options = new ShowOptions { resultCallback = HandleShowResult };
            Advertisement.Show("rewardedVideo", options);
        }
        else {
            ResumeGameToPlay();
        }
    }

    /**
     * Ressuming teh game
     **/
    void ResumeGameToPlay()
    {
        // startingPanel is activated again, so its Awake/Start logic re-runs only if it was
        // inactive before.
        startingPanel.SetActive(true);
        pauseButton.SetActive(true);
        foreach (GameObject panel in panels)
        {
            panel.SetActive(false);
        }
        // Set after the panels close, so play resumes with the menu already hidden.
        Time.timeScale = 1;
        foreach (GameObject gameButton in gameButtonsToEnable)
        {
            gameButton.SetActive(true);
        }
    }

    /**
     * Handling which type of result video shows
     * Depending on result, calling the method for resuming the game
     **/
    void HandleShowResult(ShowResult result)
    {
        // All three results resume the game; only the log text differs.
        switch (result)
        {
            case ShowResult.Finished:
                Debug.Log("The ad was successfully shown.");
                ResumeGameToPlay();
                break;
            case ShowResult.Skipped:
                Debug.Log("The ad was skipped before reaching the end.");
                ResumeGameToPlay();
                break;
            case ShowResult.Failed:
                Debug.Log("The ad has failed");
                ResumeGameToPlay();
                break;
        }
    }

}
