using UnityEngine;

/// <summary>
/// Enemy turret that fires a bullet from bulletSpawn every 3 s.
/// </summary>
public class ShootPlayer : MonoBehaviour
{
    /* Bullet and spawn point for shooting*/
    public GameObject bullet;
    public Transform bulletSpawn;

    /* Timer to keep track of time between shots */
    private float timer;
    private float timeBetweenShots = 3f;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Counts scaled time, so firing stops while the game is paused.
        timer += Time.deltaTime;
        if (timer >= timeBetweenShots)
        {
            // Once timer is met, enemy can shoot again
            ShootPlayerPosition();
            // resetting timer
            timer = 0;
        }
    }

    void ShootPlayerPosition()
    {
        // The bullet moves only after its trigger meets an "EnemyShootingPoint".
        Instantiate(bullet, bulletSpawn.position, bulletSpawn.rotation);
    }
}
