/*
 * Launches a bullet along its local up axis and destroys it past the top or side bounds; on
 * touching an Enemy or Space Baby Hand tagged object it spawns an explosion with its own pose and
 * removes itself.
 */
using UnityEngine;

public class BulletController : MonoBehaviour
{
    public Rigidbody2D rb;
    public float bulletSpeed;
    public GameObject explosionBullet;
    Quaternion dir;
    Vector2 pos;

    // Start is called before the first frame update
    void Start()
    {
        // Overwrites any Inspector value, so every bullet moves at 10 units per second.
        bulletSpeed = 10;
        rb.velocity = transform.up * bulletSpeed;
    }

    // Update is called once per frame
    void Update()
    {
        if (transform.position.y >= 5 || transform.position.x >= 6.25 || transform.position.x <= -6.25)
        {
            Destroy(gameObject);
        }
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.CompareTag("Enemy"))
        {
            dir = transform.rotation;
            pos =  transform.position;
            Instantiate(explosionBullet, pos, dir);
            Destroy(gameObject, 0);
        }

        if(other.gameObject.CompareTag("Space Baby Hand")) {
            dir = transform.rotation;
            pos =  transform.position;
            Instantiate(explosionBullet, pos, dir);
            Destroy(gameObject, 0);
        }
    }
}
