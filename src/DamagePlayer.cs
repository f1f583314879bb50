using UnityEngine;

/// <summary>
/// Deals contact damage to the player at most once per timeBetweenAttacks while the two overlap.
/// </summary>
public class DamagePlayer : MonoBehaviour
{
    public float timeBetweenAttacks = 2f;
    private float timer;
    public float damageAmount = 0.05f;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // The timer keeps counting outside contact, so the first touch after a long gap hits at
        // once.
        timer += Time.deltaTime;
    }

    private void OnTriggerStay2D(Collider2D collision)
    {
        /**
         * If tag is Player, and time between attacks has passed/met
         */
        if (collision.gameObject.tag == "Player" 
            && timer >= timeBetweenAttacks
            )
        {
            GameObject healthPoints = GameObject.FindWithTag("HP");
            healthPoints.SendMessage("DamageToApply", damageAmount, SendMessageOptions.DontRequireReceiver);
            // Reset only after a hit, so with the 2 s default a player in constant contact loses
            // 0.05 every 2 s.
            timer = 0;
        }
    }
}
