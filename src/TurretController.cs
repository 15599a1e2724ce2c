using UnityEngine;

public class TurretController : MonoBehaviour
{
    Vector3 rotationSpeed;

    // Start is called before the first frame update
    void Start()
    {
        transform.Rotate(0, 0, 0);
        rotationSpeed = new Vector3(0.0f, 0.0f, -1.5f);
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetButton("Horizontal"))
        {
            // Same input axis as ship movement, so steering the ship also turns the turret, 1.5
            // degrees per frame.
            transform.Rotate(Input.GetAxis("Horizontal")*rotationSpeed);
        }
    }

    void FixedUpdate() {
        
    }
}
