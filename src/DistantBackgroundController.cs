/*
 * Scrolls a distant background texture each frame by combining a steady time-based drift with a
 * parallax shift taken from the player ship's position.
 */
using UnityEngine;

public class DistantBackgroundController : MonoBehaviour
{
    public GameObject spaceshipPlayer;
    public float speedX;
    public float speedY = 1;
    public float speedMultiplier;
    public float parralax = 2;
    private Transform one;
    private Transform two;
    private Transform three;
    private Transform four;


    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // This value is reset every frame, so any Inspector value is overwritten and the vertical
        // drift runs at half of speedY.
        speedMultiplier = .5f;
        Vector2 parralaxOffset = spaceshipPlayer.transform.position / transform.localScale.x / parralax;
        Vector2 movementOffset = new Vector2((Time.time * speedX) / 10, (Time.time * speedY * speedMultiplier) / 10);
        GetComponent<MeshRenderer>().material.mainTextureOffset = parralaxOffset + movementOffset;
    }
}
