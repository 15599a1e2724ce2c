using UnityEngine;

/// <summary>
/// Persistent singleton holding a counter that survives scene loads.
/// </summary>
public class PersistentManager : MonoBehaviour
{
    public static PersistentManager Instance { get; private set; }
    public int Value;

    private void Awake()
    {
        // Only the first instance survives; later copies destroy themselves.
        if(Instance == null)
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
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
