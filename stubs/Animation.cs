// Stand-in for Unity's Animation: named states with a length that the scene gives it; playing
// one only makes it the current state, as nothing is drawn.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Animation : Behaviour
	{
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		public string current;

		public AnimationState this[string name] {
			get { return states.TryGetValue(name, out AnimationState s) ? s : null; }
		}

		public void AddClip(string name, float length)
		{
			states[name] = new AnimationState { name = name, length = length };
		}

		public void Play(string name)
		{
			current = name;
		}

		public void CrossFade(string name)
		{
			current = name;
		}

		public void Stop()
		{
			current = null;
		}

		internal override void Cloned()
		{
			Dictionary<string, AnimationState> copy = new Dictionary<string, AnimationState>();
			foreach (AnimationState s in states.Values) {
				copy[s.name] = new AnimationState { name = s.name, length = s.length, speed = s.speed };
			}
			states = copy;
		}
	}
}
