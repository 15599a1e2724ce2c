/*
 * Slides the object sideways via its Rigidbody2D from Horizontal Left each physics step, and
 * rotates it about z from Horizontal Right each frame.
 */
using UnityEngine;

public class SpiTurController : MonoBehaviour
{
    public float speed;

    public Rigidbody2D rb2d;
    Vector3 rotationSpeed;

    // Start is called before the first frame update
    void Start()
    {
        rb2d = gameObject.GetComponent<Rigidbody2D>();
        speed = 2;
        transform.Rotate(0, 0, 0);
        rotationSpeed = new Vector3(0.0f, 0.0f, -0.2f);
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetButton("Horizontal Right"))
        {
            transform.Rotate(Input.GetAxis("Horizontal Right")*rotationSpeed);
        }
    }

    void FixedUpdate()
    {
        float x = Input.GetAxis("Horizontal Left");
        Vector2 move = new Vector2 (x,0);

        // Velocity is replaced each step, so vertical speed is zero; full input gives 2 units per
        // second.
        rb2d.velocity = move*speed;
    }
}
