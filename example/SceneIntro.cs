/*
 * Builds scene 0's objects in code. It creates the plugins and Localization objects, then
 * IntroManager with an audio source and two panels: one of flag buttons for the language choice,
 * and a story panel with background, image, story and loading labels and a continue button.
 * IntroManager's fields are pointed at these objects before Fill runs.
 */
using UnityEngine;

public static partial class Scene
{
	/// <summary>The intro's flag buttons, named as Button_SubMenu's cases.</summary>
	static readonly string[] introFlags = { "Button_USA", "Button_France", "Button_Germany", "Button_Italy", "Button_Spain", "Button_Mexico",
		"Button_Japan", "Button_ChinaS", "Button_ChinaT_HongKong", "Button_ChinaT_Taiwan" };

	/// <summary>Scene 0: the intro. The plugins (which stay), Localization, and IntroManager with the language and story panels.</summary>
	static void Intro()
	{
		Make<PluginsManager>("PluginsManager");
		Localization localization = Make<Localization>("Localization");
		IntroManager intro = Make<IntroManager>("IntroManager");
		intro.gameObject.AddComponent<AudioSource>();
		GameObject language = Make("Panel_Language", intro.gameObject).Off();
		foreach (string flag in introFlags) Make<Button_SubMenu>(flag, language);
		GameObject story = Make("Panel_Story", intro.gameObject).Off();
		intro.panels = new[] { language, story };
		intro.storyBG = Make<UISprite>("StoryBG", story).transform;
		intro.imageFrame = Make("ImageFrame", story).transform;
		intro.textureImage = Make<UITexture>("Image", intro.imageFrame.gameObject);
		intro.story = Make<UILabel>("Label_Story", story);
		intro.loading = Make<UILabel>("Label_Loading", story);
		// The label sits under the button, so the click command on Button_ContinueCutscene sends
		// OnClick to its Button_SubMenu.
		UILabel next = Make<UILabel>("Label_Continue", Make<Button_SubMenu>("Button_ContinueCutscene", story).gameObject);
		next.text = "Continue";
		intro.continueLabel = next.transform;
		foreach (UILabel label in new[] { intro.story, intro.loading, next }) label.gameObject.AddComponent<SetFont>();
		Fill(intro.gameObject, localization.gameObject);
	}
}
