// Stand-in for Unity's MonoBehaviour: a script that the frame loop in Engine calls, with Invoke and
// coroutines by method name.
namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;
		internal bool started;

		public void Invoke(string methodName, float time)
		{
			Engine.invokes.Add(new Engine.Pending { owner = this, methodName = methodName, time = Time.time + time });
		}

		public void CancelInvoke(string methodName)
		{
			Engine.invokes.RemoveAll(p => p.owner == this && p.methodName == methodName);
		}

		public void StartCoroutine(string methodName)
		{
			Engine.StartRoutine(this, methodName);
		}

		public void StopCoroutine(string methodName)
		{
			foreach (Engine.Pending p in Engine.routines) {
				if (p.owner == this && p.methodName == methodName) {
					p.stopped = true;
				}
			}
		}

		internal override void Cloned()
		{
			awoken = false;
			started = false;
		}
	}
}
