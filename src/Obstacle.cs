/*
 * Runs one obstacle on the track: it shows a random mix of its parts, carries a number label taken
 * from ObstacleCreator.num and sits parented to a track point. When the player has come within 1
 * unit and then moves more than 2 units away, the label number is sent as points, and best score,
 * xp and level are updated in PlayerPrefs. reset then moves the obstacle Distance points past
 * ObstacleCreator.Last with the next number, and moves it again if it lands within 2 units of a
 * Mask-tagged object.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class Obstacle : MonoBehaviour
{
    public GameObject PJ;
    public GameObject[] obs;
    public ObstacleCreator OC;
    public Text[] textos;
    public GameObject[] masks;
    public Animator animLvlUp;
    int numero;
    public bool tutorial;
    public bool ia;
    bool notPassed = true;

    private IEnumerator Start()
    {
        // The delay lets other objects be placed first. Outside the tutorial, the Mask list is
        // gathered once here and reused by reset.
        yield return new WaitForSeconds(2.5f);
        if (!tutorial)
        {
            masks = GameObject.FindGameObjectsWithTag("Mask");
            for (int i = 0; i < masks.Length; i++)
            {
                if (Vector3.Distance(transform.position, masks[i].transform.position) < 2f)
                {
                    reset();
                }
            }
        }
    }

    private void Awake()
    {
        PJ = GameObject.Find("PJ");
        OC = GameObject.Find("MapManager").GetComponent<ObstacleCreator>();

        // Both of the first two parts are turned on, then one picked at random is turned off, so
        // exactly one of them shows.
        obs[0].SetActive(true);
        obs[1].SetActive(true);
        obs[Random.Range(0, 2)].SetActive(false);

        for (int i = 0; i < textos.Length; i++)
        {
            if (PlayerPrefs.GetInt("sound") == 1)
            textos[i].color = Color.black;

            // A counter of 0 is shown as 1, and numero only takes the counter when it is nonzero.
            if (OC.num == 0)
            {
                textos[i].text = "1";
            }
            else
            {
                textos[i].text = string.Empty + OC.num;
                numero = OC.num;
            }
        }
    }

    bool randomBool()
    {
        return Random.Range(0, 100) >= 50;
    }

    private void randomActive()
    {
        if (!tutorial)
        {
            for (int i = 0; i < obs.Length; i++)
            {
                obs[i].SetActive(randomBool());
            }
            // One random part is forced off. If the first three are then all off, one random part
            // is turned back on.
            obs[Random.Range(0, obs.Length)].SetActive(false);

            if(!obs[0].activeSelf && !obs[1].activeSelf && !obs[2].activeSelf)
            {
                obs[Random.Range(0, obs.Length)].SetActive(true);
            }
        }
    }

    public void reset()
    {
        notPassed = true;

        OC.num++;
        transform.SetParent(null);
        randomActive();
        // Distance is truncated to an int. For example, Last 40 with Distance 12.7 gives point 52.
        int x = OC.Last + (int)OC.Distance;        

        for (int i = 0; i < textos.Length; i++)
        {
            textos[i].text = string.Empty + OC.num;
        }

        OC.rc.points[x].transform.LookAt(OC.rc.points[x + 1].transform.position);
        transform.SetParent(OC.rc.points[x]);
        transform.localPosition = Vector3.zero;
        transform.localRotation = Quaternion.identity;
        OC.Last = x;

        // reset calls itself for each mask closer than 2 units, moving the obstacle on again.
        for (int i = 0; i < masks.Length; i++)
        {
            if (Vector3.Distance(transform.position, masks[i].transform.position) < 2f)
            {
                reset();
            }
        }
    }

    private void Update()
    {
        if(ia)
        {
            if(obs[0].activeSelf)
            {
                obs[0].SetActive(false);
            }
        }

        // Within 1 unit, the pass is counted once into PuntuacionTotal. Clearing notPassed blocks repeats
        // until the obstacle moves on.
        if (Vector3.Distance(transform.position, PJ.transform.position) < 1f)
        {
            if (notPassed)
            {
                notPassed = false;

                PlayerPrefs.SetInt("PuntuacionTotal", PlayerPrefs.GetInt("PuntuacionTotal") + 1);
            }
        }
        if (Vector3.Distance(transform.position, PJ.transform.position) > 2f)
        {
            if (!notPassed)
            {
                GameObject.Find("PJ").SendMessage("AddPoint", int.Parse(textos[0].text),SendMessageOptions.DontRequireReceiver);

                // SendMessage delivers AddPoint before returning, so the points read here already
                // include this obstacle.
                if (GameObject.Find("PJ").GetComponent<PJ>().points > PlayerPrefs.GetInt("MejorPuntuacion"))
                {
                    PlayerPrefs.SetInt("MejorPuntuacion", GameObject.Find("PJ").GetComponent<PJ>().points);
                }

                PlayerPrefs.SetInt("xp", PlayerPrefs.GetInt("xp") + 1);

                // The xp needed is (lvl + 1) * 100. For example, at lvl 2, reaching 300 xp sets xp
                // to 0, raises lvl to 3 and adds 20 * 3 = 60 to Points.
                if (PlayerPrefs.GetInt("xp") >= (PlayerPrefs.GetInt("lvl") + 1) * 100)
                {
                    animLvlUp = GameObject.Find("AnimLvlUp").GetComponent<Animator>();
                    animLvlUp.enabled = true;
                    animLvlUp.SetTrigger("lvlup");
                    PlayerPrefs.SetInt("xp", 0);
                    PlayerPrefs.SetInt("lvl", PlayerPrefs.GetInt("lvl") + 1);
                    PlayerPrefs.SetInt("Points", PlayerPrefs.GetInt("Points") + (20 * PlayerPrefs.GetInt("lvl")));
                }

                notPassed = false;
                reset();
            }
        }
    }
}
