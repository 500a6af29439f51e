// Stand-in for Unity's ParticleSystem: a component only; nothing is drawn.
namespace UnityEngine
{
	public class ParticleSystem : Component
	{
	}
}
