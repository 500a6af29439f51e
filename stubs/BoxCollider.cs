// Stand-in for Unity's BoxCollider: a box (center, size) in its transform's axes, that rays and
// rigidbodies meet.
namespace UnityEngine
{
	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = new Vector3(1, 1, 1);

		internal bool Live {
			get { return !destroyed && enabled && gameObject.activeInHierarchy; }
		}

		internal Vector3 ToLocal(Vector3 p)
		{
			return Quaternion.Inverse(transform.rotation) * (p - transform.position) - center;
		}

		internal bool Contains(Vector3 p)
		{
			Vector3 l = ToLocal(p);
			return Mathf.Abs(l.x) <= size.x / 2 && Mathf.Abs(l.y) <= size.y / 2 && Mathf.Abs(l.z) <= size.z / 2;
		}

		internal Vector3 Center()
		{
			return transform.position + transform.rotation * center;
		}

		// The center and the eight corners, in the world.
		internal Vector3[] Points()
		{
			Vector3[] points = new Vector3[9];
			points[8] = Center();
			for (int i = 0; i < 8; i++) {
				Vector3 corner = new Vector3((i & 1) == 0 ? -size.x : size.x, (i & 2) == 0 ? -size.y : size.y, (i & 4) == 0 ? -size.z : size.z) / 2;
				points[i] = transform.position + transform.rotation * (center + corner);
			}
			return points;
		}

		internal bool Overlaps(BoxCollider other)
		{
			foreach (Vector3 p in Points()) {
				if (other.Contains(p)) {
					return true;
				}
			}
			foreach (Vector3 p in other.Points()) {
				if (Contains(p)) {
					return true;
				}
			}
			return false;
		}

		// The distance along the ray at which it enters the box, or -1 when it misses or starts inside.
		internal float Enter(Ray ray)
		{
			Vector3 o = ToLocal(ray.origin);
			Vector3 d = Quaternion.Inverse(transform.rotation) * ray.direction;
			float near = float.MinValue;
			float far = float.MaxValue;
			float[] os = { o.x, o.y, o.z };
			float[] ds = { d.x, d.y, d.z };
			float[] hs = { size.x / 2, size.y / 2, size.z / 2 };
			for (int i = 0; i < 3; i++) {
				if (Mathf.Abs(ds[i]) < 1e-7f) {
					if (Mathf.Abs(os[i]) > hs[i]) {
						return -1;
					}
					continue;
				}
				float a = (-hs[i] - os[i]) / ds[i];
				float b = (hs[i] - os[i]) / ds[i];
				near = System.Math.Max(near, System.Math.Min(a, b));
				far = System.Math.Min(far, System.Math.Max(a, b));
			}
			return near <= far && near >= 0 ? near : -1;
		}
	}
}
