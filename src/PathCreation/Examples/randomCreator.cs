/*
 * Builds a random closed loop on the PathCreator path in Awake if the path is open, then closes it
 * and has the RoadCreator rebuild the road. In tutorial mode no anchors are added, but the path is
 * still closed. points holds the transforms appended by addGo, in call order.
 */
using System.Collections.Generic;
using UnityEngine;
namespace PathCreation.Examples
{
    public class randomCreator : MonoBehaviour
    {
        public PathCreator creator;
        public int longitud = 15;
        public RoadCreator rc;
        public List<Transform> points;
        public bool tutorial;

        Path Path {
            get { return creator.path; }
        }
        private void Awake()
        {
            if (!Path.IsClosed)
            {
                float offset = 0;
                // Anchors are placed every 30 units in x. With longitud 15, i runs from 0 to 14,
                // giving 8 anchors up to x = 210, which becomes offset.
                for (int i = 0; i < longitud; i += 2)
                {
                    if (!tutorial)
                    {
                        Path.AddSegment(new Vector2(i * 15, Random.Range(0f, 20f)));
                    }
                    offset = i * 15;
                }
                if (!tutorial)
                {
                    // These two anchors turn the path downward before the return run, which sits
                    // at heights from -70 to -90.
                    Path.AddSegment(new Vector2(offset + 10, -20));
                    Path.AddSegment(new Vector2(offset + 0, -40));
                }                

                for (int i = 0; i < longitud; i += 2)
                {
                    if (!tutorial)
                    {
                        Path.AddSegment(new Vector2(offset - i * 15, Random.Range(-70f, -90f)));
                    }
                }
                creator.path.IsClosed = true;
                rc.UpdateRoad();
            }
        }

        public void addGo(Transform go)
        {
            points.Add(go);
        }
    }
}
