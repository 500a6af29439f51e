// Stand-in for Unity's Debug: Log prints.
namespace UnityEngine
{
	public static class Debug
	{
		public static void Log(object message)
		{
			System.Console.WriteLine("log: " + message);
		}
	}
}
