// Stands in for Unity's engine: audio sources that play blank clips for their length and remember what they played.
using System.Collections.Generic;

namespace UnityEngine
{
	public class AudioClip : Object
	{
		public float length = 1f;
	}

	public class AudioSource : Behaviour
	{
		readonly List<string> played = new List<string>();
		float playTime;

		public AudioClip clip;
		public float volume = 1f;

		/// <summary>The names of the clips played so far, the last one last; an unloaded clip is marked "(unloaded)".</summary>
		public IReadOnlyList<string> Played { get { return played; } }

		public bool isPlaying { get; private set; }

		public void Play()
		{
			if (clip == null) return;
			Record(clip);
			isPlaying = true;
			playTime = 0;
		}

		public void Stop() { isPlaying = false; }

		public void PlayOneShot(AudioClip oneShot)
		{
			if (oneShot != null) Record(oneShot);
		}

		void Record(AudioClip c) { played.Add(c.unloaded ? c.name + " (unloaded)" : c.name); }

		internal void Step(float dt)
		{
			if (!isPlaying) return;
			playTime += dt;
			if (clip == null || playTime >= clip.length) isPlaying = false;
		}
	}
}
