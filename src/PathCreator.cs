using UnityEngine;

/// <summary>
/// Holds the path that randomCreator extends and RoadCreator and PathPlacer read. The path is there
/// from creation, around the origin, as a scene's saved path would be.
/// </summary>
public class PathCreator : MonoBehaviour
{
    [HideInInspector]
    public Path path = new Path(Vector2.zero);
}
