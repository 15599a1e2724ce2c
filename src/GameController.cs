/*
 * Keeps a single game manager alive across scene loads and stores the level reached. It copies the
 * level controller's static current level when it wakes and again at EndLevel. The level
 * controller reads this value back through GetSavedLevel.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameController : MonoBehaviour
{
    public static GameController Instance { get; private set; }
    public GameObject MenuController;
    public string currentScene;
    public static double difficulty;
    public double savedLevel;

    private void Awake()
    {
        if (Instance == null)
        {
            savedLevel = LevelController.currentLevel;
            Instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            // A duplicate arriving with a later scene destroys itself, so the first instance keeps
            // its saved level.
            Destroy(gameObject);
        }
    }

    private void Start()
    {
        
    } 

    // Update is called once per frame
    void Update()
    {

    }

    public void EndLevel()
    {
        Debug.Log("Level End... New Level!");
        savedLevel = LevelController.currentLevel;
        Debug.Log("Saved Level: " + savedLevel);
    }

    public double GetSavedLevel()
    {
        return savedLevel;
    }

    private void ResumeGame()
    {
        Time.timeScale = 1;
    }

    private void PauseGame()
    {
        Time.timeScale = 0;
    }
}
