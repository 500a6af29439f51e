// Stand-in for Unity's Collision: what OnCollisionEnter is told of the other collider.
namespace UnityEngine
{
	public class Collision
	{
		public Collider collider;

		public Transform transform {
			get { return collider.transform; }
		}
	}
}
