/*
 * Starts health at 5 and draws one heart pill per point in a row at the bottom left; loseHealth
 * lowers health without redrawing.
 */
using UnityEngine;

public class HealthController : MonoBehaviour
{
    Vector2 pos = new Vector2(-5.5f, -4.25f);
    public int health;
    public GameObject heartPill;
    Quaternion dir;

    // Start is called before the first frame update
    void Start()
    {
        health = 5;
        DisplayHealth(health);
    }

    // Update is called once per frame
    void Update()
    {
        if(health <= 0) {    
            Debug.Log("Die");
        }
    }

    public void loseHealth(int damageTaken) {
        health -= damageTaken;
    }

    public void DisplayHealth(int healthPills) {
        for (int i = 1; i <= healthPills; i++) {
            dir = transform.rotation;
            Instantiate(heartPill, pos, dir);
            // Each next pill sits 0.625 units to the right: pill 1 at x -5.5, pill 2 at -4.875.
            pos = new Vector2(-5.5f + i*0.625f, -4.25f);
        }
    }

    public int GetHealthLeft(){
        return health;
    }
}
