// Stand-in for Unity's RuntimePlatform.
namespace UnityEngine
{
	public enum RuntimePlatform
	{
		WindowsPlayer = 2,
		Android = 11
	}
}
