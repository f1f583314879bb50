using UnityEngine;

/// <summary>
/// On a red laser: destroys itself and a red enemy and adds 20 points; other enemy colours pass
/// through.
/// </summary>
public class RedEnemyImpact : MonoBehaviour
{
    int scoreAmount = 20;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /* Destroys bullet and enemy(red) and gives 20 points per destroy*/
    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "RedEnemy")
        {
            Destroy(this.gameObject);
            DestroyObject(collision.gameObject);
            // Runs after Destroy; the destroy happens at the end of the frame, so this code still
            // runs.
            GameObject score = GameObject.FindWithTag("Score");
            score.SendMessage("AddScore", scoreAmount, SendMessageOptions.DontRequireReceiver);
        }

        /* Ignore other types of enemies */
        if (collision.gameObject.tag == "GreenEnemy" 
            || collision.gameObject.tag == "TealEnemy" 
            || collision.gameObject.tag == "YellowEnemy")
        {
            // Other colours need a BoxCollider2D for this call.
            Physics2D.IgnoreCollision(collision.gameObject.GetComponent<BoxCollider2D>(), gameObject.GetComponent<Collider2D>());
        }
    }
}
