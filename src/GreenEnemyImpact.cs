using UnityEngine;

/// <summary>
/// On a green laser: destroys itself and a green enemy and adds 10 points; other enemy colours pass
/// through.
/// </summary>
public class GreenEnemyImpact : MonoBehaviour
{
    int scoreAmount = 10;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /* Destroys bullet and enemy(green) and gives 10 points per destroy*/
    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "GreenEnemy")
        {
            Destroy(this.gameObject);
            DestroyObject(collision.gameObject);
            // Both FindWithTag and SendMessage run after Destroy; Destroy takes effect at the end
            // of the frame, so this code still runs.
            GameObject score = GameObject.FindWithTag("Score");
            score.SendMessage("AddScore", scoreAmount, SendMessageOptions.DontRequireReceiver);
        }

        /* Ignore other types of enemies */
        if (collision.gameObject.tag == "RedEnemy" 
            || collision.gameObject.tag == "TealEnemy" 
            || collision.gameObject.tag == "YellowEnemy")
        {
            // Passes through this enemy for the rest of the laser's life; other colours need a
            // BoxCollider2D for this call.
            Physics2D.IgnoreCollision(collision.gameObject.GetComponent<BoxCollider2D>(), gameObject.GetComponent<Collider2D>());
        }
    }
}
