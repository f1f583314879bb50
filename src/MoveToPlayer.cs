using UnityEngine;

/// <summary>
/// Moves the enemy toward the player at a constant speed and turns it toward the player.
/// </summary>
public class MoveToPlayer : MonoBehaviour
{
    public float movingSpeed;
    Transform player;
    
    // Start is called before the first frame update
    void Start()
    {
        // Overrides any value set in the Inspector with 0.5 units per second.
        movingSpeed = 0.5f;
        // Requires an object tagged "Player" in the scene when this enemy starts.
        player = GameObject.FindGameObjectWithTag("Player").transform;
    }

    // Update is called once per frame
    void Update()
    {
        MoveToPlayerLocation();
        RotateToPlayer();
    }

    /**
     *Move towards the player
     */
    void MoveToPlayerLocation()
    {
        float step = movingSpeed * Time.deltaTime;
        // MoveTowards never overshoots, so the enemy stops on the player's position.
        transform.position = Vector3.MoveTowards(transform.position, player.transform.position, step);
    }

    /**
     *Rotate to the player Y position
     */
    void RotateToPlayer()
    {
        // The offset from this enemy to the player is the direction it turns to face.
        Vector3 offset = player.transform.position - transform.position;
        float angle = Mathf.Atan2(offset.x, offset.y) * -Mathf.Rad2Deg;
        Quaternion q = Quaternion.AngleAxis(angle, Vector3.forward);
        // A t above 1 is clamped to 1, so the rotation snaps at once.
        transform.rotation = Quaternion.Slerp(transform.rotation, q, 10f);
    }
}
