using UnityEngine;
using PathCreation.Examples;

public class RoadCreator : MonoBehaviour
{
    [Range(.05f, 1.5f)]
    public float spacing = 1;
    public float roadWidth = 3;
    public float resolution = 1;

    /// <summary>
    /// Builds the road mesh along the evenly spaced points of this object's path, and makes a track
    /// point at each of them, a child of this object, handed to randomCreator in path order.
    /// </summary>
    public void UpdateRoad()
    {
        Path path = GetComponent<PathCreator>().path;
        Vector2[] points = path.CalculateEvenlySpacedPoints(spacing, resolution);
        GetComponent<MeshFilter>().mesh = CreateRoadMesh(points, path.IsClosed);

        randomCreator rc = GetComponent<randomCreator>();
        for (int i = 0; i < points.Length; i++)
        {
            GameObject go = new GameObject("point " + i);
            go.transform.parent = transform;
            go.transform.localPosition = new Vector3(points[i].x, points[i].y, 0);
            go.transform.localRotation = Quaternion.identity;
            rc.addGo(go.transform);
        }
    }

    /// <summary>
    /// Two vertices a road width apart across each point, and two triangles between each point and
    /// the next; a closed road joins the last point to the first.
    /// </summary>
    Mesh CreateRoadMesh(Vector2[] points, bool isClosed)
    {
        int n = points.Length;
        Vector3[] verts = new Vector3[n * 2];
        int quads = isClosed ? n : n - 1;
        int[] tris = new int[quads * 6];
        for (int i = 0; i < n; i++)
        {
            Vector2 along = points[isClosed || i < n - 1 ? (i + 1) % n : i] - points[isClosed || i > 0 ? (i - 1 + n) % n : i];
            Vector2 across = new Vector2(-along.y, along.x).normalized * roadWidth * .5f;
            verts[i * 2] = points[i] + across;
            verts[i * 2 + 1] = points[i] - across;
        }
        for (int q = 0; q < quads; q++)
        {
            int a = q * 2, b = (q * 2 + 2) % verts.Length;
            tris[q * 6] = a;
            tris[q * 6 + 1] = b;
            tris[q * 6 + 2] = a + 1;
            tris[q * 6 + 3] = a + 1;
            tris[q * 6 + 4] = b;
            tris[q * 6 + 5] = b + 1;
        }
        return new Mesh { vertices = verts, triangles = tris };
    }
}
