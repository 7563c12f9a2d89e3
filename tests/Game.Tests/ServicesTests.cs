/*
 * Checks what the game asks of the publisher's services. Asked runs Play commands and keeps only
 * the output lines tagged "[publisher] ", with the tag removed, so tests compare the exact
 * requests in order. Other tests call the free-gold callback directly, read achievement keys in
 * PlayerPrefs and the facade's request list, and look at the URLs the engine opened.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ServicesTests
{
	/// <summary>A returning player with Sting, past the tutorial, in scene 1 with the fly-by skipped by a tap.</summary>
	static void Start(params (string, object)[] prefs)
	{
		// GemTotal starts at 0, so gems can only come from the free-gold event.
		Play.Returning([("Tutorial", 1), ("GemTotal", 0), .. prefs]);
		Play.Do("tap");
	}

	/// <summary>The publisher requests that the commands printed.</summary>
	static string[] Asked(params string[] commands)
	{
		// "[publisher] " is 12 characters long, so Substring(12) leaves the request itself.
		return Play.Do(commands).Split('\n').Where(l => l.StartsWith("[publisher] ")).Select(l => l.Substring(12)).ToArray();
	}

	[Fact]
	public void OfferWallIsAskedAndPaysOnlyThroughItsEvent()
	{
		Start();
		string[] asked = Asked("click Button_Menu", "click Button_Store", "click Button_Tournaments", "click Button_Armor", "click Button_UpgradeArmor", "click Button_UpgradeArmorYes",
			"click Button_BackArmorUpgrade", "click Button_BackArmor", "click Button_PlayGameFromMenu", "wait 11", "click Button_GemRevive", "click Button_BuyIAP");
		// Four of the places visited ask for the offer wall, yet no gems arrive until the callback
		// runs.
		Assert.Equal(4, asked.Count(r => r == "ShowFreeCoin"));
		Assert.Equal(0, CoinManager.instance.gemCount);

		FacadeListener.GetFreeGoldSuccess(0);
		// A call with 0 adds nothing and shows no toast; the single toast comes from the 20.
		FacadeListener.GetFreeGoldSuccess(20);
		Assert.Equal(20, CoinManager.instance.gemCount);
		Assert.Equal(20, PlayerPrefs.GetInt("GemTotal"));
		// The menu's gem label is updated as well as the saved total.
		Assert.Equal("20", IAP_Manager.instance.menuLabels[1].text);
		Assert.Single(HualeFacade.requests, r => r.StartsWith("Toast You got 20 free gems"));
	}

	[Fact]
	public void BannerShowsInRunsAndInterstitialsAtPauseAndGameOver()
	{
		Start();
		Assert.Equal(new[] { "ShowAd PN_BANNER BAN_BOTTOM" }, Asked("click Button_Play", "wait 2"));
		Assert.Equal(new[] { "CloseBanner", "ShowAd PN_INTERSTITIAL DEFAULT" }, Asked("key escape"));
		// Assert.All also passes on an empty list; any request made must be the banner.
		Assert.All(Asked("click Button_Restart", "click Button_YesRestart"), r => Assert.Equal("ShowAd PN_BANNER BAN_BOTTOM", r));
		// The hero falls at a corner; the revive offer runs out into the results.
		Assert.Equal(new[] { "CloseBanner", "ShowAd PN_INTERSTITIAL DEFAULT" }, Asked("wait 30"));
		Assert.Equal(new[] { "CloseBanner" }, Asked("click Button_MenuGameOver"));
	}

	[Fact]
	public void WithoutPluginsManagerTheCheckedPathsAskNoAd()
	{
		Start();
		// Object is UnityEngine.Object here because System is not imported.
		Object.Destroy(PluginsManager.instance.gameObject);
		Assert.Empty(Asked("click Button_Play", "wait 2", "key escape", "click Button_Restart", "click Button_YesRestart", "wait 30", "click Button_MenuGameOver"));
		// Without the plugins manager the same paths still lead back to UI_Menu.
		Assert.Contains("UI_Menu", Host.Show());
	}

	[Fact]
	public void AchievementsAreSavedOnceAndTheFirstUnlockedOnce()
	{
		Start(("TotalKills", 9), ("Lioness", 1), ("Level_Sting", 2), ("SwampRun", 1));
		Assert.True(PlayerPrefs.HasKey("Achievement_2Player") && PlayerPrefs.HasKey("Achievement_StingLevel2") && PlayerPrefs.HasKey("Achievement_world2"));
		// The start finds 9 kills, one short of 10, and Sting's level 2, so these keys are not set
		// yet.
		Assert.False(PlayerPrefs.HasKey("Achievement_10Kills") || PlayerPrefs.HasKey("Achievement_StingLevel3"));

		Play.Do("click Button_Play");
		// One kill added to the saved 9 reaches 10 when the run ends.
		StatsManager.instance.killCount = 1;
		Play.Do("wait 11", "click Button_SkipSaveMe");
		// The key is saved with its own name as the value.
		Assert.Equal("Achievement_10Kills", PlayerPrefs.GetString("Achievement_10Kills"));
		Play.Do("wait 8", "click Button_RunAgain", "wait 30", "click Button_MenuGameOver");
		// Only one unlock request is made across both runs and the later game over.
		Assert.Single(HualeFacade.requests, r => r.StartsWith("UnlockAchievement"));

		Assert.Equal(new[] { "ShowAchievements", "ShowAllLeaderBoards" }, Asked("click Button_GCAchievements", "click Button_GCLeaderboards"));
	}

	[Fact]
	public void RateOpensTheStorePageAndMoreGamesAsksThePublisher()
	{
		Start();
		Play.Do("click Button_Menu");
		Assert.Equal(new[] { "ShowMoreGame True" }, Asked("click Button_RateGame", "click Button_MoreGames"));
		// Exactly one URL is opened, and it points to the store's details page.
		Assert.StartsWith("market://details?id=", Assert.Single(Engine.OpenedURLs));
	}
}
