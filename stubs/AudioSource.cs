// Stand-in for Unity's AudioSource: no sound; playing prints the clip's name.
using System;

namespace UnityEngine
{
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public float volume = 1f;

		public void Play()
		{
			PlayOneShot(clip, volume);
		}

		public void PlayOneShot(AudioClip clip, float volumeScale)
		{
			if (clip != null) {
				Console.WriteLine("sound: " + clip.name);
			}
		}
	}
}
