// Stand-in for Unity's KeyCode: the keys that the scripts ask for.
namespace UnityEngine
{
	public enum KeyCode
	{
		None = 0,
		Escape = 27
	}
}
