// Stand-in for Unity's AsyncOperation: a level load whose progress Engine raises over about a second.
namespace UnityEngine
{
	public class AsyncOperation
	{
		internal int level;
		public float progress { get; internal set; }
		public bool isDone { get; internal set; }
	}
}
