using UnityEngine;

/// <summary>
/// Helper class for evaluating points along a bezier curve.
/// </summary>
public static class Bezier {
	/// <summary>
	/// Standard lerp construction: blend each edge, then blend the two results. At t=0 this gives a
	/// and at t=1 it gives c.
	/// </summary>
	public static Vector2 EvaluateQuadratic(Vector2 a, Vector2 b, Vector2 c, float t){
		Vector2 p0 = Vector2.Lerp(a, b, t);
		Vector2 p1 = Vector2.Lerp(b, c, t);
		return Vector2.Lerp(p0, p1, t);
	}

	/// <summary>
	/// A cubic point is the same t blend of the quadratic points over (a,b,c) and (b,c,d).
	/// </summary>
	public static Vector2 EvaluateCubic(Vector2 a, Vector2 b, Vector2 c, Vector2 d, float t){
		Vector2 p0 = EvaluateQuadratic(a, b, c, t);
		Vector2 p1 = EvaluateQuadratic(b, c, d, t);
		return Vector2.Lerp(p0, p1, t);
	}
}
