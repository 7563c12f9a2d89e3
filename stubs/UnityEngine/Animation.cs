// Stands in for Unity's engine: named animation states that play for their clip's length, loop, and fire their events.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum WrapMode
	{
		Once = 1,
		Loop = 2,
		ClampForever = 8,
		Clamp = 1
	}

	public class AnimationEvent
	{
		public string functionName;
		public float time;
	}

	public class AnimationClip : Object
	{
		internal readonly List<AnimationEvent> events = new List<AnimationEvent>();

		/// <summary>Blank clips last a second unless the scene says otherwise.</summary>
		public float length = 1f;

		public void AddEvent(AnimationEvent evt) { events.Add(evt); }
	}

	public class AnimationState
	{
		internal bool playing;
		internal float time;

		public AnimationClip clip;
		public float speed = 1f;
		public WrapMode wrapMode;

		public float length { get { return clip.length; } }
	}

	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		/// <summary>The state of that name; a blank one is made on first use, as the scene would hold every clip.</summary>
		public AnimationState this[string name]
		{
			get
			{
				if (!states.TryGetValue(name, out AnimationState s)) {
					s = new AnimationState { clip = new AnimationClip { name = name } };
					states[name] = s;
				}
				return s;
			}
		}

		/// <summary>The state played by Play() with no name: the first one the scene gave.</summary>
		public string defaultState;

		public bool isPlaying
		{
			get
			{
				foreach (AnimationState s in states.Values) if (s.playing) return true;
				return false;
			}
		}

		public bool Play() { return defaultState != null && Play(defaultState); }

		public bool Play(string name)
		{
			Stop();
			AnimationState s = this[name];
			s.playing = true;
			s.time = 0;
			return true;
		}

		public void CrossFade(string name) { CrossFade(name, 0.3f); }

		public void CrossFade(string name, float fadeLength)
		{
			AnimationState s = this[name];
			if (s.playing) return;
			Play(name);
		}

		public void Rewind()
		{
			foreach (AnimationState s in states.Values) s.time = 0;
		}

		public void Stop()
		{
			foreach (AnimationState s in states.Values) {
				s.playing = false;
				s.time = 0;
			}
		}

		internal void Step(float dt)
		{
			if (!enabled) return;
			foreach (KeyValuePair<string, AnimationState> e in new List<KeyValuePair<string, AnimationState>>(states)) {
				AnimationState s = e.Value;
				if (!s.playing) continue;
				float from = s.time;
				s.time += dt * s.speed;
				foreach (AnimationEvent evt in s.clip.events.ToArray()) {
					if (evt.time > from && evt.time <= s.time || from == 0 && evt.time == 0) Engine.Message(gameObject, evt.functionName);
				}
				if (s.time < s.length) continue;
				if (s.wrapMode == WrapMode.Loop) s.time = s.length > 0 ? s.time % s.length : 0;
				else if (s.wrapMode == WrapMode.ClampForever) s.time = s.length;
				else {
					s.playing = false;
					s.time = 0;
				}
			}
		}
	}
}
