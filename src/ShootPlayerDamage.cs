using UnityEngine;

/// <summary>
/// Enemy bullet: launched by the shooting point, deals 0.2 health to the player on hit, and is
/// removed at walls.
/// </summary>
public class ShootPlayerDamage : MonoBehaviour
{
    /* Damage from enemy bullet */
    public float damageAmount = 0.2f;

    //movement
    float bulletForce = 400f;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "EnemyShootingPoint")
        {
            // The force is applied once, on entering the spawn trigger.
            GetComponent<Rigidbody2D>().AddForce(transform.up * bulletForce);
        }

        /* If player is hit with bullet then reduce HP*/
        if (collision.gameObject.tag == "Player")
        {
            // Destroy takes effect at the end of the frame, so the damage below is still sent.
            Destroy(this.gameObject);

            GameObject healthPoints = GameObject.FindWithTag("HP");
            // DontRequireReceiver means a missing handler is not an error, but FindWithTag must
            // return an object tagged "HP".
            healthPoints.SendMessage("DamageToApply", damageAmount, SendMessageOptions.DontRequireReceiver);
        }

        if (collision.gameObject.tag == "Wall")
        {
            Destroy(this.gameObject);
        }
    }
}
