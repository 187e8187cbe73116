/*
 * Shows one random variant of a gem. Once the player comes within 1 unit, it waits half a second
 * and moves the gem 5 to 49 track points past GemaCreator.Last, parenting it to that point. It
 * then stores that index as Last, so the gems keep leapfrogging each other along the track.
 */
using System.Collections;
using UnityEngine;

public class Gema : MonoBehaviour
{
    public GameObject[] gemas;
    public GameObject PJ;
    public GemaCreator GC;
    private bool notReached = true;

    private void Awake()
    {
        GC = GameObject.Find("MapManager").GetComponent<GemaCreator>();
        PJ = GameObject.Find("PJ");
        randomActive();
    }

    private void randomActive()
    {
        for (int i = 0; i < gemas.Length; i++)
        {
            gemas[i].SetActive(false);
        }
        gemas[Random.Range(0, gemas.Length)].SetActive(true);
    }

    public IEnumerator reset()
    {
        yield return new WaitForSeconds(0.5f);
        notReached = true;
        randomActive();
        transform.SetParent(null);
        // Random.Range with ints excludes 50. For example, Last 100 gives a point from 105 to 149,
        // and the point after it sets the facing.
        int x = GC.Last + Random.Range(5, 50);
        GC.rc.points[x].transform.LookAt(GC.rc.points[x + 1].transform.position);
        transform.SetParent(GC.rc.points[x]);
        transform.localPosition = Vector3.zero;
        transform.localRotation = Quaternion.identity;
        GC.Last = x;
        StopCoroutine(reset());
    }

    private void Update()
    {
        if (Vector3.Distance(transform.position, PJ.transform.position) < 1f)
        {
            if (notReached)
            {
                notReached = false;
                StartCoroutine(reset());
            }
        }
    }
}
