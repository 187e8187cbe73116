using UnityEngine;

public class OrbeColor : MonoBehaviour
{
    public ParticleSystem ps;
    void Start()
    {
        
        
    }

    // Update is called once per frame
    void Update()
    {

    }
}
