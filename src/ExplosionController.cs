using UnityEngine;

public class ExplosionController : MonoBehaviour
{
    public float destroySpeed = .5f;
    // Start is called before the first frame update
    void Start()
    {
        // Removes the effect after destroySpeed seconds.
        Destroy(gameObject, destroySpeed);
    }

}
