// Stand-in for Unity's CharacterController: Move shifts its object, with no collisions.
namespace UnityEngine
{
	public class CharacterController : Collider
	{
		public void Move(Vector3 motion)
		{
			transform.position += motion;
		}
	}
}
