/*
 * Maps the system language to an index in Awake, before the Start methods that read id. Spanish
 * through Portuguese map to 0–4, and any other language falls back to 1 (English).
 */
using UnityEngine;

public class IdiomaManager : MonoBehaviour
{
   public int id; //español = 0, english = 1, french = 2, german = 3, portuguese = 4

    void Awake()
    {
        if (Application.systemLanguage == SystemLanguage.Spanish)
        {
            id = 0;
        }
        else if (Application.systemLanguage == SystemLanguage.English)
        {
            id = 1;
        }
        else if (Application.systemLanguage == SystemLanguage.French)
        {
            id = 2;
        }
        else if (Application.systemLanguage == SystemLanguage.German)
        {
            id = 3;
        }
        else if (Application.systemLanguage == SystemLanguage.Portuguese)
        {
            id = 4;
        }
        else
        {
            id = 1;
        }
    }
}
