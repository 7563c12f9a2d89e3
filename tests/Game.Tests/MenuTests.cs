/*
 * Drives the menus and the coin store through the host. Start loads a returning save of a given
 * level and coin total, then waits until the fly-by has ended by itself. Menu also opens the
 * upgrade menu. Each test then clicks buttons through Play.Do and checks the open panels, labels,
 * PlayerPrefs and the managers' fields. Panels reads the open panels from the host's text dump,
 * and Text reads a UILabel found by object name. Neither has any side effects.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>The menus and the coin store, played through the host from the upgrade menu.</summary>
public class MenuTests
{
	/// <summary>A returning Sting of this level with these coins (and what a new game saves), after the fly-by.</summary>
	static void Start(int level, int coins, params (string, object)[] more)
	{
		Play.Returning([("Level_Sting", level), ("CoinTotal", coins), .. more]);
		// 16 seconds is long enough for the fly-by to end without a tap.
		Play.Do("wait 16");
	}

	static void Menu(int level, int coins, params (string, object)[] more)
	{
		Start(level, coins, more);
		Play.Do("click Button_Menu");
	}

	static string Panels()
	{
		foreach (string line in Host.Show().Split('\n')) {
			// Drops the 8 characters of "panels: ". When no line starts that way, the method gives
			// null, and the callers' asserts then fail.
			if (line.StartsWith("panels: ")) return line.Substring(8);
		}
		return null;
	}

	static string Text(string label) { return GameObject.Find(label).GetComponent<UILabel>().text; }

	[Fact]
	public void EachScreenOpensWithTheTotalsAndClosesBackToTheMenu()
	{
		Menu(1, 300, ("GemTotal", 7));
		// Each screen has a back button named Button_Back followed by the screen's name.
		foreach (string s in new[] { "Abilities", "Armor", "Weapons", "Stats", "Options", "Challenges", "Characters" }) {
			Play.Do("click Button_" + s);
			Assert.StartsWith("UI_" + s, Panels());
			// The save's 300 coins and 7 gems must show on every screen.
			Assert.Equal(("300", "7"), (Text("coins"), Text("gems")));
			Play.Do("click Button_Back" + s);
			Assert.Equal("UI_Menu", Panels());
		}
		Play.Do("click Button_Home");
		Assert.Equal("UI_Main, Panel_Main", Panels());
	}

	[Fact]
	public void AfterTheFlyByEndsByItselfATouchInAMenuLeavesTheWorldHidden()
	{
		Menu(1, 0);
		Play.Do("tap");
		// A far clip plane of 0 is how a hidden world shows in the camera.
		Assert.Equal(0f, Camera.main.farClipPlane);
	}

	[Fact]
	public void GameOverButtonsLeadToTheMenu()
	{
		// Level 2 at 0.99 experience, so one kill of a level-1 enemy through AddExperience crosses
		// into level 3.
		Start(2, 0, ("Tutorial", 1), ("Experience_Sting", 0.99f));
		Play.Do("click Button_Play", "wait 3");
		// A kill lifts the hero to level 3: the results open on the level-up reward, then the new abilities.
		CoinManager.instance.enemyLevel = 1;
		XPManager.instance.AddExperience();
		// 30 seconds is enough for the run to end and the results to reach the level-up reward.
		Play.Do("wait 30", "click Button_BackFromLevelUp");
		Assert.Contains("Panel_NewAbilities", Panels());
		Play.Do("click Button_MenuUpgrade");
		Assert.Equal("UI_Menu", Panels());
		foreach (string button in new[] { "Button_Upgrade", "Button_MenuGameOver" }) {
			// Each pass goes home, starts a new run, waits 25 seconds for it to end, then checks
			// that the given game-over button leads to the menu.
			Play.Do("click Button_Home", "click Button_Play", "wait 25", "click " + button);
			Assert.Equal("UI_Menu", Panels());
		}
	}

	[Fact]
	public void AWeaponIsBoughtThenEquippedBehindItsLevelGate()
	{
		Menu(3, 300);
		Play.Do("click Button_Weapons", "click Button_Right", "click Button_Buy_Equip");
		// The next weapon costs 250 coins: 300 - 250 = 50. The purchase is recorded as owned under
		// the hero's key.
		Assert.Equal((50, 1), (PlayerPrefs.GetInt("CoinTotal"), PlayerPrefs.GetInt("Weapon1_Sting")));
		Play.Do("click Button_Buy_Equip");
		Assert.Equal("Equipped", Text("weaponLabels3"));
		// Equipping saves the weapon index and its damage and thievery, and applies them at once
		// to the battle and coin managers.
		Assert.Equal((1, 1, 2), (PlayerPrefs.GetInt("CurrentWeapon_Sting"), PlayerPrefs.GetInt("Damage_Sting"), PlayerPrefs.GetInt("Thievery_Sting")));
		Assert.Equal((1, 2), (Player_Battle.instance.damage, CoinManager.instance.thievery));
		Assert.Contains("can't be clicked", Play.Do("click Button_Right", "click Button_Buy_Equip"));
		// The weapon after that needs level 5 and the hero is level 3, so its button stays
		// disabled and its label says why.
		Assert.Equal("Unlocks at level 5", Text("weaponLabels3"));
	}

	[Fact]
	public void AWeaponShortOfCoinsOnlyPlaysTheNeedMoreCoinSound()
	{
		// One coin short of the 250 price, so neither the coin total nor the ownership key may
		// change.
		Menu(3, 249);
		Play.Do("click Button_Weapons", "click Button_Right", "click Button_Buy_Equip");
		Assert.EndsWith("needMoreCoin", AudioSound.instance.audio.Played[AudioSound.instance.audio.Played.Count - 1]);
		Assert.Equal(249, PlayerPrefs.GetInt("CoinTotal"));
		Assert.False(PlayerPrefs.HasKey("Weapon1_Sting"));
	}

	[Fact]
	public void ArmorIsUpgradedForCoinsAndShortOfThemOpensTheOfferWall()
	{
		Menu(1, 300);
		Play.Do("click Button_Armor", "click Button_UpgradeArmor", "click Button_UpgradeArmorYes");
		// An armor upgrade also costs 250, leaving 50, and saves the armor's rage multiplier and
		// life values.
		Assert.Equal((1, 50, 2, 1), (PlayerPrefs.GetInt("Armor0Level_Sting"), PlayerPrefs.GetInt("CoinTotal"), PlayerPrefs.GetInt("RageMultiplier_Sting"), PlayerPrefs.GetInt("Life_Sting")));
		// With only 50 coins, the second upgrade opens the offer wall and leaves the armor level
		// and the coins alone.
		Assert.Contains("ShowFreeCoin", Play.Do("click Button_UpgradeArmor", "click Button_UpgradeArmorYes"));
		Assert.Equal((1, 50), (PlayerPrefs.GetInt("Armor0Level_Sting"), PlayerPrefs.GetInt("CoinTotal")));
		Play.Do("click Button_BackArmorUpgrade");
		Assert.Equal("UI_Armor", Panels());
	}

	[Fact]
	public void AnOwnedAbilityIsChosenThenConfirmed()
	{
		// Level 5, owning only FrenziedBlade. Protection shows as equipped because no RageAbility
		// is saved.
		Menu(5, 0, ("FrenziedBlade", "FrenziedBlade"));
		Play.Do("click Button_Abilities");
		Assert.Equal(("Equipped", "Equip", "Level 5 ability", "Buy Now"), (Text("Label_Protection"), Text("Label_FrenziedBlade"), Text("Label_KingOfThieves"), Text("abilityBuyNowLabels1")));
		// SwiftRunner is not owned and its button cannot be clicked.
		Assert.Contains("can't be clicked", Play.Do("click Button_SwiftRunner"));
		Play.Do("click Button_FrenziedBlade");
		Assert.EndsWith("Panel_AbilitySet", Panels());
		Play.Do("click Button_YesAbility");
		// Only the Yes on the confirm panel saves the choice and sets it on RageManager.
		Assert.Equal(("FrenziedBlade", "FrenziedBlade"), (PlayerPrefs.GetString("RageAbility"), RageManager.instance.rageAbility));
		Assert.Equal(("Equip", "Equipped"), (Text("Label_Protection"), Text("Label_FrenziedBlade")));
	}

	[Fact]
	public void AnUnownedAbilityOpensTheOfferWallAndNoKeepsTheChoice()
	{
		Menu(5, 0);
		Assert.Contains("ShowFreeCoin", Play.Do("click Button_Abilities", "click Button_KingOfThieves"));
		Assert.Equal("UI_Abilities", Panels());
		// Choosing Protection and then answering No keeps the saved choice as it was, and the
		// panel returns to the abilities screen.
		Play.Do("click Button_Protection", "click Button_NoAbility");
		Assert.Equal(("UI_Abilities", "Protection"), (Panels(), PlayerPrefs.GetString("RageAbility")));
	}

	[Fact]
	public void AtLevelTenTheOtherHeroIsUnlockedAndSelected()
	{
		Menu(10, 0);
		Play.Do("click Button_Characters", "click Button_MoveCharacterRight", "wait 1", "click Button_SelectCharacter");
		// Selecting the other hero switches the level shown to that hero's own: Lioness is level 1
		// and has weapon 0, separate from Sting's level 10.
		Assert.Equal(("Lioness", "Lioness", 1), (PlayerPrefs.GetString("ActivePlayer"), GameManager.instance.activePlayer, XPManager.instance.level));
		Assert.Equal(0, PlayerPrefs.GetInt("CurrentWeapon_Lioness"));
	}

	[Fact]
	public void AnUnownedHeroOpensTheOfferWall()
	{
		Menu(1, 0);
		Assert.Contains("ShowFreeCoin", Play.Do("click Button_Characters", "click Button_MoveCharacterRight", "wait 1", "click Button_SelectCharacter"));
		// At level 1 the other hero stays locked: the active player stays Sting and no Lioness key
		// is saved.
		Assert.Equal(("Sting", false), (GameManager.instance.activePlayer, PlayerPrefs.HasKey("Lioness")));
	}

	[Fact]
	public void StatsShowTheSavedBestScoreAndTotals()
	{
		Menu(4, 0, ("Score", 1234), ("MostCoins", 56), ("TotalGames", 8), ("Experience_Sting", 0.25f));
		Play.Do("click Button_Stats");
		// Experience 0.25 shows as 25%.
		Assert.Equal(("Highest Score: 1234", "Most Coins: 56", "Total Games: 8", "Level: 4", "25%"), (Text("Label_HighestScore"), Text("Label_MostCoins"), Text("Label_TotalGames"), Text("statLabels6"), Text("statLabels8")));
	}

	[Fact]
	public void OptionsToggleTheTutorialAndEffectsAndSaveTheSliders()
	{
		Menu(1, 0);
		Play.Do("click Button_Options", "click Checkbox_Tutorial", "click Checkbox_Graphics", "click Button_Credits");
		// Unticking Graphics turns particle effects off and saves 0 for them. The credits panel
		// opens over the options.
		Assert.Equal(("UI_Options, Panel_Credits", false, false, 0), (Panels(), GameManager.instance.tutorial, GameManager.instance.particleFX, PlayerPrefs.GetInt("ParticleFX")));
		Play.Do("click Button_BackCredits", "slide Slider_Sensitivity 0.7", "slide Slider_Music 0.2", "slide Slider_Sound 0.3");
		Assert.Equal(0.2f, AudioMusic.instance.audio.volume);
		// Only the run started here shows that the slider values were saved and applied to the
		// hero's sensitivity, the sound volume and the shadows.
		Play.Do("click Button_BackOptions", "click Button_Home", "click Button_Play", "wait 3");
		Assert.Equal((0.7f, 0.2f, 0.3f), (PlayerPrefs.GetFloat("Sensitivity"), PlayerPrefs.GetFloat("MusicVolume"), PlayerPrefs.GetFloat("SoundVolume")));
		Assert.Equal((0.7f, 0.3f), (Player_Controller.instance.sensitivity, AudioSound.instance.audio.volume));
		Assert.False(GameObject.Find("ShadowManager").GetComponent<ShadowVolumeRenderer>().enabled);
		Assert.Equal(1, TrackPool.instance.RealLevel);
	}

	[Fact]
	public void AChallengeRewardIsPaidOnceAndTheArrowShowsWhileOneWaits()
	{
		// The totals meet every listed challenge, so rewards are waiting and the arrow must
		// already show in the menu.
		Menu(1, 300, ("GemTotal", 5), ("TotalGames", 1000), ("TotalKills", 1000), ("ChallengeScore", 10000000), ("Tutorial", 1));
		Assert.True(ChallengesManager.instance.challengeArrow.activeSelf);
		// Two coin rewards claimed within one count-up both count, and each is saved before its count-up ends.
		Play.Do("click Button_Challenges", "click Button_Legendary", "click Challenge1/Button_Collect", "click Challenge2/Button_Collect", "click Challenge3/Button_Collect");
		// The three rewards bring 300 coins to 800, so together they give 500 coins, plus 5 gems
		// (5 to 10).
		Assert.Equal((800, 10, 10), (PlayerPrefs.GetInt("CoinTotal"), PlayerPrefs.GetInt("GemTotal"), CoinManager.instance.gemCount));
		// The wait lets the coin label's count-up finish at the saved 800.
		Play.Do("wait 1.5");
		Assert.Equal(("800", 800), (ChallengesManager.instance.coinLabel.text, CoinManager.instance.coinTotal));
		Assert.Equal("Claimed", ChallengesManager.instance.rewardButtons[2].transform.GetChild(1).GetComponent<UILabel>().text);
		// A claimed reward's button cannot be clicked again, so a reward is paid only once.
		Assert.Contains("can't be clicked", Play.Do("click Challenge1/Button_Collect"));
		Play.Do("click Button_BackChallenges");
		// With every reward claimed nothing waits, so the arrow is hidden.
		Assert.False(ChallengesManager.instance.challengeArrow.activeSelf);
		// The coin rewards count in Total Coins, which a run's end adds its coins to and saves.
		Play.Do("click Button_Home", "click Button_Play", "wait 25");
		// Total Coins is the 500 reward coins plus whatever coins this run collected.
		Assert.Equal(("UI_GameOver, Panel_Results", 500 + CoinManager.instance.coinCount), (Panels(), PlayerPrefs.GetInt("TotalCoinsStat")));
	}
}
