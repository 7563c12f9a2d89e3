using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>The first launch: the language and its fonts, the story, the first hero and the tutorial run.</summary>
public class FirstLaunchTests
{
	/// <summary>Sting as a new game leaves him, in the game scene after the fly-by.</summary>
	static void Returning(params (string, object)[] more)
	{
		Play.Returning([("Language", "English"), ("Level_Sting", 1), ("Life_Sting", 1), ("RageAbility", "Protection"), .. more]);
		Play.Do("wait 16");
	}

	static bool Open(string name) { return GameObject.Find(name) != null; }

	/// <summary>Runs frames until tutorial panel n opens and returns the step count then.</summary>
	static int Until(int n)
	{
		Play.Until(() => Open("Panel_Tutorial" + n), 40);
		return UIManager.instance.tutorialCount;
	}

	static bool Paused() { return Time.timeScale < 0.01f; }

	[Fact]
	public void FirstLaunchAsksTheLanguageAfterASecondAndTheFlagStartsTheStory()
	{
		Play.Start();
		Play.Do("wait 0.9");
		Assert.False(Open("Panel_Language"));
		Play.Do("wait 0.3", "click Button_France", "wait 0.6");
		Assert.Equal(("French", "French"), (PlayerPrefs.GetString("Language"), Localization.instance.currentLanguage));
		Assert.False(Open("Panel_Language"));
		Assert.Equal("Default", IntroManager.instance.story.font.name);

		// Once a language is saved the story starts at once, its captions in that language's font.
		Play.Start(0, ("Language", "Japanese"));
		Play.Do("wait 1.2");
		Assert.False(Open("Panel_Language"));
		Assert.Equal("Japanese", IntroManager.instance.story.font.name);
	}

	[Fact]
	public void FlagInTheGameSceneSavesTheLanguageAndChangesTheIconAndTheNextLabelsFont()
	{
		Returning();
		(string, string, string, string)[] flags = { ("Button_Japan", "Japanese", "japan_square_icon_64", "Japanese"), ("Button_USA", "English", "united_states_of_america_square_icon_64", "Default") };
		foreach ((string flag, string language, string icon, string font) in flags) {
			Play.Do("click Button_SetLocalization");
			Assert.True(Open("Panel_Language"));
			Play.Do("click " + flag, "click Button_CancelLocalization");
			Assert.Equal(language, PlayerPrefs.GetString("Language"));
			Assert.Equal(icon, GameObject.Find("Button_SetLocalization").GetComponent<UISprite>().spriteName);
			// Every language reads the English text.
			Play.Do("click Button_Menu", "click Button_Characters");
			UILabel select = GameObject.Find("Label_SelectChar").GetComponent<UILabel>();
			Assert.Equal((font, "Select"), (select.font.name, select.text));
			Play.Do("click Button_BackCharacters", "click Button_Home");
		}
	}

