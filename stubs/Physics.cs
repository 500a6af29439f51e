// Stand-in for Unity's Physics: rays against the box colliders, and gravity.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);

		public static RaycastHit[] RaycastAll(Ray ray, float distance, int layerMask)
		{
			List<RaycastHit> hits = new List<RaycastHit>();
			// Only Engine's box colliders are tested here; Unity tests colliders of every shape.
			foreach (BoxCollider c in Engine.colliders.ToArray()) {
				if (c.Live && (layerMask & (1 << c.gameObject.layer)) != 0) {
					float d = c.Enter(ray);
					if (d >= 0 && d <= distance) {
						hits.Add(new RaycastHit { point = ray.origin + ray.direction * d, distance = d, collider = c });
					}
				}
			}
			return hits.ToArray();
		}
	}
}
