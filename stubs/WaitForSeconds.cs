// Stand-in for Unity's WaitForSeconds: a coroutine waits this many scaled seconds.
namespace UnityEngine
{
	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}
}
