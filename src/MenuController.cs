/*
 * Handles menu input and pausing. Cancel closes the options panel back to the main or pause menu;
 * outside the main menu it otherwise toggles pause. Pause lives in the static isPaused flag and is
 * applied through Time.timeScale. Each menu change moves UI selection to a chosen button so
 * keyboard and controller navigation follow the visible menu.
 */
using UnityEngine;
using EventSystem = UnityEngine.EventSystems.EventSystem;

public class MenuController : MonoBehaviour
{
    public static bool isPaused;
    public GameObject pauseFirstButton;
    public GameObject optionsFirstButton;
    public GameObject optionsClosedButton;
    public GameObject gameManager;
    public GameObject sceneManager;
    
    public GameObject levelManager;
    public GameObject mainMenu;
    public GameObject pauseMenu;
    public GameObject optionsMenu;
    private SceneController sceneScript;
    private GameController gameScript;

    // Start is called before the first frame update
    void Start()
    {
        // The managers are always looked up by name here, replacing any Inspector assignment.
        gameManager = GameObject.Find("Game Manager");
        sceneManager = GameObject.Find("Scene Manager");
        levelManager = GameObject.Find("Level Manager");

        gameScript = gameManager.GetComponent<GameController>();
        sceneScript = sceneManager.GetComponent<SceneController>();
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetButtonUp("Cancel"))
        {
            // In the main menu, Cancel only closes the options panel; with options already closed
            // it does nothing.
            if (sceneScript.GetCurrentScene().name == "MainMenu")
            {
                if (optionsMenu.activeSelf)
                {
                    mainMenu.SetActive(true);
                    optionsMenu.SetActive(false);
                }
            }
            else {
                if(optionsMenu.activeSelf)
                {
                    pauseMenu.SetActive(true);
                    optionsMenu.SetActive(false);
                }
                else
                {
                    PauseUnpause();
                }
            }
        }
    }
    
    public void StartGame()
    {
        // Resets time scale and pause in case the game was left paused before returning to the menu.
        Time.timeScale = 1;
        isPaused = false;
        sceneManager.GetComponent<SceneController>().ChangeScene("Resume");
    }

    public void OpenOptionsMenu()
    { 
        // Clearing the selection first and then selecting the options button moves keyboard and
        // controller focus onto it.
        EventSystem.current.SetSelectedGameObject(null);
        EventSystem.current.SetSelectedGameObject(optionsFirstButton);
    }
    public void CloseOptionsMenu()
    {
        EventSystem.current.SetSelectedGameObject(null);
        EventSystem.current.SetSelectedGameObject(optionsClosedButton);
    }

    public void QuitGame()
    {
        Application.Quit();
    }

    public void ResumeGame()
    {
        // The time scale is set before the toggle; from a paused state, the toggle clears isPaused
        // and sets the scale to 1 again.
        Time.timeScale = 1;
        PauseUnpause();
    }

    public void PauseUnpause()
    { 
        isPaused = !isPaused;
        pauseMenu.SetActive(isPaused);
        
        if (isPaused)
        {
            Time.timeScale = 0;
            Debug.Log("Yo pause the game please!");
        }
        else if (!isPaused)
        {
            Time.timeScale = 1;
            Debug.Log("Yo unpause the game please!");
        }
        
        EventSystem.current.SetSelectedGameObject(null);
        EventSystem.current.SetSelectedGameObject(pauseFirstButton);
    }
}
