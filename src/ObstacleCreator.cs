/*
 * Places 15 obstacles along the randomCreator points one second after start, each Distance points
 * after the previous one. It keeps the shared Last index and num counter that Obstacle.reset
 * continues from. speedOn and speedOff set the ia flag on every listed obstacle.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using PathCreation.Examples;

public class ObstacleCreator : MonoBehaviour
{
    public randomCreator rc;
    public GameObject obstacle;
    public int num;
    [HideInInspector]
    public List<GameObject> obstacles;
    [Range(5, 20)]
    public float Distance;

    public int Last = 10;

    public void speedOn()
    {
        for (int i = 0; i < obstacles.Count; i++)
        {
            obstacles[i].GetComponent<Obstacle>().ia = true;
        }
    }

    public void speedOff()
    {
        for (int i = 0; i < obstacles.Count; i++)
        {
            obstacles[i].GetComponent<Obstacle>().ia = false;
        }
    }

    public void reset(GameObject obj)
    {
        // If at least four obstacles run from obj to the end of the list, obj and the next three
        // are reset; otherwise obj through the last one are reset. For example, with 15 obstacles,
        // index 3 resets 3 to 6, and index 12 resets 12 to 14.
        int numTemp = obstacles.IndexOf(obj);
        for (int i = numTemp; i < obstacles.Count; i++)
        {
            if (numTemp + 4 > obstacles.Count)
            {
                if (i < obstacles.Count)
                {
                    obstacles[i].SendMessage("reset");
                }
                else
                {
                    i = 0;
                    numTemp = 2;
                }
            }
            else if (i < numTemp + 4)
                obstacles[i].SendMessage("reset");
        }
    }

    public void Update()
    {
        // Keeping Last below Count - 25 leaves room for a step of up to 20 points plus the point
        // after it.
        if (Last >= rc.points.Count - 25)
        {
            Last = 0;
        }
    }

    IEnumerator Start()
    {
        yield return new WaitForSeconds(1f);
        for (int i = 0; i < 15; i++)
        {
            // Obstacle.Awake runs during Instantiate and reads num, so the obstacle at index i
            // starts labelled i, with 0 shown as 1.
            num = i;
            int x = Last + (int)Distance;
            Last = x;
            rc.points[x].transform.LookAt(rc.points[x + 1].transform.position);
            GameObject newObstacle = Instantiate(obstacle, rc.points[x].transform.position, rc.points[x].transform.rotation);
            newObstacle.transform.parent = rc.points[x];
            newObstacle.transform.localRotation = Quaternion.identity;
            obstacles.Add(newObstacle);

            for (int j = 0; j < obstacles.Count; j++)
            {
                if (newObstacle != obstacles[j])
                {
                    if (Vector3.Distance(newObstacle.transform.position, obstacles[j].transform.position) < Distance)
                    {
                        newObstacle.GetComponent<Obstacle>().reset();
                    }
                }
            }
        }
    }
}
