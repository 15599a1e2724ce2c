/*
 * Controls a boss part whose role comes from its object name; only Space Baby Right Hand has
 * behaviour. The hand starts above the screen with 5 health and a 5 second cooldown. Each time the
 * cooldown ends while it is standing still, it starts moving down and waits again. A bullet hit
 * pushes it up half a unit and costs one health. Touching a Wall sends it upward and destroys it
 * after 2 seconds.
 */
using System;
using UnityEngine;

public class SpaceBabyController : MonoBehaviour
{
    public int health;
    public Rigidbody2D rb;
    private string component;
    public float cooldown;

    // Start is called before the first frame update
    void Start()
    {
        component = gameObject.name;
        if (component.Equals("Space Baby Right Hand"))
        {
            transform.position = new Vector2(-3f, 10);
            health = 5;
            cooldown = 5;
        }
    }

    // Update is called once per frame
    void Update()
    { 
        bool death = false;
        if (health <= 0)
        {
            death = true;
        }

        // While the cooldown runs the frame ends early, so the death check below waits until the
        // cooldown is over.
        if (cooldown > 0)
        {
            cooldown -= Time.deltaTime;
            return;
        }

        if (cooldown <= 0 && component.Equals("Space Baby Right Hand")) {
            if(rb.velocity.magnitude == 0)
            {
                int move = UnityEngine.Random.Range(0, 2);
                Debug.Log(move);
                RightHand(move);
                cooldown = 5;
            }
            if (death)
            {
                rb.velocity = transform.up * 5;
                Destroy(gameObject, 2);
            }
        }
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.CompareTag("Wall"))
        {
            LevelController levelScript = GameObject.Find("Level Manager").GetComponent<LevelController>();
            rb.velocity = transform.up * 5;
            Destroy(gameObject, 2);
        }

        if (other.gameObject.CompareTag("Bullet"))
        {
            Vector3 v = new Vector2(0f,-0.5f);
            transform.position = transform.position - v;
            health--;
        }
    }

    void RightHand(int move)
    {
        Debug.Log("Move Right Hand");
        float speedX;
        float speedMultiplier;
        if (move >= 0) {
            speedX = 1;
            speedMultiplier = 1;
            rb.velocity = transform.up * speedX * speedMultiplier * -1;
        }
    }
}
