/*
 * Applies the saved sound flag each frame, where 0 means on and 1 means off. UI instances show
 * icons[sound]. Others set their AudioSource volume to 1 or 0. changeOption toggles the flag.
 */
using UnityEngine;
using UnityEngine.UI;

public class Sound : MonoBehaviour
{
    public Sprite[] icons;
    public bool ui;
    void Update()
    {
        if (ui)
        {
            // icons needs at least two entries, one for each sound value.
            GetComponent<Image>().sprite = icons[PlayerPrefs.GetInt("sound")];
        }
        else if (PlayerPrefs.GetInt("sound") == 0)
        {
            GetComponent<AudioSource>().volume = 1;
        }
        else { GetComponent<AudioSource>().volume = 0; }
    }

    public void changeOption()
    {
        if (PlayerPrefs.GetInt("sound") == 0) { PlayerPrefs.SetInt("sound", 1); }
        else { PlayerPrefs.SetInt("sound", 0); }
        
    }
}
