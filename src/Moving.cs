using UnityEngine;

/// <summary>
/// Player ship driven by CnControls axes; force is applied each physics step, and the ship faces its
/// input direction.
/// </summary>
public class Moving : MonoBehaviour
{
    //variables
    Rigidbody2D player;

    float movingSpeed;
    
    float moveX;
    float moveY;
    Vector2 moveForceToAdd;

    float rotationSpeed;
    Vector2 lookDirection;

    // Start is called before the first frame update
    void Start()
    {
        player = GetComponent<Rigidbody2D>();
        // Force scale: full-stick input pushes with a force of 6 units.
        movingSpeed = 6f;
        rotationSpeed = 100f;
        lookDirection = Vector2.zero;
    }

    // FixedUpdate is called once per physics step, so the push does not depend on frame rate
    void FixedUpdate()
    {
        moveX = CnControls.CnInputManager.GetAxis("Horizontal");
        moveY = CnControls.CnInputManager.GetAxis("Vertical");
        MovePlayer(moveX, moveY, movingSpeed);

        //  x and y are 0, player wont rotate to 0 degrees
        if (moveY != 0 || moveX != 0)
        {
            RotatePlayer(moveX, moveY);
        }
    }

    /**
     * Rotates the player to the direction of the vector
     * By default Vector2.up, gets changed according player movement
     */
    void RotatePlayer(float horizontal, float vertical)
    {
        lookDirection = new Vector2(horizontal, vertical);
        // Atan2(x, y) negated gives the z-angle from up: input (1, 0) gives -90°, facing right.
        float angle = Mathf.Atan2(lookDirection.x, lookDirection.y) * -Mathf.Rad2Deg;
        Quaternion q = Quaternion.AngleAxis(angle, Vector3.forward);
        // A t of 100 is clamped to 1, so the turn is immediate.
        transform.rotation = Quaternion.Slerp(transform.rotation, q, rotationSpeed);
    }

    /**
     * Creates vector2, x and y - using Inputs
     * Adding force to rigidbody2d
     */
    void MovePlayer(float horizontal, float vertical, float movingSpeedToSet)
    {
        moveForceToAdd = new Vector2(horizontal, vertical);

        player.AddForce(moveForceToAdd * movingSpeedToSet);
    }
}
