using UnityEngine;

/// <summary>
/// On a yellow laser: destroys itself and a yellow enemy and adds 40 points; other enemy colours
/// pass through.
/// </summary>
public class YellowEnemyImpact : MonoBehaviour
{
    int scoreAmount = 40;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /* Destroys bullet and enemy(yellow) and gives 40 points per destroy*/
    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "YellowEnemy")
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
            || collision.gameObject.tag == "TealEnemy"
            || collision.gameObject.tag == "GreenEnemy")
        {
            // Other colours need a BoxCollider2D for this call.
            Physics2D.IgnoreCollision(collision.gameObject.GetComponent<BoxCollider2D>(), gameObject.GetComponent<Collider2D>());
        }
    }
}
