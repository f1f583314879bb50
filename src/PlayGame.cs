using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Start button: plays a rewarded video if one is ready, then loads "lvl1" whatever the outcome.
/// </summary>
public class PlayGame : MonoBehaviour
{
    public GameObject[] gameButtonsToEnable;

    void Start()
    {
        Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID");
    }

    // Update is called once per frame
    void Update()
    {
        if (CnControls.CnInputManager.GetButtonDown("StartButton"))
        {
            ShowRewardedAd();
        }
    }

    /**
     *Showing an ad before starting to game
     */
    public void ShowRewardedAd()
    {
        // When no ad is ready the game starts at once, so play never waits on the ad.
        if (Advertisement.IsReady("rewardedVideo"))
        {
            var options = new ShowOptions { resultCallback = HandleShowResult };

            Advertisement.Show("rewardedVideo", options);
        }
        else {
            StartGame();
        }
    }

    /**
     * Loading a scene, setting timescale back to normal, enabling enemies
     */
    void StartGame()
    {
        // Time.timeScale is set back to 1 because the menu or game-over may have left it at 0.
        UnityEngine.SceneManagement.SceneManager.LoadScene("lvl1");
        // timeScale is static, so it survives the scene load requested just above.
        Time.timeScale = 1;

        // These buttons are enabled in the scene being unloaded.
        foreach (GameObject gameButton in gameButtonsToEnable)
        {
            gameButton.SetActive(true);
        }
    }

    /**
     * Handling which type of result video shows
     * Depending on result, calling the method for starting the game
     **/
    void HandleShowResult(ShowResult result)
    {
        // Every outcome, including failure, starts the game, so the ad result never blocks play.
        switch (result)
        {
            case ShowResult.Finished:
                Debug.Log("The ad was successfully shown.");
                StartGame();
                break;
            case ShowResult.Skipped:
                Debug.Log("The ad was skipped before reaching the end.");
                StartGame();
                break;
            case ShowResult.Failed:
                Debug.LogError("The ad failed to be shown.");
                StartGame();
                break;
        }
    }
}
