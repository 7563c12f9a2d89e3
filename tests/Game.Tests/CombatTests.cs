/*
 * Plays combat through the game's running scene. Each test starts from a returning save through
 * Run, which gets the hero running on level 1's first piece and strips every piece of its
 * obstacles and enemies. The test then places one enemy with Meet, or a pickup with Ahead, in
 * front of the hero. It advances time with Play.Do commands and checks the hero's state, the
 * managers' counts and the saved PlayerPrefs. Run fills the shared enemies list that Meet
 * searches, so Meet only works after Run in the same test.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>Combat, pickups, rage abilities, revive and level-up, played through the host on level 1's pieces.</summary>
public class CombatTests
{
	static Player_Controller Hero { get { return Player_Controller.instance; } }
	static CoinManager Coins { get { return CoinManager.instance; } }

	/// <summary>
	/// Static and set by each Run, so every test's Run replaces the previous test's list before
	/// Meet searches it.
	/// </summary>
	static List<Enemy> enemies;

	/// <summary>
	/// A returning Sting skips the fly-by with a tap and runs: on level 1's first piece, with no obstacle on any
	/// piece and no enemy but those the test sets before him.
	/// </summary>
	static void Run(params (string, object)[] more)
	{
		// The tutorial pref comes first and the caller's pairs follow it, so a test can add to the
		// save, or override a key, without repeating the tutorial flag.
		Play.Returning([("Tutorial", 1), .. more]);
		// The last wait must cover the skipped fly-by and the start of the run; the assert below
		// fails the test early if the hero is not running yet.
		Play.Do("wait 0.5", "tap", "click Button_Play", "wait 4.6");
		Assert.Equal("Running", Hero.state);
		enemies = Engine.FindAll<Enemy>(true);
		// Every piece's obstacles and enemies are turned off and its lists emptied. Afterwards the
		// only enemies that can reach the hero are the ones a test places with Meet.
		foreach (PiecePrefab p in Engine.FindAll<PiecePrefab>(true)) {
			foreach (List<GameObject> list in new[] { p.Obstacles, p.Enemies }) {
				foreach (GameObject g in list) g.SetActive(false);
				list.Clear();
			}
		}
	}

	/// <summary>A fresh enemy of that kind from an active piece, at that level, 8 ahead of the hero.</summary>
	static Enemy Meet(string kind, int level = 1)
	{
		// Only an enemy on an active piece is taken. If none matches, Find gives null and the next
		// line throws, failing the test.
		Enemy e = enemies.Find(x => x.name == kind && x.transform.parent.gameObject.activeInHierarchy);
		// Turned off before its level is set, and turned back on by Ahead, so it is enabled again
		// with the new level already in place.
		e.gameObject.SetActive(false);
		e.level = level;
		Ahead(e.gameObject, 8);
		return e;
	}

	static void Ahead(GameObject go, float distance)
	{
		go.SetActive(true);
		// Placed along the hero's facing: with distance 8 it ends up 8 units straight in front of
		// the hero.
		go.transform.position = Hero.transform.position + Hero.transform.forward * distance;
	}


	[Fact]
	public void ATapAttacksAndKillsAnEnemyOfTheWeaponsLevelForCoinsExperienceAndACount()
	{
		Run();
		Enemy goblin = Meet("Goblin");
		Play.Do("tap");
		Assert.Equal("Attack", Hero.sub_state);
		Play.Do("wait 0.5");
		Assert.True(goblin.Dead);
		// One kill at the default weapon's level gives one kill, one coin and 0.01 experience,
		// saved under the hero's key.
		Assert.Equal((1, 1), (StatsManager.instance.killCount, Coins.coinCount));
		Assert.Equal(0.01f, PlayerPrefs.GetFloat("Experience_Sting"), 4);
	}

	[Theory]
	[InlineData("Goblin", "Parried", 2)]
	[InlineData("Golem", "Dazed", 1)]
	public void DamageBelowTheLevelIsParriedButAGolemDazesTheHero(string kind, string state, int lives)
	{
		// Two lives, so the row's lives show whether the hit cost one: a parry by the level-2
		// goblin keeps 2, and the golem's daze leaves 1.
		Run(("Life_Sting", 2));
		Enemy e = Meet(kind, 2);
		Play.Do("tap", "wait 0.5");
		Assert.Equal((state, lives), (Hero.state, Player_Life.instance.lifeCount));
		Assert.False(e.Dead);
		Assert.Equal(0, StatsManager.instance.killCount);
		Assert.False(PlayerPrefs.HasKey("Experience_Sting"));
	}

	[Theory]
	[InlineData(1, 0.99f, "", 2, 0.02f, true)]
	[InlineData(9, 0.99f, "", 10, 0f, true)]
	[InlineData(10, 0.5f, "", 10, 0.5f, false)]
	[InlineData(1, 0f, "XPMod2,XPMod5", 1, 0.15f, false)]
	public void AKillsExperienceCrossingOneRaisesTheLevelOnceUpToTen(int level, float xp, string mods, int newLevel, float newXp, bool levelUp)
	{
		// The rows expect a kill of the level-3 goblin to add 0.03. Row one: 0.99 + 0.03 = 1.02
		// crosses one, giving level 2 with 0.02 left. From level 9 the level becomes 10 with
		// experience 0. At 10 nothing changes. With the two mods, 0 becomes 0.15.
		List<(string, object)> prefs = new List<(string, object)> { ("Level_Sting", level), ("Experience_Sting", xp), ("Damage_Sting", 3) };
		// RemoveEmptyEntries makes the empty mods string add no pref at all.
		foreach (string mod in mods.Split(',', System.StringSplitOptions.RemoveEmptyEntries)) prefs.Add((mod, 1));
		Run(prefs.ToArray());
		// Damage_Sting 3 is what lets the tap kill a level-3 goblin, so every row's kill happens.
		Meet("Goblin", 3);
		Play.Do("tap", "wait 0.5");
		Assert.Equal((newLevel, newLevel, levelUp), (XPManager.instance.level, PlayerPrefs.GetInt("Level_Sting"), XPManager.instance.levelUp));
		Assert.Equal(newXp, PlayerPrefs.GetFloat("Experience_Sting"), 4);
	}

	[Fact]
	public void TwoOrbsPickedUpTogetherEachGoBackToTheirOwnPlace()
	{
		Run();
		GameObject[] orbs = GameObject.FindGameObjectsWithTag("Rage");
		Ahead(orbs[0], 4);
		Ahead(orbs[1], 6);
		// Child 0's world position is taken before the pickup, to compare against where each orb's
		// child ends up after it.
		Vector3[] start = { orbs[0].transform.GetChild(0).position, orbs[1].transform.GetChild(0).position };
		Play.Do("wait 1");
		// Each orb adds 0.005, so two orbs give 0.01.
		Assert.Equal(0.01f, RageManager.instance.rageSlider.sliderValue, 4);
		for (int i = 0; i < 2; i++) Assert.Equal(0f, Vector3.Distance(start[i], orbs[i].transform.GetChild(0).position), 3);
	}

	[Fact]
	public void AGemIsSavedAtOnceAnOrbFillsTheMeterAndTheChestPaysATreasure()
	{
		Run();
		SpawnAssets spawn = Engine.FindAll<SpawnAssets>()[0];
		Ahead(spawn.gem, 4);
		Ahead(GameObject.FindWithTag("Rage"), 8);
		Play.Do("wait 0.4");
		// The gem total is already saved in PlayerPrefs during the run, with no game over needed,
		// and matches the live count.
		Assert.Equal((6, 6), (Coins.gemCount, PlayerPrefs.GetInt("GemTotal")));
		Assert.Equal(0.005f, RageManager.instance.rageSlider.sliderValue, 4);
		Ahead(spawn.chest, 4);
		Play.Do("wait 0.3");
		Assert.False(spawn.chest.activeSelf);
		// Seed 0 rolls coins, not the one-in-ten gem.
		Assert.Equal((15, 6), (Coins.coinCount, PlayerPrefs.GetInt("GemTotal")));
	}

	[Theory]
	[InlineData("Protection")]
	[InlineData("FrenziedBlade")]
	[InlineData("SwiftRunner")]
	[InlineData("KingOfThieves")]
	[InlineData("FavorOfGods")]
	[InlineData("Faedora")]
	public void AFullMeterAndADoubleTapStartTheSavedAbilityWhichEndsWithTheMeter(string ability)
	{
		Run(("RageAbility", ability));
		// 0.996 plus one orb's 0.005 passes 1, so the orb placed next fills the meter before the
		// double tap.
		RageManager.instance.rageSlider.sliderValue = 0.996f;
		Ahead(GameObject.FindWithTag("Rage"), 4);
		Play.Do("wait 0.2", "doubletap", "wait 1.2");
		float score = ScoreManager.instance.score;
		switch (ability) {
			case "Protection":
				Meet("Goblin");
				Play.Do("wait 0.5");
				// The goblin's hit is absorbed: the hero keeps running and the protection is used
				// up.
				Assert.Equal(("Running", false), (Hero.state, Hero.protection));
				break;
			case "FrenziedBlade":
				// A level-5 goblin dies without a tap, which it would not do against the default
				// weapon.
				Enemy e = Meet("Goblin", 5);
				Play.Do("wait 0.5");
				Assert.True(e.Dead);
				break;
			case "KingOfThieves":
				Meet("Goblin");
				Play.Do("tap", "wait 0.5");
				// A single tapped kill pays 3 coins instead of the usual 1.
				Assert.Equal(3, Coins.coinCount);
				break;
			case "Faedora":
				Assert.Equal(6, PlayerPrefs.GetInt("GemTotal"));
				break;
			default:
				TrackPool.instance.Frozen = true;
				Play.Do("wait 6");
				// Over 6 seconds the ranges mean about 2000 points a second for SwiftRunner (11900
				// to 12100) and about 3000 for FavorOfGods (17900 to 18100).
				Assert.InRange(ScoreManager.instance.score - score, ability == "SwiftRunner" ? 11900 : 17900, ability == "SwiftRunner" ? 12100 : 18100);
				if (ability == "FavorOfGods") Assert.Equal((60f, true), (Hero.running_speed, Hero.invincible));
				break;
		}
		// The long wait lets the meter drain to zero, which must end whichever ability is running
		// and clear every one of its flags.
		TrackPool.instance.Frozen = true;
		Play.Do("wait 15");
		Assert.Equal(0f, RageManager.instance.rageSlider.sliderValue);
		Assert.False(Hero.protection || Hero.frenziedBlade || Hero.kingOfThieves || Hero.invincible || ScoreManager.instance.swift || ScoreManager.instance.invincible || Coins.thief);
		Assert.True(RageManager.instance.canAddRage);
	}

	/// <summary>Death count before this death, gems, the offer's price, and whether the click revives.</summary>
	[Theory]
	[InlineData(0, 5, 1, true)]
	[InlineData(3, 5, 5, true)]
	[InlineData(3, 4, 5, false)]
	[InlineData(6, 30, 30, true)]
	public void TheReviveCostsGemsByDeathCountAndPutsTheHeroAheadAfterACountdown(int deaths, int gems, int price, bool revived)
	{
		Run(("GemTotal", gems));
		// Set before the goblin kills the hero, so the offer is priced for this death count: the
		// rows expect 0 to cost 1, 3 to cost 5 and 6 to cost 30.
		Player_Life.instance.deathCount = deaths;
		Meet("Goblin");
		Play.Do("wait 1.5");
		Assert.Contains("gemLabel: x" + price + "\n", Play.Do("show"));
		// The z taken at death must be passed once the revive puts the hero back, which the assert
		// at 0.5 seconds checks.
		float z = Hero.transform.position.z;
		Play.Do("click Button_GemRevive");
		if (!revived) {
			Assert.Equal("panels: UI_Game, UI_GameOver, Panel_NoGems", Play.Panels());
			Assert.Equal(gems, PlayerPrefs.GetInt("GemTotal"));
			return;
		}
		Assert.Equal(gems - price, PlayerPrefs.GetInt("GemTotal"));
		// The countdown shows 3 at 0.5 seconds and 1 at 2.5 seconds. A second later the hero runs
		// again, no longer invincible.
		Assert.Contains("countDownNumber: 3\n", Play.Do("wait 0.5", "show"));
		Assert.True(Hero.invincible && Hero.transform.position.z > z);
		Assert.Contains("countDownNumber: 1\n", Play.Do("wait 2", "show"));
		Play.Do("wait 1");
		Assert.Equal(("Running", true, false), (Hero.state, Hero.revive, Hero.invincible));
		Assert.Equal("panels: UI_Game", Play.Panels());
	}

	[Theory]
	[InlineData("Button_SkipSaveMe")]
	[InlineData("Button_GemRevive", "Button_NoGems")]
	public void DecliningTheReviveGoesToTheResults(params string[] buttons)
	{
		Run(("GemTotal", 0));
		Meet("Goblin");
		Play.Do("wait 1.5");
		// The second row first tries the gem revive with no gems, which opens the no-gems panel,
		// then declines there.
		foreach (string b in buttons) Play.Do("click " + b);
		Play.Do("wait 1.5");
		Assert.Equal("panels: UI_GameOver, Panel_Results", Play.Panels());
		Assert.Equal("Idle", Hero.state);
	}

	/// <summary>A kill crosses into the level; at game over its reward is saved, and CoinManager keeps the same totals for its next save.</summary>
	[Theory]
	[InlineData(1, "CoinTotal", 151)]
	[InlineData(2, "GemTotal", 6)]
	public void ALevelReachedInARunPaysItsRewardAtGameOver(int level, string key, int total)
	{
		// Experience 0.99 makes the first kill cross into the next level. CoinTotal starts at 100,
		// so the first row's 151 includes the level reward.
		Run(("Level_Sting", level), ("Experience_Sting", 0.99f), ("CoinTotal", 100));
		Meet("Goblin");
		Play.Do("tap", "wait 0.5");
		Assert.Equal(level + 1, PlayerPrefs.GetInt("Level_Sting"));
		// A level-5 golem ends the run, so the reward saved at game over can be checked.
		Meet("Golem", 5);
		Play.Do("wait 1.5", "click Button_SkipSaveMe", "wait 12");
		Assert.Contains("levelUpAssets0: Level " + (level + 1) + "!", Play.Do("show"));
		Assert.Equal(total, PlayerPrefs.GetInt(key));
		// CoinManager must hold the same totals as the save; otherwise its next save would write
		// stale values over the reward.
		Assert.Equal((PlayerPrefs.GetInt("CoinTotal"), PlayerPrefs.GetInt("GemTotal")), (Coins.coinTotal, Coins.gemCount));
	}
}
