// Stand-in for Unity's Collider: a component that can be turned off.
namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;
	}
}
