// Stand-in for Unity's RaycastHit.
namespace UnityEngine
{
	public struct RaycastHit
	{
		public Vector3 point;
		public float distance;
		public Collider collider;

		public Transform transform {
			get { return collider.transform; }
		}

		// The rigidbody on the collider's object or the nearest parent.
		public Rigidbody rigidbody {
			get {
				for (Transform t = collider.transform; t != null; t = t.parent) {
					if (t.GetComponent<Rigidbody>() != null) {
						return t.GetComponent<Rigidbody>();
					}
				}
				return null;
			}
		}
	}
}
