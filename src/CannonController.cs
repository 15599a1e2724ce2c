/*
 * Fires a bullet when Fire1 is pressed, at most once per second; Update stores the fire point's
 * pose in fields that ShootBullet then reads.
 */
using UnityEngine;

public class CannonController : MonoBehaviour
{
    public GameObject player;
    public GameObject bullet;
    public Transform firePoint;

    public float cooldown;
    Quaternion dir;
    Vector2 pos;
    
    // Start is called before the first frame update
    void Start()
    {
        cooldown = 0;
    }

    // Update is called once per frame
    void Update()
    {
        if (cooldown > 0) {
            cooldown -= Time.deltaTime;
        }
        if (Input.GetButtonDown("Fire1") && cooldown <= 0) {
            // The timer then drops by frame time until it reaches zero.
            cooldown = 1;
            dir = firePoint.transform.rotation;
            pos = firePoint.transform.position;
            ShootBullet();
        }
    }

    public void ShootBullet() {
        Instantiate(bullet, pos, dir);
    }


}
