/*
 * Tests whether a point lies inside a triangle. It checks that the point sees each edge turning
 * the same way as the triangle's normal.
 */
using UnityEngine;

public static class Tools
{
	public static bool IsPointInsideTriangle(ref Vector3 point, ref Vector3 triangle0, ref Vector3 triangle1, ref Vector3 triangle2)
	{
		// The normal follows the winding 0→1→2, which sets which side counts as positive.
		Vector3 triangleNormal = Vector3.Cross(triangle1-triangle0, triangle2-triangle0);
		return IsPointInsideTriangle(ref point, ref triangle0, ref triangle1, ref triangle2, ref triangleNormal);
	}
	public static bool IsPointInsideTriangle(ref Vector3 point, ref Vector3 triangle0, ref Vector3 triangle1, ref Vector3 triangle2, ref Vector3 triangleNormal)
	{
		// A zero cross product means the corners are collinear, and such a triangle always reports
		// false.
		if(Vector3.Cross(triangle1-triangle0, triangle2-triangle0) == Vector3.zero) // A white line triangle we cannot collide with, or our logic fails with this triangle
			return false;
		
		Vector3 t0 = triangle0-point;
		Vector3 t1 = triangle1-point;
		Vector3 t2 = triangle2-point;
		
		// Each pair of corner vectors must cross along the normal. A point exactly on an edge
		// gives zero and still counts as inside.
		if(Vector3.Dot(Vector3.Cross(t0, t1), triangleNormal) < 0.0f ||
		   Vector3.Dot(Vector3.Cross(t1, t2), triangleNormal) < 0.0f ||
		   Vector3.Dot(Vector3.Cross(t2, t0), triangleNormal) < 0.0f)
			return false;	
		else
			return true;
	}
}
