/*
 * Tests of the rules the jobs rest on: the wave table, the best score, every ad result, and
 * which enemies a laser hits.
 */
using System.Reflection;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class RuleTests
{
    [Fact]
    public void WavesWidenTheEnemiesAndShortenTheIntervalToAHalfSecondFloor()
    {
        Play.Level();
        GameObject spawner = Play.Find("EnemySpawner");
        // Expected spawn times are 2.7, 2.5, 2.3, 2.1 and 2.0 for waves 2 to 6, then 2.1 − 0.1 ×
        // (wave − 5), so wave 7 gives 1.9 and wave 21 reaches the 0.5 floor that holds through 25;
        // enemy kinds grow to 5, and the level timer is 25, then 30, then 35 from wave 4.
        float[] intervals = { 0f, 0f, 2.7f, 2.5f, 2.3f, 2.1f, 2.0f };
        for (int wave = 2; wave <= 25; wave++)
        {
            spawner.SendMessage("WaveLevelSetter", wave, SendMessageOptions.RequireReceiver);
            Assert.Equal(wave < 5 ? wave : 5, Field<int>(spawner, "numberOfDifferentEnemies"));
            Assert.Equal(wave < 3 ? 25f : wave < 4 ? 30f : 35f, Field<float>(spawner, "levelTimer"));
            float expected = wave < intervals.Length ? intervals[wave] : System.Math.Max(0.5f, 2.1f - 0.1f * (wave - 5));
            Assert.Equal(expected, Field<float>(spawner, "spawnTime"), 3);
        }
    }

    [Fact]
    public void ALowerScoreLeavesTheBest()
    {
        Play.Level();
        // The saved 50 beats the score of 0 that the idle game ends on after 45 s, so top1 stays
        // 50.
        PlayerPrefs.SetInt("top1", 50);
        Assert.Contains("Your score: 0", Program.Run("wait 45"));
        Assert.Equal(50, PlayerPrefs.GetInt("top1"));
    }

    [Theory]
    [InlineData(ShowResult.Finished)]
    [InlineData(ShowResult.Skipped)]
    [InlineData(ShowResult.Failed)]
    public void EveryAdResultStillStartsAndResumes(ShowResult result)
    {
        Play.Menu();
        // The result is set before each press, and both start and resume must reach time x1 with
        // it.
        Advertisement.ReadyForTest(result);
        Assert.StartsWith("scene lvl1, time x1", Program.Run("press StartButton"));
        Program.Run("press MenuButton");
        Advertisement.ReadyForTest(result);
        Assert.StartsWith("scene lvl1, time x1", Program.Run("press ResumeGameButton"));
    }

    [Fact]
    public void ALaserPassesThroughEnemiesOfOtherColours()
    {
        Play.Level();
        GameObject enemy = Play.Spawn("RedEnemy", 0f, 2f);
        Program.Run("press FireButton");
        Program.Run("wait 0.15");
        // After 0.15 s the green laser is already half a unit past the red enemy, which is still
        // there.
        Assert.True(Play.Find("GreenLaser").transform.position.y > enemy.transform.position.y + 0.5f);
        Assert.True(enemy);
        Assert.Contains("Score: 0", Program.Run("wait 0.5"));
    }

    [Fact]
    public void AnyLaserDestroysTheShooterWithTheExplosionSound()
    {
        Play.Level();
        Program.Run("axis redBeam -1");
        GameObject shooter = Play.Spawn("Enemy", 0f, 3f);
        Program.Run("press FireButton");
        Program.Run("wait 0.3");
        Assert.False(shooter);
        Assert.False(Play.Find("RedLaser"));
        Assert.Contains("Score: 0", Program.Show());
        // The sound plays on after the laser is gone.
        Program.Run("wait 2");
        // The stub's one-shot object lives for the clip's length, so the explosion sound is still
        // found after 2 s.
        Assert.True(Play.Find("One shot audio").GetComponent<AudioSource>().isPlaying);
        // A shooter right in front of the fire point, met by the laser in its first frame.
        shooter = Play.Spawn("Enemy", 0f, 0.9f);
        Program.Run("press FireButton");
        Assert.False(shooter);
    }

    static T Field<T>(GameObject spawner, string name)
    {
        // Reads a private instance field by reflection; a wrong name gives null from GetField, and
        // GetValue then throws.
        return (T)typeof(EnemySpawner).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(spawner.GetComponent<EnemySpawner>());
    }
}
