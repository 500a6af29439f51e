// Stand-in for Unity's Screen: a phone screen of 800 x 480 pixels.
namespace UnityEngine
{
	public static class Screen
	{
		public static int width = 800;
		public static int height = 480;
		public static int sleepTimeout;
	}
}
