using UnityEngine;

public class SkyAleatorio : MonoBehaviour
{
    public Material[] skyBox;
    // Start is called before the first frame update
    void Start()
    {
        // The int max is exclusive, so every index from 0 to Length-1 can be picked.
        RenderSettings.skybox = skyBox[Random.Range(0,skyBox.Length)];
    }
}
