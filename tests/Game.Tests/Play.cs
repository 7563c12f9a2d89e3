using System;
using System.Text;
using UnityEngine;
using Xunit;

/// <summary>Drives the host as the player does: a fresh start, then typed commands.</summary>
static class Play
{
	/// <summary>Starts the host at the scene with these PlayerPrefs saved beforehand.</summary>
	public static void Start(int scene = 0, params (string key, object value)[] prefs)
	{
		Host.Start(false, null, 0, scene, () => {
			foreach ((string key, object value) in prefs) {
				if (value is int i) PlayerPrefs.SetInt(key, i);
				else if (value is float f) PlayerPrefs.SetFloat(key, f);
				else PlayerPrefs.SetString(key, (string)value);
			}
		});
	}

	/// <summary>Starts scene 1 as a returning player: Sting as a new game saves him, then these PlayerPrefs (a key given again wins).</summary>
	public static void Returning(params (string key, object value)[] more)
	{
		Start(1, [("ActivePlayer", "Sting"), ("Sting", 1), ("CurrentWeapon_Sting", 0), ("Weapon0_Sting", 1), ("CurrentArmor_Sting", 0), ("Armor0_Sting", 1), .. more]);
	}

	/// <summary>Runs the commands and returns what they printed; a script error fails the test.</summary>
	public static string Do(params string[] commands)
	{
		StringBuilder output = new StringBuilder();
		foreach (string command in commands) output.Append(Host.Execute(command));
		Assert.Empty(Engine.Errors);
		return output.ToString();
	}

	/// <summary>Runs the frame loop a frame at a time until done, failing once the seconds have passed.</summary>
	public static void Until(Func<bool> done, float seconds = 30)
	{
		for (float t = 0; !done(); t += Engine.FrameTime) {
			Assert.True(t < seconds);
			Do("wait " + Engine.FrameTime);
		}
	}

	/// <summary>The line of `show` that names the open panels.</summary>
	public static string Panels() { return Array.Find(Host.Show().Split('\n'), l => l.StartsWith("panels: ")); }

	/// <summary>The first launch's new game in scene 1: after the fly-by, the hero is chosen and walks to the menu.</summary>
	public static void NewHero(string hero)
	{
		Do("wait 16", "click Button_NewGame", "wait 2.1", "click Button_" + hero, "click Button_YesCharacter", "wait 8");
	}
}
