/*
 * Evaluates a cubic Bézier curve through four control points, giving a position and a heading for
 * t from 0 to 1.
 */
using UnityEngine;

namespace Velvomex.Ohsheep.Utils;

public class BezierSpline : MonoBehaviour {

	public Vector3[] points;

	public Vector3 GetPoint (float t) {
		float u = 1f - t;
		// The weights are 1, 3, 3 and 1 over the Bernstein terms; for example, t = 0.5 gives the
		// points 1/8, 3/8, 3/8 and 1/8. Fewer than four points throws.
		return points[0] * (u * u * u) + points[1] * (3f * u * u * t) + points[2] * (3f * u * t * t) + points[3] * (t * t * t);
	}

	// The derivative over three: only its direction is read.
	public Vector3 GetDirection (float t) {
		float u = 1f - t;
		return (points[1] - points[0]) * (u * u) + (points[2] - points[1]) * (2f * u * t) + (points[3] - points[2]) * (t * t);
	}
}
