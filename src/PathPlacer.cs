/*
 * Drops a sphere at each evenly spaced point of the scene's path when play starts.
 */
using UnityEngine;

public class PathPlacer : MonoBehaviour
{

    public float spacing = .1f;
    public float resolution = 1;

    void Start()
    {

        Vector2[] points = FindObjectOfType<PathCreator>().path.CalculateEvenlySpacedPoints(spacing, resolution);
        foreach (Vector2 p in points)
        {
            GameObject g = GameObject.CreatePrimitive(PrimitiveType.Sphere);
            g.transform.position = p;
            // Half the spacing: at 0.1, spheres are 0.05 wide, leaving gaps between neighbours.
            g.transform.localScale = Vector3.one * spacing * .5f;
        }
    }
}
