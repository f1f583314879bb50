/*
 * One test a job of the game: each loads the host's scenes and drives them with the host's
 * commands, through the on-screen controls, as a user would, and checks what the screen shows.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Helpers for both test classes. Menu and Level reset the saved prefs and the screen size before
/// loading, so a test need not rely on what an earlier one left behind; the tests run one at a time
/// because Time, Screen and PlayerPrefs are static.
/// </summary>
public static class Play
{
    /** The main menu, on the default screen, with no best score saved. */
    public static string Menu()
    {
        // With the prefs file deleted, top1 starts unset; the resolution also undoes the camera
        // test's 800x600.
        PlayerPrefs.DeleteAll();
        Screen.SetResolution(960, 540, true);
        return Program.Load("menu");
    }

    /** Level "lvl1", started from the menu, after its first frame. */
    public static string Level()
    {
        Menu();
        // Calling Menu first gives the level the same reset, so a test may call Level twice to
        // start over, as the joystick test does.
        return Program.Run("press StartButton");
    }

    public static GameObject Find(string name)
    {
        // Only active objects match, so hidden panels and the inactive originals that Spawn copies
        // are skipped; the result is null when none matches.
        return Engine.Objects.FirstOrDefault(obj => obj.name == name && obj.activeInHierarchy);
    }

    /** Places a copy of a prefab, as the enemy spawner does. */
    public static GameObject Spawn(string prefab, float x, float y)
    {
        GameObject original = Engine.Objects.First(obj => obj.name == prefab && !obj.activeSelf);
        return (GameObject)UnityEngine.Object.Instantiate(original, new Vector3(x, y, 0f), Quaternion.identity);
    }

    /** How closely the object's facing points at the ship: 1 when straight at it. */
    public static float Facing(GameObject obj)
    {
        Vector3 offset = Find("Ship").transform.position - obj.transform.position;
        Vector3 up = obj.transform.up;
        // The dot product of the facing (transform.up) with the offset to the ship, over the
        // offset's length, gives the cosine between them; facing up with the ship 2 units above
        // gives (0·0 + 1·2) / 2 = 1.
        return (up.x * offset.x + up.y * offset.y) / offset.magnitude;
    }
}

public class JobTests
{
    [Fact]
    public void StartButtonLoadsTheLevelWithTimeRunning()
    {
        Assert.StartsWith("scene menu", Play.Menu());
        // As a game over leaves it.
        Time.timeScale = 0f;
        // The screen's first line names the scene and the time scale, so pressing start must put
        // time back to x1.
        Assert.StartsWith("scene lvl1, time x1", Program.Run("press StartButton"));
    }

    [Fact]
    public void CountdownShowsThreeTwoOneThenTheFirstWaveThenHides()
    {
        Assert.Contains("text: Score: 0 | 3", Play.Level());
        // The waits add up, so the screen is read about 0, 1, 1.5, 2.1 and 3.1 s into the level;
        // by the last read the counter panel is gone.
        Assert.Contains("text: Score: 0 | 2", Program.Run("wait 1"));
        Assert.Contains("text: Score: 0 | 1", Program.Run("wait 0.5"));
        Assert.Contains("text: Score: 0 | Wave: 1", Program.Run("wait 0.6"));
        Assert.DoesNotContain("CounterPanel", Program.Run("wait 1"));
    }

    [Fact]
    public void JoystickPushesTheShipAndTurnsItToTheInput()
    {
        Play.Level();
        Program.Run("axis Horizontal 1");
        Assert.Contains("Ship at (1.", Program.Run("wait 0.6"));
        // 270 is the stub's 0 to 360 form of a −90 degree turn, (−90 % 360 + 360) % 360 = 270,
        // which turns up (0, 1) to (1, 0); it is read with the stick released, so the facing holds
        // at rest.
        Assert.Contains("facing 270", Program.Run("axis Horizontal 0"));
        // A second of full stick gives 6 units/s (force 6 on a mass of 1), whatever the frame rate.
        Play.Level();
        Program.Run("axis Horizontal 1");
        Program.Run("wait 1");
        Program.Run("axis Horizontal 0");
        // With the stick back at 0 the ship coasts, since the stub body has no drag, so its x
        // should grow by its speed times one second.
        float before = Play.Find("Ship").transform.position.x;
        Program.Run("wait 1");
        Assert.Equal(before + 6f, Play.Find("Ship").transform.position.x, 0.2f);
    }

