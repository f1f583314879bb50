/*
 * The scenes "menu" and "lvl1", built in code with what Unity's scene files would hold: the game's
 * scripts on objects with the tags, colliders, bodies, sounds, texts, images and buttons that they
 * look up, and their fields wired as the inspector would. Art is left out; a UI part is an Image.
 */
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Every GameObject made here adds itself to Engine's object list, so the order of construction
/// below is the order Engine.Objects, Program.Find and Program.Show see the objects in.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Must run before any scene loads; Engine.LoadScene looks the name up in a dictionary, so an
    /// unregistered name throws KeyNotFoundException.
    /// </summary>
    public static void Register()
    {
        Engine.AddScene("menu", Menu);
        Engine.AddScene("lvl1", Level);
    }

    static void Menu()
    {
        GameObject manager = new GameObject("MenuManager");
        Ui("StartButton", Menus(manager, null));
        // An empty array, since the menu scene makes no joystick or fire buttons.
        manager.AddComponent<PlayGame>().gameButtonsToEnable = new GameObject[0];
    }

    static void Level()
    {
        // The ship comes first, so Shooting runs before the icons and a chosen laser lights at once.
        GameObject ship = Body("Ship", "Player", 0f, 0f, 1f, null);
        // With a Rigidbody2D, Engine's physics step moves the ship by its velocity each frame.
        ship.AddComponent<Rigidbody2D>();
        ship.AddComponent<AudioSource>();
        ship.AddComponent<Moving>();
        Shooting shooting = ship.AddComponent<Shooting>();
        // FirePoint is a child 0.6 up from the ship's centre; because a child turns with its
        // parent, it stays 0.6 ahead along the ship's up as the ship rotates.
        shooting.laserSpawn = Body("FirePoint", "FirePoint", 0f, 0.6f, 0.3f, ship).transform;
        shooting.redLaser = Laser<RedEnemyImpact>("RedLaser");
        shooting.tealLaser = Laser<TealEnemyImpact>("TealLaser");
        shooting.greenLaser = Laser<GreenEnemyImpact>("GreenLaser");
        shooting.yellowLaser = Laser<YellowEnemyImpact>("YellowLaser");
        // side takes only -1 and 1, giving side walls 1 by 10 at x = -8.5 and 8.5 and horizontal
        // walls 18 by 1 at y = -5 and 5.
        for (int side = -1; side <= 1; side += 2)
        {
            Body("Wall", "Wall", side * 8.5f, 0f, 1f, null).GetComponent<BoxCollider2D>().size = new Vector2(1f, 10f);
            Body("Wall", "Wall", 0f, side * 5f, 1f, null).GetComponent<BoxCollider2D>().size = new Vector2(18f, 1f);
        }

        GameObject manager = new GameObject("GameManager");
        // Made without a parent, so it is not hidden along with the menu panel.
        GameObject pauseButton = Ui("MenuButton", null);
        // Here the pause button is passed in; the menu scene passes null instead.
        GameObject menuPanel = Menus(manager, pauseButton);
        // Parented to the menu panel, so deactivating the panel hides it too, since
        // activeInHierarchy checks every parent.
        GameObject resumeButton = Ui("ResumeGameButton", menuPanel);
        Ui("StartButton", menuPanel);

        GameObject gamePanel = Ui("GamePanel", null);
        // Starts empty; Show leaves out empty texts, so the score appears only once something
        // writes it.
        Text score = Label("Score", gamePanel, "");
        score.gameObject.tag = "Score";
        score.gameObject.AddComponent<ScoreCounter>().scoreText = score;
        foreach (string color in new[] { "red", "teal", "green", "yellow" })
        {
            // Four icons named redIcon, tealIcon, greenIcon and yellowIcon; Show reports one as
            // lit when its image alpha is exactly 1.
            Ui(color + "Icon", gamePanel).AddComponent<SelectedLaserColor>().laserColor = color;
        }
        GameObject counterPanel = Ui("CounterPanel", null);
        GameObject wavePanel = Ui("WavePanel", null);
        GameObject gameOverPanel = Ui("GameOverPanel", null);
        // One array shared by GoToMenu, ResumeGame and PlayGame. Joystick is also the object
        // Program.Touch checks for the Horizontal and Vertical axis commands.
        GameObject[] gameButtons = { Ui("Joystick", null), Ui("FireButton", null), Ui("redBeam", null), Ui("tealBeam", null), Ui("greenBeam", null), Ui("yellowBeam", null) };

        // The HP tag makes Show read this image's fillAmount as the health bar.
        GameObject health = Ui("HP", gamePanel);
        health.tag = "HP";
        HealthPointAccounter accounter = health.AddComponent<HealthPointAccounter>();
        accounter.gameOverPanel = gameOverPanel;
        accounter.gameOverText = Label("GameOverText", gameOverPanel, "");
        accounter.scoreText = Label("YourScore", gameOverPanel, "");
        accounter.resumeButton = resumeButton;
        // content is not public, so it is set by reflection; if no such field exists, GetField
        // returns null and SetValue throws.
        typeof(HealthPointAccounter).GetField("content", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(accounter, health.GetComponent<Image>());

        StartingCounter counter = manager.AddComponent<StartingCounter>();
        counter.counterPanel = counterPanel;
        counter.counterText = Label("CounterText", counterPanel, "");
        GoToMenu goToMenu = manager.AddComponent<GoToMenu>();
        goToMenu.menuPanel = menuPanel;
        goToMenu.pauseButton = pauseButton;
        goToMenu.gameOverPanel = gameOverPanel;
        goToMenu.gameButtonsToDisable = gameButtons;
        ResumeGame resume = manager.AddComponent<ResumeGame>();
        resume.panels = new[] { menuPanel };
        resume.startingPanel = gamePanel;
        resume.pauseButton = pauseButton;
        resume.gameButtonsToEnable = gameButtons;
        manager.AddComponent<PlayGame>().gameButtonsToEnable = gameButtons;

        GameObject bullet = Body("Bullet", "Untagged", 0f, 0f, 0.2f, null);
        bullet.AddComponent<Rigidbody2D>();
        bullet.AddComponent<ShootPlayerDamage>();
        bullet.SetActive(false);
        // The shooting enemy gets a ShootingPoint child 0.6 ahead, like the ship's FirePoint, and
        // is also the fifth prefab handed to the spawner.
        GameObject shooter = Enemy("Enemy");
        ShootPlayer shootPlayer = shooter.AddComponent<ShootPlayer>();
        shootPlayer.bullet = bullet;
        shootPlayer.bulletSpawn = Body("ShootingPoint", "EnemyShootingPoint", 0f, 0.6f, 0.3f, shooter).transform;

        EnemySpawner spawner = new GameObject("EnemySpawner").AddComponent<EnemySpawner>();
        spawner.enemies = new[] { Enemy("GreenEnemy"), Enemy("RedEnemy"), Enemy("TealEnemy"), Enemy("YellowEnemy"), shooter };
        spawner.spawnPoints = new Transform[4];
        // The four points are (-7, -3.5), (-7, 3.5), (7, -3.5) and (7, 3.5): i below 2 picks the
        // left side and even i the lower row.
        for (int i = 0; i < 4; i++)
        {
            spawner.spawnPoints[i] = new GameObject("SpawnPoint").transform;
            spawner.spawnPoints[i].position = new Vector3(i < 2 ? -7f : 7f, i % 2 == 0 ? -3.5f : 3.5f, 0f);
        }
        spawner.infoPanel = wavePanel;
        spawner.infoText = Label("WaveText", wavePanel, "");
    }

    /** What both scenes share: camera, music, the menu panel and its buttons, scores, instructions. */
    static GameObject Menus(GameObject manager, GameObject pauseButton)
    {
        new GameObject("Main Camera").AddComponent<Camera>().gameObject.AddComponent<ScalableCamera>();
        // Program.Show finds this object by the name Music to report whether it is muted, so every
        // scene needs it.
        AudioSource music = new GameObject("Music").AddComponent<AudioSource>();
        GameObject menuPanel = Ui("MenuPanel", null);
        GameObject scoreButton = Ui("ScoreButton", menuPanel);
        Ui("InstructionsButton", menuPanel);
        GameObject muteButton = Ui("MuteButton", menuPanel);
        Ui("ExitGameButton", menuPanel);
        GameObject scorePanel = Ui("ScorePanel", null);
        GameObject instructionsPanel = Ui("InstructionsPanel", null);
        GameObject backButton = Ui("BackButton", null);
        // Program.Touch treats a part with a Button as clickable and one without as pressable;
        // this listener restores only the menu panel and hides the rest.
        backButton.AddComponent<Button>().onClick.AddListener(() =>
        {
            scorePanel.SetActive(false);
            instructionsPanel.SetActive(false);
            backButton.SetActive(false);
            menuPanel.SetActive(true);
        });

        ShowScores scores = manager.AddComponent<ShowScores>();
        scores.panelsToHide = new[] { menuPanel };
        scores.scorePanel = scorePanel;
        scores.scoreButton = scoreButton.AddComponent<Button>();
        scores.pauseButton = pauseButton;
        scores.backButton = backButton;
        manager.AddComponent<PopulateTopScores>().topScore = Label("BestScore", scorePanel, "");
        InstructionsImage instructions = manager.AddComponent<InstructionsImage>();
        instructions.panels = new[] { menuPanel };
        instructions.instructionsPanel = instructionsPanel;
        instructions.pauseButton = pauseButton;
        instructions.backButton = backButton;
        SoundMute mute = manager.AddComponent<SoundMute>();
        mute.muteButton = muteButton.AddComponent<Button>();
        mute.backgroundAudio = music;
        mute.soundText = Label("MuteText", muteButton, "Mute");
        mute.textMute = "Mute";
        mute.textUnmuted = "Unmute";
        manager.AddComponent<ExitGame>();
        // Two separate AwakeSetActiveFalse components on one object, one for each panel.
        manager.AddComponent<AwakeSetActiveFalse>().panel = scorePanel;
        manager.AddComponent<AwakeSetActiveFalse>().panel = backButton;
        return menuPanel;
    }

    static GameObject Ui(string name, GameObject parent)
    {
        GameObject part = new GameObject(name);
        // Every UI part gets an Image, which is what Show lists under shown while the part is
        // active.
        part.AddComponent<Image>();
        // Transform.parent's setter adds to the new parent's children, so assigning null would
        // throw; the check avoids that.
        if (parent != null)
        {
            part.transform.parent = parent.transform;
        }
        return part;
    }

    static Text Label(string name, GameObject parent, string text)
    {
        GameObject label = new GameObject(name);
        // Unlike Ui, the parent is required here.
        label.transform.parent = parent.transform;
        Text shown = label.AddComponent<Text>();
        shown.text = text;
        return shown;
    }

    /** An object with a square box collider of the given side, at x, y from its parent. */
    static GameObject Body(string name, string tag, float x, float y, float side, GameObject parent)
    {
        GameObject body = new GameObject(name) { tag = tag };
        if (parent != null)
        {
            body.transform.parent = parent.transform;
        }
        // Set after parenting, so x and y are an offset from the parent; for FirePoint, (0, 0.6)
        // from the ship.
        body.transform.localPosition = new Vector3(x, y, 0f);
        body.AddComponent<BoxCollider2D>().size = new Vector2(side, side);
        return body;
    }

    /** A laser prefab: launched at the fire point, hits enemies of the colour its impact script names. */
    static GameObject Laser<TImpact>(string name) where TImpact : MonoBehaviour, new()
    {
        GameObject laser = Body(name, "Untagged", 0f, 0f, 0.2f, null);
        laser.AddComponent<Rigidbody2D>();
        // The explosion: a blank clip that lasts the 3 s that BulletFire waits for it.
        laser.AddComponent<AudioSource>().clip = new AudioClip { name = "Explosion", length = 3f };
        laser.AddComponent<BulletFire>();
        laser.AddComponent<TImpact>();
        // Left inactive as a template: it gets no Awake, Start or Update, and Instantiate's copy
        // keeps this inactive state until Instantiate activates it.
        laser.SetActive(false);
        return laser;
    }

    /** An enemy prefab, tagged with its name, that chases the ship and hurts it on contact. */
    static GameObject Enemy(string name)
    {
        // The tag equals the name, for example GreenEnemy.
        GameObject enemy = Body(name, name, 0f, 0f, 0.8f, null);
        enemy.AddComponent<DamagePlayer>();
        enemy.AddComponent<MoveToPlayer>();
        enemy.SetActive(false);
        return enemy;
    }
}
