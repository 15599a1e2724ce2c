/*
 * Keeps the camera at a fixed offset from the turret player in the Attack scene. Start records the
 * camera's starting position as that offset and finds the manager objects by name when they are
 * not assigned. The scene name is read again every frame, so the follow switches on and off with
 * the active scene.
 */
using UnityEngine;

public class CameraController : MonoBehaviour
{
    public GameObject sceneManager;
    public GameObject gameManager;
    private SceneController sceneScript;
    private GameController gameScript;
    private string sceneName;
    public GameObject background;
    public GameObject distantBackground;
    public GameObject turretPlayer;
    public GameObject spaceshipPlayer;
    public Camera Spaceship;
    public Camera Turret;

    public bool CamSwitch;

    private Vector3 offset;
    // Start is called before the first frame update
    void Start()
    {
        if(sceneManager == null)
        {
            sceneManager = GameObject.Find("Scene Manager");
        }
        if (gameManager == null)
        {
            gameManager = GameObject.Find("Game Manager");
        }
        if(background == null)
        {
            background = GameObject.Find("Background");
        }

        gameScript = gameManager.GetComponent<GameController>();
        sceneScript = sceneManager.GetComponent<SceneController>();
        offset = transform.position;
    }

    // Update is called once per frame
    void Update()
    {
        sceneName = sceneScript.GetCurrentScene().name;
        if (sceneName == "Attack")
        {
            // Because the offset is the camera's starting world position, the camera keeps the
            // same relation to the turret that it first had to the origin.
            transform.position = turretPlayer.transform.position + offset;
        }
    }
}
