// Stand-in for Unity's Behaviour: a component that can be turned off.
namespace UnityEngine
{
	public class Behaviour : Component
	{
		public bool enabled = true;
	}
}
