// Stands in for NGUI's Localization (instance, currentLanguage, Get); fonts, languageIcon and LoadFont are the project's own.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Localization : MonoBehaviour {

	public static Localization instance;

	public string currentLanguage;

	// Indexed by eFont: Default, Title, Menu.
	public UIFont[] fonts = new UIFont[3];

	public UISprite languageIcon;

	Dictionary<string, string> texts = new Dictionary<string, string>();

	void Awake () {
		instance = this;
		currentLanguage = PlayerPrefs.HasKey("Language") ? PlayerPrefs.GetString("Language") : "English";

		// Every language reads the English text; no other language has a file of its own.
		foreach (string line in ((TextAsset)Resources.Load("Localization/English")).text.Split('\n')) {
			int i = line.IndexOf(" = ");
			if (i > 0)
				texts[line.Substring(0, i)] = line.Substring(i + 3).TrimEnd('\r');
		}

		StartCoroutine("LoadFont", currentLanguage);
	}

	public string Get (string key) {
		string text;
		return texts.TryGetValue(key, out text) ? text : key;
	}

	IEnumerator LoadFont (string language) {
		// The Chinese and Japanese scripts use one font of their own; the other languages share the three Latin fonts.
		if (language == "Chinese" || language == "HongKong" || language == "Taiwan" || language == "Japanese") {
			fonts[0] = (UIFont)Resources.Load("Fonts/" + language);
		}
		else {
			fonts[0] = (UIFont)Resources.Load("Fonts/Default");
			fonts[1] = (UIFont)Resources.Load("Fonts/Title");
			fonts[2] = (UIFont)Resources.Load("Fonts/Menu");
		}
		yield break;
	}
}
