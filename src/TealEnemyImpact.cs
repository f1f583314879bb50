using UnityEngine;

/// <summary>
/// On a teal laser: destroys itself and a teal enemy and adds 30 points; other enemy colours pass
/// through.
/// </summary>
public class TealEnemyImpact : MonoBehaviour
{
    int scoreAmount = 30;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /* Destroys bullet and enemy(teal) and gives 30 points per destroy*/
    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "TealEnemy")
        {
            Destroy(this.gameObject);
            DestroyObject(collision.gameObject);
            
            // Runs after Destroy; the destroy happens at the end of the frame, so the score is
            // still added.
            GameObject score = GameObject.FindWithTag("Score");
            score.SendMessage("AddScore", scoreAmount, SendMessageOptions.DontRequireReceiver);
        }

        /* Ignore other types of enemies */
        if (collision.gameObject.tag == "RedEnemy"
            || collision.gameObject.tag == "GreenEnemy"
            || collision.gameObject.tag == "YellowEnemy")
        {
            // Other colours need a BoxCollider2D for this call.
            Physics2D.IgnoreCollision(collision.gameObject.GetComponent<BoxCollider2D>(), gameObject.GetComponent<Collider2D>());
        }
    }
}
