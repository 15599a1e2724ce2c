/*
 * Scrolls a background texture by setting its material offset each frame. The behaviour depends on
 * the active scene name, read once in Start, and on this object's own name. In the SpaceBaby scene
 * the main background's vertical scroll speeds up over time. Elsewhere the main background scrolls
 * steadily, while the distant background adds a parallax shift that follows the player ship's
 * position.
 */
using UnityEngine;

public class BackgroundController : MonoBehaviour
{
    public GameObject sceneManager;
    public GameObject gameManager;
    private SceneController sceneScript;
    private GameController gameScript;
    private string sceneName;
    public GameObject spaceshipPlayer;
    public float speedX;
    public float speedY = 1;
    public float speedMultiplier = 1;
    public float parralax = 2;
    private Transform one;
    private Transform two;
    private Transform three;
    private Transform four;

    private string backgroundType;
    // Start is called before the first frame update
    void Start()
    {
        if (sceneManager == null)
        {
            sceneManager = GameObject.Find("Scene Manager");
        }
        if (gameManager == null)
        {
            gameManager = GameObject.Find("Game Manager");
        }

        gameScript = gameManager.GetComponent<GameController>();
        sceneScript = sceneManager.GetComponent<SceneController>();
        sceneName = sceneScript.GetCurrentScene().name;

        backgroundType = gameObject.name;

        if (spaceshipPlayer == null)
        {
            spaceshipPlayer = GameObject.Find("Spaceship");
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (sceneName == "SpaceBaby")
        {
            if (speedMultiplier <= 10)
            {
                // The multiplier grows by one per second of game time and stops once it passes 10,
                // so it ends slightly above 10.
                speedMultiplier += Time.deltaTime;
            }

            if (backgroundType.Equals("Background"))
            {
                // The offset is computed from total elapsed time rather than accumulated, so a
                // growing multiplier rescales the whole scroll so far; for example, at t = 20 with
                // speedY 1 and multiplier 5, y = 20 * 1 * 5 / 10 = 10.
                Vector2 offset = new Vector2((Time.time * speedX) / 10, (Time.time * speedY * speedMultiplier) / 10);
                GetComponent<MeshRenderer>().material.mainTextureOffset = offset;
            }
        }
        else
        {
            if (backgroundType.Equals("Background"))
            {
                Vector2 offset = new Vector2((Time.time * speedX) / 10, (Time.time * speedY) / 10);
                GetComponent<MeshRenderer>().material.mainTextureOffset = offset;
            }
            if (backgroundType.Equals("Distant Background"))
            {
                speedMultiplier = .5f;
                // Ship position is divided by this object's x scale and by parralax; with scale 10
                // and parralax 2, a ship at x 4 shifts the texture by 0.2.
                Vector2 parralaxOffset = spaceshipPlayer.transform.position / transform.localScale.x / parralax;
                Vector2 movementOffset = new Vector2((Time.time * speedX) / 10, (Time.time * speedY * speedMultiplier) / 10);
                GetComponent<MeshRenderer>().material.mainTextureOffset = parralaxOffset + movementOffset;
            }
        }
    }
}
