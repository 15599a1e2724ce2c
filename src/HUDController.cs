using UnityEngine;

public class HUDController : MonoBehaviour
{
    public GameObject uIManager;

    public int enemiesLeft;

    HealthController healthBarScript;

    // Start is called before the first frame update
    void Start()
    {
        // Needs an object named exactly "UI Manager" carrying a HealthController, or Start throws.
        uIManager = GameObject.Find("UI Manager");
        healthBarScript = uIManager.GetComponent<HealthController>();

        DisplayHUD(true);
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void DisplayHUD(bool health)
    {
        // Passing false never disables the health bar; it only leaves it as it was.
        if (health) {
            healthBarScript.enabled = true;
        }
    }
}
