/*
 * Drives one falling enemy. Start gives it a fixed velocity along its negative up axis, and Update
 * removes it once it falls to y -5. A bullet hit reports the kill to the level manager, spawns an
 * explosion at its position and rotation, and destroys it.
 */
using UnityEngine;

public class AsteroidController : MonoBehaviour
{
    public Sprite asteroidOneSprite;
    public Sprite asteroidTwoSprite;

    [SerializeField]public Rigidbody2D rb;
    [HideInInspector] public float asteroidSpeed;
    [HideInInspector] public float astSpeMultiplier;
    public GameObject explosion;
    Quaternion dir;
    Vector2 pos;

    private int updateCounter;


    // Start is called before the first frame update
    void Start()
    {
        asteroidSpeed = 1;
        astSpeMultiplier = 1;
        // With both factors at 1 and no rotation, the velocity is (0, -1), one unit per second
        // downward; later changes to the speed fields do not affect it.
        rb.velocity = transform.up * asteroidSpeed * astSpeMultiplier * -1;
        
    }

    // Update is called once per frame
    void Update()
    {
        if(this.transform.position.y <= -5)
        {
            Destroy(this.gameObject);
        }
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.CompareTag("Bullet"))
        {
            dir = transform.rotation;
            pos = transform.position;
            GameObject.Find("Level Manager").GetComponent<LevelController>().EnemyKilled();
            Instantiate(explosion, pos, dir);
            Destroy(this.gameObject, 0);
        }
    }

    public void CreateAsteroidOne()
    {
        GetComponent<SpriteRenderer>().sprite = asteroidOneSprite;
    }

    public void CreateAsteroidTwo()
    {

    } 

    
}
