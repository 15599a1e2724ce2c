/*
 * Fires a bullet from the fire point's position and rotation on every frame that Fire1 is held
 * while the cooldown is at or below zero. The cooldown counts down with frame time, but nothing
 * here raises it above zero.
 */
using UnityEngine;

public class NoCooldownCannonController : MonoBehaviour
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
        cooldown = 0f;
    }

    // Update is called once per frame
    void Update()
    {
        if (cooldown > 0)
        {
            cooldown -= Time.deltaTime;
        }

        if (Input.GetButton("Fire1") && cooldown <= 0)
        {
            dir = firePoint.transform.rotation;
            pos = firePoint.transform.position;
            ShootBullet();
        }
    }

    public void ShootBullet()
    {
        Instantiate(bullet, pos, dir);
    }
}
