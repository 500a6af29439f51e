// Stand-in for Unity's Time: Engine advances it by 1/60 s a frame, scaled by timeScale.
namespace UnityEngine
{
	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1f;
		public static float fixedDeltaTime = 0.02f;
		internal static float unscaledDeltaTime;
	}
}