	[Fact]
	public void StoryStepsThroughItsThreeCaptionsAndTheLastLoadsTheGame()
	{
		Play.Start(0, ("Language", "English"));
		for (int i = 2; i <= 4; i++) {
			Play.Do("wait 1");
			Assert.Equal(Localization.instance.Get("cutscene" + i), IntroManager.instance.story.text);
			Play.Do("click Button_ContinueCutscene");
		}
		Assert.Equal(0, Application.loadedLevel);
		Play.Do("wait 2");
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void NewGameSavesOnlyTheConfirmedHeroEquipsHimAndWalksToTheMenu()
	{
		Play.Start(1, ("Language", "English"));
		// Looking at the languages and cancelling leaves the first launch's screen as it was.
		Play.Do("wait 16", "click Button_SetLocalization", "click Button_CancelLocalization");
		Assert.Equal((true, false), (Open("Button_NewGame"), Open("Button_Play")));
		Play.Do("click Button_NewGame", "wait 2.1", "click Button_Lioness");
		Assert.Equal("Play as Lioness?", GameObject.Find("Label_SelectChar").GetComponent<UILabel>().text);
		Play.Do("click Button_NoCharacter", "click Button_Sting", "click Button_YesCharacter", "wait 8");

		Assert.False(PlayerPrefs.HasKey("Lioness"));
		foreach ((string key, object value) in new (string, object)[] { ("Sting", 1), ("ActivePlayer", "Sting"), ("Level_Sting", 1), ("RageAbility", "Protection"),
			("Armor0_Sting", 1), ("CurrentArmor_Sting", 0), ("Weapon0_Sting", 1), ("CurrentWeapon_Sting", 0) }) {
			Assert.True(PlayerPrefs.HasKey(key), key);
			Assert.Equal(value, value is int ? PlayerPrefs.GetInt(key) : (object)PlayerPrefs.GetString(key));
		}
		Assert.True(UIManager.instance.playerArmorS[0].activeSelf);
		Assert.Same(UIManager.instance.playerWeapons_S1[0].GetComponent<MeleeWeaponTrail>(), Player_Controller.meleeWeaponTrail);
		Assert.True(Open("Panel_Main"));
	}

	[Fact]
	public void TutorialShowsEachStepWaitsOnItsHintsAndSavesAtStepNine()
	{
		Returning();
		Play.Do("click Button_Play", "wait 5");
		// On level 0 the camera following the hero has levelled out within half a second.
		Assert.InRange(Camera_FollowPlayer.instance.transform.eulerAngles.x, 0, 0.01f);
		for (int step = 1; step <= 4; step++) Assert.Equal(step, Until(step - 1));
		// The enemy hint and step 5 hold the game until clicked; Button_AttackTutorial asks for the tap that kills the goblin.
		Assert.Equal(4, Until(7));
		Assert.True(Paused());
		Play.Do("click Panel_Tutorial7");
		Assert.Equal(5, Until(5));
		Assert.True(Paused());
		Play.Do("click Button_AttackTutorial", "wait 1", "tap", "wait 1");
		Assert.True(GameManager.instance.tutorialEnemies[0].GetComponent<Enemy>().Dead);
		// The first orb after step 6 holds the game on the rage hint.
		Assert.Equal(6, Until(4));
		Assert.True(Paused());
		Play.Do("click Button_RageTutorial");
		Assert.False(Paused());
		Assert.Equal(8, Until(8));
		Assert.Equal(9, Until(9));
		Assert.False(PlayerPrefs.HasKey("Tutorial"));

		Play.Do("wait 5.1");
		Assert.Equal("Tutorial", PlayerPrefs.GetString("Tutorial"));
		Assert.False(GameManager.instance.tutorial);
		Assert.False(Open("UI_Tutorial"));
		Assert.Equal(1, TrackPool.instance.RealLevel);
	}

	[Fact]
	public void DeathInTheTutorialRevivesOnItsPieceWithTheGoblinBackAndNoStepAgain()
	{
		Returning();
		Play.Do("click Button_Play");
		Until(7);
		Play.Do("click Panel_Tutorial7");
		Until(5);
		// No tap: the goblin takes the one life, and ReviveTutorial, not the game over, brings the hero back.
		Play.Do("click Button_AttackTutorial");
		Until(10);
		Player_Controller hero = Player_Controller.instance;
		Enemy goblin = GameManager.instance.tutorialEnemies[0].GetComponent<Enemy>();
		Assert.Equal("Part05", hero.current_piece.name);
		Assert.Equal(hero.current_piece.StartNode.transform.position.z, hero.transform.position.z, 1);
		Assert.Equal(goblin.LocalStart, goblin.transform.localPosition);
		Assert.Equal(0, Player_Life.instance.deathCount);
		Assert.False(Open("UI_GameOver"));

		Play.Do("wait 2.5");
		Assert.Equal(("Running", 1), (hero.state, Player_Life.instance.lifeCount));
		Play.Do("tap", "wait 1");
		Assert.True(goblin.Dead);
		Assert.Equal(6, Until(4));
	}

	[Fact]
	public void TutorialRunsOnlyWithoutTheSavedKeyOrWhenTheOptionsTickIt()
	{
		Returning(("Tutorial", "Tutorial"));
		Play.Do("click Button_Play", "wait 6");
		Assert.Equal((1, false), (TrackPool.instance.RealLevel, Open("UI_Tutorial")));

		Returning(("Tutorial", "Tutorial"));
		Play.Do("click Button_Menu", "click Button_Options", "click Checkbox_Tutorial", "click Button_BackOptions", "click Button_Home", "click Button_Play", "wait 6");
		Assert.Equal((0, true), (TrackPool.instance.RealLevel, Open("UI_Tutorial")));
	}
}
