/*
 * Moves the ship by writing its position directly from the Horizontal and Vertical axes.
 */
using UnityEngine;

public class SpaceshipController : MonoBehaviour
{

    public float speed = 5f;
    public float speedMultiplier = 1;

    void Start()
    {
    }

    void Update()
    {   
        //Movimiento del player
        if (Input.GetButton("Horizontal"))
        {
            // Step per frame is axis × speed × multiplier / 200, so full input with defaults moves
            // 0.025 units, not scaled by frame time.
            transform.position = new Vector2(transform.position.x + Input.GetAxis("Horizontal") * speed * speedMultiplier / 200, transform.position.y);
        }
        if (Input.GetButton("Vertical"))
        {
            transform.position = new Vector2(transform.position.x, transform.position.y + Input.GetAxis("Vertical") * speed * speedMultiplier / 200);
        }
    }   

}
