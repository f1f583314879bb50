using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Player laser that is launched when it touches the fire point and removed when it hits a tagged
/// enemy or wall.
/// </summary>
public class BulletFire : MonoBehaviour
{
    //movement
    public float bulletForce = 750f;
    AudioSource explosionSound;

    // Start is called before the first frame update
    void Start()
    {
        explosionSound = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "FirePoint")
        {
            // The push comes from the trigger with the fire point, not from spawning, so a laser
            // spawned clear of that collider does not move.
            GetComponent<Rigidbody2D>().AddForce(transform.up * bulletForce);
        }

        /* Destroys enemy and bullet*/
        /*Temporary solution*/
        if (collision.gameObject.tag == "Enemy")
        {
            // The coroutine starts before Destroy so the sound call runs in the same frame.
            StartCoroutine(WaitAndDestroy());
            Destroy(this.gameObject);
            DestroyObject(collision.gameObject);
        }

        if (collision.gameObject.tag == "Wall")
        {
            StartCoroutine(WaitAndDestroy());
            Destroy(this.gameObject);
        }
    }

    IEnumerator WaitAndDestroy()
    {
        // Played from its own object at this place, so the sound outlives the destroyed laser.
        AudioSource.PlayClipAtPoint(explosionSound.clip, transform.position);
        yield return new WaitForSeconds(3);
        Debug.Log("Sound stopped playing");
    }
}
