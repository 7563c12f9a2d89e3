// Stands in for Unity's engine: time, screen, input set by the host, the application and its scenes.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		static float frameDelta;

		public static float timeScale = 1f;
		public static int frameCount { get; private set; }
		public static float realtimeSinceStartup { get; private set; }

		public static float deltaTime { get { return Engine.inFixedUpdate ? Engine.FixedTime : frameDelta; } }

		internal static void BeginFrame(float dt)
		{
			frameCount++;
			realtimeSinceStartup += dt;
			frameDelta = dt * timeScale;
		}

		internal static void Reset()
		{
			timeScale = 1f;
			frameCount = 0;
			realtimeSinceStartup = 0;
			frameDelta = 0;
		}
	}

	public static class Screen
	{
		public static int width = 640, height = 960;

		public static void SetResolution(int width, int height, bool fullscreen)
		{
			Screen.width = width;
			Screen.height = height;
		}
	}

	public enum KeyCode
	{
		Escape = 27
	}

	public struct Touch
	{
		public int tapCount;
	}

	/// <summary>Set by the host: a key or touch lasts one frame, the tilt until changed.</summary>
	public static class Input
	{
		static readonly List<KeyCode> keysUp = new List<KeyCode>();
		static Touch[] frameTouches = new Touch[0];
		static bool keyDown;

		public static Vector3 acceleration { get; private set; }
		public static bool anyKeyDown { get { return keyDown; } }
		public static int touchCount { get { return frameTouches.Length; } }
		public static Touch[] touches { get { return frameTouches; } }

		public static bool GetKeyUp(KeyCode key) { return keysUp.Contains(key); }

		public static void SetAcceleration(Vector3 value) { acceleration = value; }

		public static void PressKey(KeyCode key)
		{
			keysUp.Add(key);
			keyDown = true;
		}

		public static void SetTouch(int tapCount)
		{
			frameTouches = new Touch[] { new Touch { tapCount = tapCount } };
			keyDown = true;
		}

		internal static void EndFrame()
		{
			keysUp.Clear();
			frameTouches = new Touch[0];
			keyDown = false;
		}

		internal static void Clear()
		{
			EndFrame();
			acceleration = Vector3.zero;
		}
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }

		/// <summary>As in Unity, the new scene comes at the end of the frame.</summary>
		public static void LoadLevel(int index) { Engine.RequestLevel(index); }

		public static void OpenURL(string url) { Engine.OpenedURLs.Add(url); }
	}
}
