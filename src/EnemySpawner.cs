/*
 * Drives enemy waves from two timers advanced in Update: spawnTimer fires SpawnEnemy every
 * spawnTime seconds, and timer moves to the next wave every levelTimer seconds. A wave change
 * raises waveLevel, lets WaveLevelSetter retune enemy variety, wave length and spawn interval,
 * then shows the wave number on infoPanel for two seconds until HideWaveLevelPanel runs.
 */
using UnityEngine.UI;
using UnityEngine;

public class EnemySpawner : MonoBehaviour
{
    public GameObject[] enemies;
    public Transform[] spawnPoints;
    public GameObject infoPanel;
    public Text infoText;
    private float timer;
    private float spawnTimer;
    private float spawnTime = 3f;
    private int waveLevel = 1;
    private int numberOfDifferentEnemies = 1;
    private float levelTimer = 25f;

    private float maxTimeToSpawn = 3f;
    private float minTimeToSpawn = 0.5f;
    private float timeToTakeAwayFromSpawnTimer = 0.1f;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    void Awake()
    {
        infoPanel.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        timer += Time.deltaTime;
        Debug.Log("time: " + timer);

        spawnTimer += Time.deltaTime;
        if (spawnTimer >= spawnTime)
        {
            SpawnEnemy();
            spawnTimer = 0;
        }

        if (timer >= levelTimer)
        {
            // The compound assignment raises waveLevel before the call, so leaving wave 1 passes
            // 2; case 1 is never reached from here, and the field initializers already hold its
            // values.
            WaveLevelSetter(waveLevel += 1);
            ShowWaveLevelPanel(waveLevel);
            timer = 0;
        }
    }
    
    /**
     * Spawning enemies
     */
    void SpawnEnemy()
    {
        // The integer Random.Range excludes its upper bound, so with 3 enemy types the index is 0
        // to 2; enemies must hold at least five prefabs by wave 5.
        int randomEnemy = Random.Range(0, numberOfDifferentEnemies);
        int randomSpawnPoints = Random.Range(0, spawnPoints.Length);
        Instantiate(enemies[randomEnemy], spawnPoints[randomSpawnPoints].position, spawnPoints[randomSpawnPoints].rotation);
    }

    /**
     * Depending on the level, changing the wave level
     */
    void WaveLevelSetter(int waveLevelToSet)
    {
        switch (waveLevelToSet)
        {
            case 1:
                numberOfDifferentEnemies = 1;
                levelTimer = 25;
                break;
            case 2:
                numberOfDifferentEnemies = 2;
                levelTimer = 25;
                spawnTime = 2.7f;
                break;
            case 3:
                numberOfDifferentEnemies = 3;
                levelTimer = 30;
                spawnTime = 2.5f;
                break;
            case 4:
                numberOfDifferentEnemies = 4;
                levelTimer = 35;
                spawnTime = 2.3f;
                break;
            case 5:
                numberOfDifferentEnemies = 5;
                spawnTime = 2.1f;
                break;
            default:
                // From wave 6 on, each wave trims 0.1 seconds, e.g. 2.1 to 2.0, until the clamp
                // stops at 0.5; levelTimer stays 35 because case 5 leaves it.
                spawnTime = Mathf.Clamp(spawnTime - timeToTakeAwayFromSpawnTimer, minTimeToSpawn, maxTimeToSpawn);
                break;
        }
    }

    void ShowWaveLevelPanel(int currentWaveLevel)
    {
        infoPanel.SetActive(true);
        infoText.text = "Wave: " + currentWaveLevel.ToString();
        Invoke("HideWaveLevelPanel", 2);
    }

    void HideWaveLevelPanel()
    {
        infoPanel.SetActive(false);
    }
}
