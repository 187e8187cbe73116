using UnityEngine;

public class ParticleActive : MonoBehaviour
{
    public GameObject ps;
    // Start is called before the first frame update
    void Start()
    {
        // Start runs only once this component is enabled. MakManager enables it on every third
        // mask.
        ps.SetActive(true);
    }
}
