/*
 * Drives the game from typed commands in place of a player on a device. Start clears the engine,
 * gesture and listener state, registers the scenes and loads one. Execute turns each command into
 * engine calls, steps a frame where the command needs one, and saves PlayerPrefs. It then appends
 * any publisher requests, opened addresses and script errors that have appeared since the last
 * command. Show reads the game's singletons and live UI components into a text snapshot. Execute
 * depends on Start, which sets up the lists and counters it reads.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using UnityEngine;

/// <summary>
/// Plays Unity's part: loads the first scene, runs the frame loop, and turns the player's typed
/// commands into clicks, swipes, taps and tilts.
/// </summary>
public static class Host
{
	/// <summary>
	/// Indices into HualeFacade.requests, Engine.OpenedURLs and Engine.Errors. Everything below an
	/// index has already been printed, so each entry appears once. Start zeroes them at the same
	/// time as those lists are cleared.
	/// </summary>
	static int requestsShown, urlsShown, errorsShown;

	/// <summary>A fresh engine with the scenes registered and the first scene loaded; setup runs before the load (tests save their PlayerPrefs there).</summary>
	public static void Start(bool viewer = false, string prefsFile = null, int seed = 0, int scene = 0, Action setup = null)
	{
		Engine.Reset(seed);
		HualeFacade.requests.Clear();
		FacadeListener.Reset();
		Gesture.Reset();
		requestsShown = urlsShown = errorsShown = 0;
		// Opened after Engine.Reset, which gives a fresh PlayerPrefs store, so the file's values
		// are the ones setup and the scene find.
		if (prefsFile != null) PlayerPrefs.Open(prefsFile);
		Scene.Register(viewer);
		// setup runs before the load so the scene's Awake and OnEnable calls see what it stored;
		// the Step below then runs Start and the first frame.
		if (setup != null) setup();
		Engine.LoadLevel(scene);
		Engine.Step();
	}

	/// <summary>Runs one command and returns what it prints; null for quit.</summary>
	public static string Execute(string line)
	{
		// Splits into at most two parts, the command word and the rest: "slide Music 0.5" gives
		// "slide" and "Music 0.5". A blank line gives no parts and prints nothing.
		string[] words = line.Trim().Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return "";
		string arg = words.Length > 1 ? words[1].Trim() : "";
		StringBuilder output = new StringBuilder();
		switch (words[0]) {
			case "click":
				GameObject target = Find(arg);
				if (target == null) return "no active object named " + arg + "\n";
				// NGUI only reaches a widget through its collider.
				if (target.collider != null && !target.collider.enabled) return arg + " can't be clicked now\n";
				Engine.Click(target);
				Engine.Step();
				break;
			case "swipe":
				// The direction's index times 90 gives the angle: right 0, up 90, left 180, down
				// 270. Any other word gives -1 and prints the usage.
				int angle = Array.IndexOf(new[] { "right", "up", "left", "down" }, arg);
				if (angle < 0) return "swipe up|down|left|right\n";
				Gesture.Swipe(angle * 90f);
				Engine.Step();
				break;
			case "tap":
			case "doubletap":
				int count = words[0] == "tap" ? 1 : 2;
				Input.SetTouch(count);
				Gesture.MultiTap(count);
				Engine.Step();
				break;
			case "slide":
				string[] slide = arg.Split(' ');
				GameObject handle = Find(slide[0]);
				UISlider slider = handle != null ? handle.GetComponent<UISlider>() : null;
				// A missing value fails here. A value that doesn't parse becomes 0 through Number,
				// and the clamp turns 1.7 into 1.
				if (slider == null || slide.Length < 2) return "slide NAME VALUE, NAME an active slider\n";
				// As NGUI's drag: the value, 0 to 1; the game reads it itself.
				slider.sliderValue = Mathf.Clamp(Number(slide[1]), 0f, 1f);
				Engine.Step();
				break;
			case "tilt":
				// No frame is stepped; the acceleration stays set and is seen on the frames a
				// later command runs, such as wait.
				Input.SetAcceleration(new Vector3(Number(arg), 0, 0));
				break;
			case "key":
				if (arg != "escape") return "key escape\n";
				Input.PressKey(KeyCode.Escape);
				Engine.Step();
				break;
			case "background":
			case "foreground":
				Engine.ApplicationPause(words[0] == "background");
				Engine.Step();
				break;
			case "wait":
				// Runs whole frames of Engine.FrameTime, so "wait 1" is 60 frames.
				Engine.Run(Number(arg));
				break;
			case "show":
				output.Append(Show());
				break;
			case "prefs":
				foreach (KeyValuePair<string, object> e in PlayerPrefs.All) output.AppendLine(e.Key + " = " + e.Value);
				break;
			case "quit":
				// Returns before the report below, so requests, addresses or errors not yet shown
				// are not printed.
				PlayerPrefs.Save();
				return null;
			default:
				return "commands: click NAME, slide NAME VALUE, swipe up|down|left|right, tap, doubletap, tilt X, key escape, background, foreground, wait SECONDS, show, prefs, quit\n";
		}
		PlayerPrefs.Save();
		// Each loop prints only the entries added since the last command and leaves its counter at
		// the list's end.
		for (; requestsShown < HualeFacade.requests.Count; requestsShown++) output.AppendLine("[publisher] " + HualeFacade.requests[requestsShown]);
		for (; urlsShown < Engine.OpenedURLs.Count; urlsShown++) output.AppendLine("[open url] " + Engine.OpenedURLs[urlsShown]);
		for (; errorsShown < Engine.Errors.Count; errorsShown++) output.AppendLine("[error] " + Engine.Errors[errorsShown]);
		return output.ToString();
	}

	/// <summary>An active object by name, or by "Parent/Name" where several share the name.</summary>
	static GameObject Find(string path)
	{
		// Everything before the last slash is compared with the direct parent's name, so
		// "Button_ContinueCutscene/Label_Continue" finds the label under that button. The first
		// active match in component order wins.
		int slash = path.LastIndexOf('/');
		if (slash < 0) return GameObject.Find(path);
		string parent = path.Substring(0, slash), name = path.Substring(slash + 1);
		foreach (Transform t in Engine.FindAll<Transform>()) {
			if (t.name == name && t.parent != null && t.parent.name == parent) return t.gameObject;
		}
		return null;
	}

	static float Number(string s)
	{
		// A failed parse leaves 0, so "wait abc" runs no frames and "tilt abc" sets no tilt. The
		// invariant culture makes "0.5" parse on any machine locale.
		float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out float value);
		return value;
	}

	/// <summary>
	/// Up to three decimals with trailing zeros dropped: 0.5 gives "0.5", 1 gives "1", 0.12345
	/// gives "0.123".
	/// </summary>
	static string Text(float value) { return value.ToString("0.###", CultureInfo.InvariantCulture); }

	/// <summary>The scene, the hero, the run's numbers, the open panels and the visible labels.</summary>
	public static string Show()
	{
		StringBuilder s = new StringBuilder();
		s.AppendLine("scene " + Application.loadedLevel + ", time scale " + Time.timeScale.ToString(CultureInfo.InvariantCulture));
		if (Player_Controller.instance != null) {
			Player_Controller p = Player_Controller.instance;
			s.AppendLine("hero " + GameManager.instance.activePlayer + ": " + p.state + "/" + p.sub_state + " at " + p.transform.position);
		}
		if (ScoreManager.instance != null) s.AppendLine("score " + (int)ScoreManager.instance.score);
		if (CoinManager.instance != null) s.AppendLine("coins " + CoinManager.instance.coinCount + " (total " + CoinManager.instance.coinTotal + "), gems " + CoinManager.instance.gemCount);
		if (TrackPool.instance != null) s.AppendLine("level " + TrackPool.instance.RealLevel);
		if (AudioMusic.instance != null) {
			AudioSource music = AudioMusic.instance.audio;
			// Only enabled sliders on active objects, each with its value, for example "Music
			// 0.5".
			List<string> sliders = Engine.FindAll<UISlider>().FindAll(x => x.enabled).ConvertAll(x => x.name + " " + Text(x.sliderValue));
			s.AppendLine("music " + (music.clip != null ? music.clip.name : "none") + (music.isPlaying ? " playing" : " stopped") + " at " + Text(music.volume) + ", sound at " + Text(AudioSound.instance.audio.volume) + "; sliders: " + string.Join(", ", sliders));
		}
		List<string> panels = new List<string>();
		// Panels are picked by name prefix alone, among active transforms only, so the list shows
		// which UI_ and Panel objects are switched on.
		foreach (Transform t in Engine.FindAll<Transform>()) {
			if (t.name.StartsWith("UI_") || t.name.StartsWith("Panel")) panels.Add(t.name);
		}
		s.AppendLine("panels: " + string.Join(", ", panels));
		foreach (UILabel label in Engine.FindAll<UILabel>()) {
			if (label.enabled && !string.IsNullOrEmpty(label.text)) s.AppendLine("  " + label.name + ": " + label.text.Replace("\n", " / "));
		}
		return s.ToString();
	}
}
