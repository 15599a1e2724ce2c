/*
 * Drives a splitting enemy whose role is set by josephineType. The whole ship falls and slowly
 * rotates; when shot, it breaks into head and body prefabs instead of counting as a kill. The head
 * angles outward, then turns and speeds up. The body falls fast and slows. Each piece reports a
 * kill when hit.
 */
using System;
using UnityEngine;

public class JosephineController : MonoBehaviour
{
    [SerializeField] public Rigidbody2D rb;
    [HideInInspector] public float josephineSpeed;
    [HideInInspector] public float josSpeMultiplier;
    public GameObject explosion;
    public GameObject josephineHead;
    public GameObject josephineBody;
    Quaternion dir;
    Vector2 pos;
    private Quaternion iniRot;
    private int iniSide;

    public string josephineType;

    private int updateCounter;


    // Start is called before the first frame update
    void Start()
    {
        
        josephineSpeed = 1;
        josSpeMultiplier = 1;

        if (josephineType.Equals("Josephine"))
        {
            rb.velocity = transform.up * josephineSpeed * josSpeMultiplier * -1;
        }

        if (josephineType.Equals("Josephine Head"))
        {
            if(transform.position.x <= 0)
            {
                // Rotating -45 on the left makes -up point down-left, so the head first moves at
                // about (-0.71, -0.71) times its speed; the right side mirrors this.
                transform.Rotate(0, 0, -45);
                rb.velocity = transform.up * josephineSpeed * josSpeMultiplier * -1;
                iniRot = Quaternion.Euler(0, 0, 75);
                iniSide = -1;
            }

            if(transform.position.x > 0)
            {
                transform.Rotate(0, 0, 45);
                rb.velocity = transform.up * josephineSpeed * josSpeMultiplier * -1;
                iniRot = Quaternion.Euler(0, 0, -75);
                iniSide = 1;
            }
        }

        if (josephineType.Equals("Josephine Body"))
        {
            josSpeMultiplier = 7;
            rb.velocity = transform.up * josephineSpeed * josSpeMultiplier * -1;

            // When the object is rotated only about z, forward is (0, 0, 1). So x becomes 0, and
            // the z part is dropped when assigned to the 2D velocity. An unrotated body ends at
            // (0, -7).
            Vector3 tempVelocity = rb.velocity;
            tempVelocity.x = tempVelocity.magnitude * transform.forward.normalized.x;
            tempVelocity.z = tempVelocity.magnitude * transform.forward.normalized.z;

            rb.velocity = tempVelocity;
        }
    }
    

    // Update is called once per frame
    void Update()
    {
        if (transform.position.y <= -5)
        {
            Destroy(this.gameObject);
        }

        if (josephineType.Equals("Josephine"))
        {
            if(transform.position.x <= 0)
            {
                // Only the transform turns here; the velocity set in Start is not recomputed.
                transform.Rotate(new Vector3(0, 0, -.01f));
            }

            if(transform.position.x > 0)
            {
                transform.Rotate(new Vector3(0, 0, .01f));
            }
        }

        if (josephineType.Equals("Josephine Head"))
        {
            if(transform.position.x <= 0)
            {
                // A head that started on the right and crossed to the left targets 30 degrees
                // instead of 75. It turns 0.5 degrees per frame while its rotation differs from
                // the target or while it is above y 0.
                if(iniSide == 1)
                {
                    iniRot = Quaternion.Euler(0, 0, 30);
                }
                if(transform.rotation != iniRot || transform.position.y > 0)
                {
                    transform.Rotate(new Vector3(0, 0, .5f));
                }
            }

            if(transform.position.x > 0)
            {
                if(iniSide == -1)
                {
                    iniRot = Quaternion.Euler(0, 0, -30);
                }
                if(transform.rotation != iniRot || transform.position.y > 0)
                {
                    transform.Rotate(new Vector3(0, 0, -.5f));
                }
            }
            // Speed rises by 0.01 per frame, and velocity is rebuilt from the current up axis so
            // the turning steers the head; after 100 frames it moves at twice its starting speed.
            josSpeMultiplier += .01f;
            rb.velocity = transform.up * josephineSpeed * josSpeMultiplier * -1;
        }

        if (josephineType.Equals("Josephine Body"))
        {
            // Each frame adds 0.05 upward while speed is at least 0.5, so from -7 the body slows
            // to about -0.45 after 131 frames and then drifts.
            if(rb.velocity.magnitude >= 0.5f)
            {
                Vector2 force = new Vector2(0, 0.05f);
                rb.velocity = rb.velocity + force;
            }
        }
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.CompareTag("Bullet"))
        {
            dir = transform.rotation;
            pos = transform.position;
            LevelController levelScript = GameObject.Find("Level Manager").GetComponent<LevelController>();

            // The whole ship reports no kill; its head and body each call EnemyKilled, so one ship
            // counts twice.
            if (josephineType.Equals("Josephine"))
            {
                Instantiate(explosion, pos, dir);
                Instantiate(josephineHead, pos, dir);
                Instantiate(josephineBody, pos, dir);
                Destroy(this.gameObject, 0);
            }

            if (josephineType.Equals("Josephine Head"))
            {
                Instantiate(explosion, pos, dir);
                levelScript.EnemyKilled();
                Destroy(this.gameObject, 0);
            }

            if (josephineType.Equals("Josephine Body"))
            {
                Instantiate(explosion, pos, dir);
                levelScript.EnemyKilled();
                Destroy(this.gameObject, 0);
            }
        }
    }
}