    [Fact]
    public void BeamAxesSwitchTheLaserAndLightItsIcon()
    {
        Assert.Contains("laser lit: green", Play.Level());
        // redBeam at −1 selects red and dims the green icon to alpha 0.4; the axis goes back to 0
        // before yellowBeam at +1 selects yellow.
        Assert.Contains("laser lit: red", Program.Run("axis redBeam -1"));
        Assert.Equal(0.4f, Play.Find("greenIcon").GetComponent<Image>().color.a);
        Program.Run("axis redBeam 0");
        Assert.Contains("laser lit: yellow", Program.Run("axis yellowBeam 1"));
    }

    [Fact]
    public void FireButtonLaunchesTheCurrentLaserAlongTheShipsFacingUntilAWall()
    {
        Play.Level();
        Program.Run("axis tealBeam 1");
        Program.Run("press FireButton");
        Assert.True(Play.Find("Ship").GetComponent<AudioSource>().isPlaying);
        // After 0.2 s the teal laser is at x 0 with y between 3 and 4; 0.2 s later it has been
        // removed at the wall.
        Assert.Contains("TealLaser at (0.00, 3.", Program.Run("wait 0.2"));
        Assert.DoesNotContain("TealLaser", Program.Run("wait 0.2"));
    }

    [Theory]
    [InlineData("greenBeam -1", "GreenEnemy", 10)]
    [InlineData("redBeam -1", "RedEnemy", 20)]
    [InlineData("tealBeam 1", "TealEnemy", 30)]
    [InlineData("yellowBeam 1", "YellowEnemy", 40)]
    public void LaserDestroysAnEnemyOfItsColourAndScores(string beam, string enemy, int points)
    {
        Play.Level();
        Program.Run("axis " + beam);
        // The enemy sits 3 units straight ahead of the ship's starting facing, so the shot meets
        // it without aiming; green, red, teal and yellow score 10, 20, 30 and 40.
        GameObject target = Play.Spawn(enemy, 0f, 3f);
        Program.Run("press FireButton");
        Assert.Contains("Score: " + points, Program.Run("wait 0.3"));
        Assert.False(target);
    }

    [Fact]
    public void WaveTwoShowsAfterTwentyFiveSecondsOfGreenEnemies()
    {
        Play.Level();
        // Green enemies are out by 3.1 s, just after the countdown; at 25.1 s the panel reads
        // Wave: 2 with no red enemy yet, and it has closed by 27.1 s.
        Assert.Contains("GreenEnemy at", Program.Run("wait 3.1"));
        string screen = Program.Run("wait 22");
        Assert.Contains("Wave: 2", screen);
        Assert.DoesNotContain("RedEnemy", screen);
        Assert.DoesNotContain("WavePanel", Program.Run("wait 2"));
    }

    [Fact]
    public void EnemiesMoveToTheShipAndFaceIt()
    {
        Play.Level();
        Program.Run("wait 3.1");
        GameObject enemy = Play.Find("GreenEnemy");
        float before = (enemy.transform.position - Play.Find("Ship").transform.position).magnitude;
        Program.Run("wait 2");
        float after = (enemy.transform.position - Play.Find("Ship").transform.position).magnitude;
        // One unit closer after 2 s is 0.5 units/s, checked to 2 decimal places; a facing above
        // 0.999 is within about 2.6 degrees of the ship.
        Assert.Equal(1f, before - after, 2);
        Assert.True(Play.Facing(enemy) > 0.999f);
    }

    [Fact]
    public void TouchingEnemyTakesHealthAtMostEveryTwoSeconds()
    {
        Play.Level();
        // The bar reads 0.95 at 17.5 and 18.5 s and 0.90 at 19.5 s: each touch takes 0.05, and no
        // second touch counts within two seconds of the first.
        Assert.Contains("health bar: 0.95", Program.Run("wait 17.5"));
        Assert.Contains("health bar: 0.95", Program.Run("wait 1"));
        Assert.Contains("health bar: 0.90", Program.Run("wait 1"));
    }

    [Fact]
    public void ShooterOffTheOriginHitsTheShip()
    {
        Play.Level();
        // At (5, 3) the shooter is off the ship's line, so its bullets must be aimed; after 4 s
        // the bar is down to 0.80 and no bullet is left.
        Play.Spawn("Enemy", 5f, 3f);
        string screen = Program.Run("wait 4");
        Assert.Contains("health bar: 0.80", screen);
        Assert.DoesNotContain("Bullet", screen);
    }

