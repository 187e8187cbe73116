using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using PathCreation.Examples;

public class GemaCreator : MonoBehaviour
{
    public randomCreator rc;
    public int bonus = 1;
    public float timer = 10f;
    int bonusF;
    public GameObject Gema;
    public GameObject texto;
    public int numSpawns = 6;

    public int Last = 10;

    public void bonuss()
    {
        // Each pickup restarts a 5 second combo window. The first window is 10 seconds.
        timer = 5f;
        bonusF++;
        // The multiplier rises only from the second pickup inside a window and stops at 5, so
        // pickups 1, 2, 3 give x1, x2, x3.
        if (bonusF > 1 && bonus < 5)
        {
            bonus++;
        }
        texto.transform.GetChild(0).GetComponent<Text>().text = "x" + bonus;

        if (bonus > 1)
        {
            texto.SetActive(true);
        }
    }

    public void Update()
    {
        timer -= Time.deltaTime;
        if (timer <= 0f)
        {
            bonus = 1;
            bonusF = 0;
            texto.SetActive(false);
        }
        // Once Last nears the end of the point list, placement wraps back to the track start, so
        // a step of up to 49 points and the point after it stay on the track.
        if (Last > rc.points.Count - 51)
        {
            Last = 0;
        }
    }

    IEnumerator Start()
    {
        // Placement indexes rc.points, so it runs after a one second delay instead of in the first
        // frame.
        yield return new WaitForSeconds(1f);
        for (int i = 0; i < numSpawns; i++)
        {
            int x = Last + Random.Range(5, 50);
            Last = x;
            rc.points[x].transform.LookAt(rc.points[x + 1].transform.position);
            GameObject newGema = Instantiate(Gema, rc.points[x].transform.position, rc.points[x].transform.rotation);
            newGema.transform.parent = rc.points[x];
            newGema.transform.localRotation = Quaternion.identity;
        }
        StopAllCoroutines();
    }
}
