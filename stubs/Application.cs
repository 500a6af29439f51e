// Stand-in for Unity's Application: the platform that the start sets, level loading through the
// builders registered with Engine, and Quit, which ends the start's loop.
namespace UnityEngine
{
	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.WindowsPlayer;
		public static int targetFrameRate;

		public static int loadedLevel { get; internal set; }

		public static AsyncOperation LoadLevelAsync(int index)
		{
			Engine.loadingLevel = new AsyncOperation { level = index };
			return Engine.loadingLevel;
		}

		public static void Quit()
		{
			Engine.quit = true;
		}
	}
}
