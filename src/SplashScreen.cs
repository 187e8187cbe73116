using UnityEngine;
using UnityEngine.SceneManagement;

public class SplashScreen : MonoBehaviour
{
    public bool cambio;
    // Update is called once per frame
    void Update()
    {
        // Loads Menu on the first frame cambio is true.
        if (cambio)
        {
            SceneManager.LoadScene("Menu");
        }
    }
}
