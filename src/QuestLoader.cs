/*
 * Each frame, parses this object's Text as an integer and sets quests to 999 once their targets
 * are met. Non-numeric text makes int.Parse throw.
 */
using UnityEngine;
using UnityEngine.UI;

public class QuestLoader : MonoBehaviour
{
    public bool puntuacion;
   
    // Update is called once per frame
    void Update()
    {
        // In score mode, 50 completes an active Reto1 and 100 an active Reto2. Otherwise, the
        // shown value plus saved Points reaching 100 completes Reto3, e.g. 30 shown with 70 saved.
        if (puntuacion)
        {
            if (PlayerPrefs.GetInt("Reto1") > 0)
            {
                if (int.Parse(GetComponent<Text>().text) >= 50)
                {
                    PlayerPrefs.SetInt("Reto1", 999);

                }

            }
            if (PlayerPrefs.GetInt("Reto2") > 0)
            {
                if (int.Parse(GetComponent<Text>().text) >= 100)
                {
                    PlayerPrefs.SetInt("Reto2", 999);

                }

            }
        }
        else
        {
            if (PlayerPrefs.GetInt("Reto3") > 0)
            {
                if (int.Parse(GetComponent<Text>().text) + PlayerPrefs.GetInt("Points") >= 100)
                {
                    PlayerPrefs.SetInt("Reto3", 999);
                }
            }


        }

        
    }
}
