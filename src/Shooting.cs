using UnityEngine;

/// <summary>
/// Fires the selected coloured laser and switches colour from CnControls axes; the name is static
/// for the icon scripts.
/// </summary>
public class Shooting : MonoBehaviour
{
    /* Laser prefabs */
    public static string currentLaserName;
    public GameObject tealLaser;
    public GameObject redLaser;
    public GameObject yellowLaser;
    public GameObject greenLaser;
    public Transform laserSpawn;

    /* Using currentLaser to change the laser color depending on player choice, default is green laser */
    GameObject currentLaser;
    /* For destroying laser clone */
    GameObject clone;

    AudioSource source;
    /*Getting audio source*/
    void Awake()
    {
        // Taken in Awake so the sound source is set before the first Fire call.
        source = GetComponent<AudioSource>();
    }

    void Start()
    {
        
        currentLaser = greenLaser;
        // Name and prefab must be changed together, as each branch below does.
        currentLaserName = "green";
    }

    void Update()
    {
        
        /* Adding shooting option */
        if (CnControls.CnInputManager.GetButtonDown("FireButton"))
        {
            Fire();
        }

        /* Depending on the button press, change the currentLaser and currentLaserName */
        /* currentLasername is used to highlight the icon */
        if (CnControls.CnInputManager.GetAxis("redBeam") == -1)
        {
            currentLaserName = "red";
            currentLaser = redLaser;
        }
        else if (CnControls.CnInputManager.GetAxis("tealBeam") == 1)
        {
            currentLaserName = "teal";
            currentLaser = tealLaser;
        }
        else if (CnControls.CnInputManager.GetAxis("greenBeam") == -1)
        {
            currentLaserName = "green";
            currentLaser = greenLaser;
        }
        else if (CnControls.CnInputManager.GetAxis("yellowBeam") == 1)
        {
            currentLaserName = "yellow";
            currentLaser = yellowLaser;
        }
    }

    /* Instantiate a Current Laser prefab, plays a shooting sound and destroys the prefab after 1 seconds */
    void Fire()
    {
        
        // Each laser prefab must carry the matching *EnemyImpact script to score against its
        // colour.
        clone = Instantiate(currentLaser, laserSpawn.position, laserSpawn.rotation) as GameObject;
        source.Play();
        // Lifetime of 1 s, so a laser that misses is removed.
        Destroy(clone,1);
    }
}
