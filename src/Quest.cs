/*
 * Keeps daily quests in PlayerPrefs keys Reto0, Reto1…, where a value above 0 means active. In a
 * game scene, it counts plays in RateP and bumps an active Reto0. In the menu, it shows the active
 * quests and, on a new day, activates one random inactive quest.
 */
using UnityEngine;

 public class Quest : MonoBehaviour
{
    public GameObject[] quests;
    public bool isgame;
    void Start()
    {

       if(isgame){
            PlayerPrefs.SetInt("RateP", PlayerPrefs.GetInt("RateP")+1);
            // An active Reto0 keeps counting up from 1; nothing here completes it.
            if(PlayerPrefs.GetInt("Reto0")>0){
                 PlayerPrefs.SetInt("Reto0",PlayerPrefs.GetInt("Reto0")+1);
            }
       }else{
            for (int i = 0; i < quests.Length; i++)
            {
                if (PlayerPrefs.GetInt("Reto" + i) > 0)
                {
                    quests[i].SetActive(true);

                }
            }

            // Only the day of the year is compared, so a launch on the same day number a year
            // later grants no quest.
            if (System.DateTime.Today.DayOfYear != PlayerPrefs.GetInt("DiaAnterior"))
            {
                PlayerPrefs.SetInt("DiaAnterior", System.DateTime.Today.DayOfYear);

                bool libre = false;
                for (int i = 0; i < quests.Length; i++)
                {
                    if (!quests[i].activeSelf) libre = true;
                }

                if (libre)
                {
                    int ran = Random.Range(0, quests.Length);

                    // Reached only when some quest is inactive, so the random retries eventually
                    // land on one.
                    while (quests[ran].activeSelf)
                    {
                        ran = Random.Range(0, quests.Length);
                    }
                    quests[ran].SetActive(true);
                    PlayerPrefs.SetInt("Reto" + ran, 1);
                }
            }
       }


     
    }

    // Update is called once per frame
    void Update()
    {

    }
}
