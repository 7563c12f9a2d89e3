using System;
using UnityEngine;

public static partial class Scene
{
	static readonly Type[] viewerCutscenes = { typeof(Cutscene1), typeof(Cutscene2), typeof(Cutscene3), typeof(Cutscene4), typeof(Cutscene5), typeof(Cutscene6), typeof(Cutscene7) };

	/// <summary>The paths each cutscene asks iTweenPath for.</summary>
	static readonly string[][] viewerPaths = { new[] { "Camera", "PlayerPath" }, new[] { "Camera" }, new[] { "Camera" }, new[] { "Dragon" },
		new[] { "Camera" }, new[] { "Camera" }, new[] { "Camera", "Gnome" } };

	/// <summary>The viewer's buttons in ActivateButtons' order, and the captions it gives them.</summary>
	static readonly string[] viewerButtons = { "Play", "NextScene", "PreviousScene", "Restart" };
	static readonly string[] viewerCaptions = { "Play", "Next", "Previous", "Restart" };

	/// <summary>The cutscene viewer's scene n, which plays Cutscene n+1.</summary>
	static void Viewer(int n)
	{
		Make<Camera>("Main Camera", null, "MainCamera").gameObject.At(0, 4, -12);
		GameObject cutscene = Make("Cutscene" + (n + 1));
		if (cutscene.AddComponent(viewerCutscenes[n]) is Cutscene3 c3) c3.nimus = Make<Animation>("Nimus", cutscene).gameObject;
		foreach (string pathName in viewerPaths[n]) {
			iTweenPath path = Make<iTweenPath>("Path_" + pathName, cutscene);
			path.pathName = pathName;
			// The camera sweeps past the scene; the actors walk away from it.
			for (int i = 0; i < 3; i++) path.nodes.Add(pathName == "Camera" ? new Vector3(10 * (i - 1), 4, -12 + 2 * i) : new Vector3(0, 0, 10 * (i + 1)));
		}
		GameObject ui = Make("UI_Viewer");
		GameObject[] buttons = new GameObject[viewerButtons.Length];
		for (int i = 0; i < buttons.Length; i++) {
			buttons[i] = Make(viewerButtons[i], ui);
			Make<UISprite>("Background", buttons[i]);
			Make<UILabel>("Label_" + viewerButtons[i], buttons[i]).text = viewerCaptions[i];
		}
		foreach (GameObject button in buttons) button.AddComponent<Cutscene_Play>().buttons = buttons;
		// The first scene has no previous one and the last no next one.
		if (n == 0) buttons[2].Off();
		if (n == viewerCutscenes.Length - 1) buttons[1].Off();
		Fill(cutscene);
	}
}
