// Stand-in for Unity's Input: the taps and keys that the start feeds through Engine, each for one
// frame.
namespace UnityEngine
{
	public static class Input
	{
		public static Vector3 mousePosition;
		internal static bool tapped;
		internal static KeyCode key;

		public static bool GetMouseButtonDown(int button)
		{
			return button == 0 && tapped;
		}

		public static bool GetMouseButton(int button)
		{
			return button == 0 && tapped;
		}

		public static bool GetKeyDown(KeyCode code)
		{
			return key == code && code != KeyCode.None;
		}
	}
}
