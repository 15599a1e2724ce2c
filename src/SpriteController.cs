/*
 * Picks a turret sprite from the player's z rotation. Near multiples of 90 degrees it shows the
 * straight sprite at the player's rotation. Near the 45-degree diagonals it shows the angled
 * sprite, rotated a further 45 degrees.
 */
using UnityEngine;

public class SpriteController : MonoBehaviour
{
    public GameObject player;
    public float playerRotation;
    public Sprite turStraight;
    public Sprite turAngle;

    // Start is called before the first frame update
    void Start()
    {
        if(player == null){
            player = GameObject.Find("Spider Turret");
        }
    }

    // Update is called once per frame
    void Update()
    {
        playerRotation = player.transform.rotation.eulerAngles.z;

        if(playerRotation < 30 || playerRotation > 330 || (playerRotation > 150 && playerRotation < 210) || (playerRotation > 60 && playerRotation < 120) || (playerRotation > 240 && playerRotation < 300))
        {
            GetComponent<SpriteRenderer>().sprite = turStraight;
            transform.rotation = player.transform.rotation;
        }
        // These ranges are closed while the ones above are open, so edges such as 30 and 60 use
        // the angled sprite; at 40 degrees the result is 40 + 45 = 85.
        if((playerRotation >= 30 && playerRotation <= 60) || (playerRotation >= 120 && playerRotation <= 150) || (playerRotation >= 210 && playerRotation <= 240) || (playerRotation >= 300 && playerRotation <= 330))
        {
            Quaternion rot = Quaternion.Euler(new Vector3(0, 0, 45));
            GetComponent<SpriteRenderer>().sprite = turAngle;
            transform.rotation = player.transform.rotation * rot;
        }
    }
}
