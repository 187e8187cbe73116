using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A 2D curve made of cubic Bezier segments. The points run anchor, control, control, anchor, ...;
/// a closed path holds two more controls that lead from the last anchor back to the first.
/// </summary>
public class Path
{
    List<Vector2> points;
    bool isClosed;

    /// <summary>
    /// A new path holds one segment, from one unit left of centre to one unit right of it.
    /// </summary>
    public Path(Vector2 centre)
    {
        points = new List<Vector2>
        {
            centre + Vector2.left,
            centre + (Vector2.left + Vector2.up) * .5f,
            centre + (Vector2.right + Vector2.down) * .5f,
            centre + Vector2.right
        };
    }

    public int NumSegments
    {
        get { return points.Count / 3; }
    }

    /// <summary>
    /// Closing adds the segment from the last anchor back to the first; opening drops it.
    /// </summary>
    public bool IsClosed
    {
        get { return isClosed; }
        set
        {
            if (isClosed == value)
            {
                return;
            }
            isClosed = value;
            if (isClosed)
            {
                points.Add(points[points.Count - 1] * 2 - points[points.Count - 2]);
                points.Add(points[0] * 2 - points[1]);
            }
            else
            {
                points.RemoveRange(points.Count - 2, 2);
            }
        }
    }

    /// <summary>
    /// Adds a segment from the last anchor to anchorPos. Its first control mirrors the last control
    /// through the last anchor, so the curve stays smooth there.
    /// </summary>
    public void AddSegment(Vector2 anchorPos)
    {
        points.Add(points[points.Count - 1] * 2 - points[points.Count - 2]);
        points.Add((points[points.Count - 1] + anchorPos) * .5f);
        points.Add(anchorPos);
    }

    public Vector2[] GetPointsInSegment(int i)
    {
        return new Vector2[] { points[i * 3], points[i * 3 + 1], points[i * 3 + 2], points[(i * 3 + 3) % points.Count] };
    }

    /// <summary>
    /// Points spacing apart along the whole curve, from the first anchor on. Each segment is
    /// sampled in steps of about a tenth of a unit over resolution, so a higher resolution follows
    /// the curve more closely.
    /// </summary>
    public Vector2[] CalculateEvenlySpacedPoints(float spacing, float resolution = 1)
    {
        List<Vector2> evenlySpaced = new List<Vector2> { points[0] };
        Vector2 last = points[0];
        float walked = 0;
        for (int s = 0; s < NumSegments; s++)
        {
            Vector2[] p = GetPointsInSegment(s);
            // The control net is never shorter than the curve, so it bounds the steps needed.
            float net = Vector2.Distance(p[0], p[1]) + Vector2.Distance(p[1], p[2]) + Vector2.Distance(p[2], p[3]);
            int steps = Mathf.CeilToInt(net * resolution * 10);
            for (int i = 1; i <= steps; i++)
            {
                Vector2 next = Bezier.EvaluateCubic(p[0], p[1], p[2], p[3], i / (float)steps);
                float step = Vector2.Distance(last, next);
                while (walked + step >= spacing)
                {
                    last = Vector2.Lerp(last, next, (spacing - walked) / step);
                    evenlySpaced.Add(last);
                    step = Vector2.Distance(last, next);
                    walked = 0;
                }
                walked += step;
                last = next;
            }
        }
        return evenlySpaced.ToArray();
    }
}
