/*
 * Plays Nimus's chases, the boss fight, the final cutscene, the nightmare loop and the cutscene
 * viewer end to end through the Play host. Each test starts a returning player from saved
 * preferences. Most then clear every piece of obstacles and enemies, make the hero invincible and
 * force drawing to a level's end piece with EndLevel. Tests poll live state with Play.Until and
 * assert on it: controller states, battle counters, enabled cameras, the played-sound list,
 * positions, PlayerPrefs and physics layer settings. The static properties read the singletons
 * again on every access, so no test keeps an instance from an earlier run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Nimus's chases, the boss fight, the final cutscene, nightmare loops, the cutscene viewer, camera and music.</summary>
public class NimusTests
{
	/// <summary>
	/// Getter rather than a field: each use reads the current instance, so nothing is cached across
	/// tests.
	/// </summary>
	static Player_Controller Hero { get { return Player_Controller.instance; } }
	static TrackPool Pool { get { return TrackPool.instance; } }
	static NimusBattleManager Battle { get { return NimusBattleManager.instance; } }
	/// <summary>
	/// The sound names played so far; tests search or count names in this list rather than checking
	/// when a sound played.
	/// </summary>
	static IReadOnlyList<string> Sounds { get { return AudioSound.instance.audio.Played; } }

	/// <summary>A returning Sting with six lives in the menu (the fly-by skipped).</summary>
	static void Menu(params (string, object)[] more)
	{
		// The caller's pairs come after the two defaults, so Run(("GemTotal", 5)) hands Returning
		// three pairs.
		Play.Returning([("Tutorial", 1), ("Life_Sting", 6), .. more]);
		Play.Do("wait 0.5", "tap");
	}

	/// <summary>
	/// The run, handed to the hero: no obstacle or enemy is drawn on any piece, and he is invincible,
	/// so he takes each corner by himself.
	/// </summary>
	static void Run(params (string, object)[] more)
	{
		// Go clicks Button_Play on the menu, so it must run after Menu.
		Menu(more);
		Go();
	}

	static void Go()
	{
		// 4.6 s is the 1.1 + 3.5 s that RunTests waits from Play until the hero is Running, so the
		// clearing below happens once the run is handed over.
		Play.Do("click Button_Play", "wait 4.6");
		// Entries are deactivated and then removed from the lists. A piece that is activated later
		// therefore has nothing left to pick one of (see TrackPieceTests).
		foreach (PiecePrefab p in Engine.FindAll<PiecePrefab>(true)) {
			foreach (List<GameObject> list in new[] { p.Obstacles, p.Enemies }) {
				foreach (GameObject g in list) g.SetActive(false);
				list.Clear();
			}
		}
		Hero.invincible = true;
	}

	/// <summary>Drawing jumps to this level with its time out: its end piece comes next, then the level after it.</summary>
	static void EndLevel(int level)
	{
		// With the time at zero the level counts as over. EndLevel(4), for example, makes level
		// 4's end piece come next and then level 5, where the boss fight asserts RealLevel 5.
		Pool.CurrentLevel = level;
		Pool.CurrentTime = 0;
	}

	/// <summary>
	/// List.Find returns null when no transform has the name, so a missing name fails the test at
	/// .gameObject; with duplicate names the first one found wins.
	/// </summary>
	static GameObject Named(string name) { return Engine.FindAll<Transform>(true).Find(t => t.name == name).gameObject; }

	static Nimus_Controller Nimus(string name) { return Named(name).GetComponent<Nimus_Controller>(); }

	[Fact]
	public void Nimus1RunsAheadThenNimus2TauntsKeepsHisDistanceJumpsCheersAndVanishes()
	{
		Run();
		Nimus_Controller first = Nimus("Nimus1"), second = Nimus("Nimus2");
		Assert.Contains("nimus_CatchMe", Sounds);
		// Nimus1 is already 30 to 80 units ahead in z when the run is handed over.
		Assert.InRange(first.transform.position.z - Hero.transform.position.z, 30, 80);
		Play.Until(() => !first.gameObject.activeSelf, 10);
		// When he vanishes he is parked at z -100 rather than left where he stopped.
		Assert.Equal(-100f, first.transform.position.z);
		EndLevel(2);
		Play.Until(() => second.state == "Running");
		// Nimus2 only starts once his end piece is drawn, which EndLevel(2) brings about.
		Assert.Equal("Castle_End", second.current_piece.name);
		Assert.Contains("thiefButARat", Sounds);
		// Every Nimus has started, and enemies and Nimus still pass through each other.
		Assert.True(Physics.GetIgnoreLayerCollision(10, 12));
		Play.Do("wait 0.5");
		// Half a second later he keeps a gap of 30 to 35 units to the hero.
		Assert.InRange(Vector3.Distance(second.transform.position, Hero.transform.position), 30, 35);
		// ground is his height when he starts running; top records the highest y seen on each poll
		// until he cheers.
		float ground = second.transform.position.y, top = ground;
		Play.Until(() => { top = Math.Max(top, second.transform.position.y); return second.isCheering; });
		// His jump, at a speed of 1 against gravity, climbs 1 / (2 * 9.81).
		Assert.InRange(top - ground, 0.03f, 0.07f);
		Play.Until(() => !second.gameObject.activeSelf, 7);
		Assert.Equal(2, Sounds.Count(s => s == "frontFlip"));
		// Once he vanishes he is put back under his end piece, the same parent the restart test
		// checks.
		Assert.Same(Named("Castle_End").transform, second.transform.parent);
	}

	[Fact]
	public void NimusIsResetWhenThePieceHeRunsOnIsRecycled()
	{
		Run();
		EndLevel(2);
		Nimus_Controller second = Nimus("Nimus2");
		Play.Until(() => second.state == "Running");
		GameObject trigger = Named("NimusTrigger");
		// While running he has no parent, so recycling the piece would not move him with it.
		Assert.Null(second.transform.parent);
		Play.Do("key escape", "click Button_Restart", "click Button_YesRestart");
		// Restarting recycles Castle_End, and that puts him back under it with his trigger
		// switched off.
		Assert.Same(Named("Castle_End").transform, second.transform.parent);
		Assert.False(trigger.activeSelf);
	}

	[Fact]
	public void TheHubStartsTheFightSixBombsThenATapHitsNimusAndFortySecondsOfLasersLaterASecondEndsIt()
	{
		Run();
		EndLevel(4);
		Nimus_Controller boss = Battle.nimus.GetComponent<Nimus_Controller>();
		Play.Until(() => Hero.state == "Hub");
		// Reaching the hub swaps the follow camera for HubCamera1; the tuple checks both flags at
		// once.
		Assert.Equal((false, true), (Camera_FollowPlayer.instance.GetComponent<Camera>().enabled, Named("HubCamera1").GetComponent<Camera>().enabled));
		Play.Until(() => boss.bossFight);
		Assert.Equal(("Running", 5), (Hero.state, Pool.RealLevel));
		GameObject target = Named("Target");
		// The target only shows after the bombs, within 40 s; the next line checks that six were
		// tossed.
		Play.Until(() => target.activeSelf, 40);
		Assert.Equal(6, Battle.bombTossCount);
		Play.Do("tap", "wait 2");
		Assert.Equal((1, false), (Battle.hitCount, Physics.GetIgnoreLayerCollision(9, 14)));
		Play.Until(() => target.activeSelf, 50);
		// The second target only comes after at least 40 s of lasers.
		Assert.True(Battle.laserTimer >= 40);
		Play.Do("tap", "wait 2.1");
		// Ending the fight sets the hero's speed to 60.
		Assert.Equal((2, 60f, true), (Battle.hitCount, Hero.running_speed, Physics.GetIgnoreLayerCollision(9, 14)));
		Assert.Contains("nimusEnough", Sounds);
	}

	[Fact]
	public void ABombThatHitsNothingIsPutBackOnNimusAfterTwoSeconds()
	{
		Run();
		EndLevel(4);
		Play.Until(() => Battle.bombTossCount == 1, 40);
		GameObject bomb = Array.Find(Battle.bombs, b => b.activeSelf);
		// Moving the bomb 1000 units up makes sure it touches nothing before it is taken back.
		bomb.transform.position += Vector3.up * 1000;
		Play.Do("wait 1.9");
		// At 1.9 s the bomb is still loose, so it is taken back only in the next 0.2 s, at about 2
		// s.
		Assert.Null(bomb.transform.parent);
		Play.Until(() => !bomb.activeSelf, 0.2f);
		// A bomb taken back sits 2 units above Nimus with gravity off until it is tossed again.
		Assert.Equal((Battle.nimus.transform, new Vector3(0, 2, 0), false), (bomb.transform.parent, bomb.transform.localPosition, bomb.rigidbody.useGravity));
	}

	[Fact]
	public void ARevivalOnLevel5PutsNimusAheadOnTheNextPieceAndRestartsTheBombs()
	{
		// Five gems are enough for Button_GemRevive.
		Run(("GemTotal", 5));
		EndLevel(4);
		Nimus_Controller boss = Battle.nimus.GetComponent<Nimus_Controller>();
		Play.Until(() => Battle.bombTossCount == 1, 40);
		// Invincibility is dropped and one life is left, so the next hit from a bomb kills.
		Hero.invincible = false;
		Player_Life.instance.lifeCount = 1;
		Play.Until(() => Hero.state == "Dead");
		Play.Do("wait 1.2", "click Button_GemRevive");
		// Right after the revive Nimus has no state and is cheering.
		Assert.Equal((null, true), (boss.state, boss.isCheering));
		Assert.Same(Hero.current_piece, boss.current_piece);
		// Precision 1 compares to one decimal place.
		Assert.Equal(Hero.current_piece.nimusRevivePoint.position.z, boss.transform.position.z, 1);
		Play.Do("wait 3.5");
		// After 3.5 s he runs again and the toss count is back at 0, so the next bomb counts as
		// toss 1 again.
		Assert.Equal(("Running", 0), (boss.state, Battle.bombTossCount));
		Play.Until(() => Battle.bombTossCount == 1, 4);
	}

	[Fact]
	public void TheCutsceneTriggerStartsTheFinalCutsceneOnceAndSwipesDefeatNimus()
	{
		Run();
		EndLevel(5);
		// EndLevel(5) leads to real level 6, and this is where BossCamera takes over the main
		// camera.
		Play.Until(() => Pool.RealLevel == 6);
		Play.Do("wait 0.1");
		Assert.Equal(Named("BossCamera").transform.position, Camera.main.transform.position);
		Play.Until(() => Named("UI_Cutscene").activeSelf, 20);
		// While the cutscene plays, the hero has no state and is parked at y -1000.
		Assert.Equal((null, -1000f), (Hero.state, Hero.transform.position.y));
		Play.Do("swipe down", "wait 12.6");
		// After the first swipe and 12.6 s, the second swipe prompt is up.
		Assert.True(CutsceneManager.instance.swipes[1].gameObject.activeInHierarchy);
		Play.Do("swipe up", "wait 7");
		// The second swipe saves both keys and hides Nimus.
		Assert.Equal((true, true, true, false), (PlayerPrefs.HasKey("KillNimus"), PlayerPrefs.HasKey("NimusKing"), Battle.nimusDefeated, Battle.nimus.gameObject.activeSelf));
		Play.Do("wait 4");
		Assert.Equal(("Running", 6), (Hero.state, Pool.RealLevel));
		// Assert.Single with a predicate: nimus_TheEnd was played exactly once, however long the
		// cutscene ran.
		Assert.Single(Sounds, s => s == "nimus_TheEnd");
		// The run resumes on level 6 with the follow camera back at about 20 units from its
		// target.
		Assert.InRange(Vector3.Distance(Camera.main.transform.position, Camera_FollowPlayer.instance.target.position), 19, 21);
	}

	[Fact]
	public void AfterTheBossLevelsTheTrackLoopsInNightmareModeUntilANewGame()
	{
		Run();
		EndLevel(6);
		Play.Until(() => GameManager.instance.nightmareMode, 10);
		// Past level 6 the track loops: level 4 is marked lastlevel and drawing restarts at level
		// 1.
		Assert.Equal((true, 1), (Pool.Levels[4].lastlevel, Pool.CurrentLevel));
		Play.Until(() => RenderSettings.fogColor.Equals(Pool.Levels[1].nightmareFog));
		// Nightmare runs go at the speed cap from the start.
		Assert.Equal(Hero.running_speed_cap, Hero.running_speed);
		EndLevel(2);
		Play.Until(() => Hero.current_piece.name == "Castle_End");
		Play.Do("wait 0.5");
		// In nightmare mode Nimus2 stays hidden on Castle_End, and nightmare plays instead of his
		// taunt.
		Assert.False(Nimus("Nimus2").gameObject.activeInHierarchy);
		Assert.Contains("nightmare", Sounds);
		Assert.DoesNotContain("thiefButARat", Sounds);
		EndLevel(4);
		Play.Until(() => Pool.CurrentLevel != 4);
		// At the end of level 4 drawing goes back to level 1 rather than on to 5.
		Assert.Equal(1, Pool.CurrentLevel);
		Play.Do("key escape", "click Button_Restart", "click Button_YesRestart");
		// Only a new game clears nightmare mode and the lastlevel flag.
		Assert.Equal((false, false), (GameManager.instance.nightmareMode, Pool.Levels[4].lastlevel));
	}

	[Fact]
	public void TheViewerPlaysEachSceneCutsceneAndItsButtonsLoadTheScenes()
	{
		Host.Start(true);
		Vector3 start = Camera.main.transform.position;
		UILabel play = Named("Label_Play").GetComponent<UILabel>();
		Play.Do("click Play", "wait 2");
		// While a cutscene plays, the Play label is empty and the camera moves.
		Assert.Null(play.text);
		Assert.NotEqual(start, Camera.main.transform.position);
		Play.Do("wait 13.1");
		// After about 15 s in all, the scene-0 cutscene ends and the label is back.
		Assert.Equal("Play", play.text);
		Play.Do("click NextScene", "click Play", "wait 1.1");
		// In scene 1 the cutscene runs at a quarter of normal time.
		Assert.Equal((1, 0.25f), (Application.loadedLevel, Time.timeScale));
		Play.Do("wait 15", "click Restart");
		// Restart reloads the same scene and sets the time scale back to 1.
		Assert.Equal((1, 1f), (Application.loadedLevel, Time.timeScale));
		Play.Do("click PreviousScene");
		Assert.Equal(0, Application.loadedLevel);
		for (int i = 0; i < 6; i++) Play.Do("click NextScene");
		// Six NextScene clicks from scene 0 lead to scene 6, one scene per click.
		Assert.Equal(6, Application.loadedLevel);
	}
}