    [Fact]
    public void GameOverAtNoHealthStopsTimeAndSavesAHigherBest()
    {
        Play.Level();
        Play.Spawn("GreenEnemy", 0f, 3f);
        Program.Run("press FireButton");
        string screen = Program.Run("wait 45");
        Assert.Contains("time x0", screen);
        Assert.Contains("health bar: 0.00", screen);
        Assert.Contains("Game Over | Your score: 10", screen);
        // Play.Find skips inactive objects, so the resume button is looked up among all of them;
        // after a game over it is inactive itself.
        Assert.False(Engine.Objects.First(obj => obj.name == "ResumeGameButton").activeSelf);
        // Level deleted the prefs, so 10 beats the unset best and is saved as top1.
        Assert.Equal(10, PlayerPrefs.GetInt("top1"));
    }

    [Fact]
    public void MenuButtonPausesAndShowsTheMenuInPlaceOfTheGameButtons()
    {
        Play.Level();
        string screen = Program.Run("press MenuButton");
        Assert.Contains("time x0", screen);
        Assert.Contains("shown: MenuPanel", screen);
        Assert.DoesNotContain("MenuButton", screen);
        Assert.DoesNotContain("Joystick", screen);
        Assert.DoesNotContain("FireButton", screen);
    }

    [Fact]
    public void ResumeClosesTheMenuAndRunsTimeAgain()
    {
        Play.Level();
        Program.Run("press MenuButton");
        string screen = Program.Run("press ResumeGameButton");
        Assert.Contains("time x1", screen);
        Assert.DoesNotContain("MenuPanel", screen);
        Assert.Contains("shown: MenuButton", screen);
        Assert.Contains("Joystick, FireButton", screen);
    }

    [Fact]
    public void ScoreButtonShowsTheBestScoreAndTheBackButton()
    {
        Play.Menu();
        PlayerPrefs.SetInt("top1", 70);
        Program.Load("menu");
        string screen = Program.Run("click ScoreButton");
        Assert.Contains("shown: ScorePanel, BackButton", screen);
        Assert.Contains("Best score: 70", screen);
        Program.Run("press StartButton");
        Program.Run("press MenuButton");
        Assert.DoesNotContain("MenuButton", Program.Run("click ScoreButton"));
    }

    [Fact]
    public void InstructionsButtonShowsTheInstructionsAndBackReturnsToTheMenu()
    {
        Play.Menu();
        Assert.Contains("shown: InstructionsPanel, BackButton", Program.Run("press InstructionsButton"));
        string screen = Program.Run("click BackButton");
        Assert.Contains("shown: MenuPanel", screen);
        Assert.DoesNotContain("InstructionsPanel", screen);
        Assert.DoesNotContain("BackButton", screen);
    }

    [Fact]
    public void MuteButtonMutesAndUnmutesTheMusic()
    {
        Play.Menu();
        string screen = Program.Run("click MuteButton");
        Assert.Contains("music muted", screen);
        Assert.Contains("text: Unmute", screen);
        screen = Program.Run("click MuteButton");
        Assert.Contains("music on", screen);
        Assert.Contains("text: Mute", screen);
    }

    [Fact]
    public void ExitButtonQuits()
    {
        Play.Menu();
        Assert.Equal("The game has quit.", Program.Run("press ExitGameButton"));
        Assert.True(Program.quit);
    }

    [Fact]
    public void CameraFitsSixteenByNineAndScalesUpOnNarrowerScreens()
    {
        // Both readings fit size = 8 × height / width, a view 16 units wide: 8 × 540 / 960 = 4.5
        // and 8 × 600 / 800 = 6.
        Assert.Contains("camera size 4.50", Play.Menu());
        Screen.SetResolution(800, 600, true);
        Assert.Contains("camera size 6.00", Program.Load("menu"));
        Screen.SetResolution(960, 540, true);
    }

    [Fact]
    public void PanelsStartHidden()
    {
        Assert.Contains("shown: MenuPanel, ScoreButton, InstructionsButton, MuteButton, ExitGameButton, StartButton" + Environment.NewLine, Play.Menu());
        string screen = Play.Level();
        Assert.Contains("CounterPanel", screen);
        foreach (string panel in new[] { "MenuPanel", "ScorePanel", "InstructionsPanel", "BackButton", "WavePanel", "GameOverPanel" })
        {
            Assert.DoesNotContain(panel, screen);
        }
    }
}
