/*
 * Moves the object forward every physics step and steers it toward the randomCreator points in
 * turn, taking the next point once within 2 units and going back to index 0 on reaching the last
 * one.
 */
using UnityEngine;
using PathCreation.Examples;

public class CameraView : MonoBehaviour
{
    public Transform point;
    public randomCreator rc;
    public int i;
    public float RotateVelocity;
    public float v = 0.1f;

    void Start()
    {
        point = rc.points[i];
    }

    void FixedUpdate()
    {
        // Speed grows by 0.001 per second of physics time, since Time.deltaTime reads the fixed
        // step inside FixedUpdate.
        v += Time.deltaTime * 0.001f;
        if (i >= rc.points.Count - 1)
        {
            i = 0;
        }
        transform.Translate(Vector3.forward * v);

        if (Vector3.Distance(transform.position, point.transform.position) < 2f && i < rc.points.Count - 1)
        {
            if (i == rc.points.Count)
            {
                i = 0;
            }
            else
            {
                i++;
            }
            point = rc.points[i];
        }
        if (point)
        {
            Quaternion lookToWPosition = Quaternion.LookRotation(rc.points[i].transform.position - transform.position);

            transform.rotation = Quaternion.Slerp(transform.rotation, lookToWPosition, RotateVelocity * Time.deltaTime);
        }
    }
}
