/*
 * Keeps a single scene manager alive across scene loads and maps requests to loads: Resume loads
 * Defense and Boss loads SpaceBaby. Any other request loads nothing. GetCurrentScene returns the
 * active scene so other controllers can branch on its name.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class SceneController : MonoBehaviour
{
    public static SceneController Instance { get; private set; }
    public Text ValueText;
    public int ValueInt;

    private string scene1 = "scene1";
    private string scene2 = "scene2";


    private void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            Destroy(gameObject);
        }
    }

    // Start is called before the first frame update
    void Start()
    {
        ValueInt = 2;
        
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void GoToMainMenu()
    {
        SceneManager.LoadScene("MainMenu");
        // LoadScene completes on a later frame, so this increment still runs in the current scene.
        PersistentManager.Instance.Value++;
    }



    public void ChangeScene(string request)
    {
        if (request.Equals("Resume"))
        {
            SceneManager.LoadScene("Defense");
        }
        if (request.Equals("Boss"))
        {
            SceneManager.LoadScene("SpaceBaby");
        }
    }

    public Scene GetCurrentScene()
    {
        return SceneManager.GetActiveScene();
    }    
}
