/*
 * Plays runs from Button_Play to game over on the generated track. Menu restores a returning
 * player and waits out the fly-by. Run also starts the run and clears every piece's obstacles,
 * enemies and on-track decorations. Next then redraws the chain ahead of the hero so that the
 * following piece has a chosen turn type and obstacle, On turns the hero's position into along and
 * right coordinates on a piece, and Until polls for up to 10 s. Tests steer with swipes, taps,
 * tilts and keys through Play.Do and assert on controller state, lives, pool levels, panels and
 * saved PlayerPrefs.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>A run from Button_Play to game over, played through the host on the generated track.</summary>
public class RunTests
{
	static Player_Controller Hero { get { return Player_Controller.instance; } }
	static TrackPool Pool { get { return TrackPool.instance; } }

	/// <summary>A returning Sting with these lives, tutorial done unless asked, after the fly-by.</summary>
	static void Menu(int lives, bool tutorial, params (string, object)[] more)
	{
		// A true tutorial flag leaves out the Tutorial pref so the tutorial plays. Menu(2, false)
		// passes ("Life_Sting", 2) then ("Tutorial", 1), then the extras. The (object) cast makes
		// the array hold (string, object) pairs so it can be spread; new[] would otherwise infer
		// (string, int).
		Play.Returning([("Life_Sting", lives), .. tutorial ? [] : new[] { ("Tutorial", (object)1) }, .. more]);
		// Eleven seconds let the fly-by run out, where NimusTests skips it with a tap.
		Play.Do("wait 11");
	}

	/// <summary>A run just handed to the hero, on the start piece, with no obstacle, enemy, rope, tree or state changer on any piece.</summary>
	static void Run(int lives = 1, params (string, object)[] more)
	{
		Menu(lives, false, more);
		// 4.6 s is the 1.1 + 3.5 s after which the first test sees the hero Running.
		Play.Do("click Button_Play", "wait 4.6");
		foreach (PiecePrefab p in Engine.FindAll<PiecePrefab>(true)) {
			// Unlike the Nimus helper this also clears DecorationsOnTrack, which the summary says
			// holds ropes, trees and state changers.
			foreach (List<GameObject> list in new[] { p.Obstacles, p.Enemies, p.DecorationsOnTrack }) {
				foreach (GameObject g in list) g.SetActive(false);
				list.Clear();
			}
		}
	}

	[Fact]
	public void PlayCountsTheGameAndHandsTheRunToTheHeroAfterTheFlyOut()
	{
		Menu(1, false);
		Play.Do("click Button_Play", "wait 1.1");
		Assert.Equal((1, "IntroForward"), (PlayerPrefs.GetInt("TotalGames"), Hero.state));
		Play.Do("wait 3.5");
		Assert.Equal(("Running", 30f), (Hero.state, Hero.running_speed));
		Assert.Equal("panels: UI_Game", Play.Panels());
		Play.Do("wait 2");
		Assert.InRange(Hero.running_speed, 40f, 40.1f);
	}

	[Fact]
	public void TheHeroFollowsTheLinkedPiecesThoseBehindAreRecycledAndTheScoreCounts()
	{
		Run();
		PiecePrefab start = Hero.current_piece, next = Next(TriggerState.none);
		Until(() => Hero.current_piece == next);
		// Three pieces are linked ahead of the one the hero has moved on to.
		PiecePrefab p = next;
		// Each step calls GetComponent on NextPath, so fewer than three linked pieces would throw
		// and fail the test.
		for (int i = 0; i < 3; i++) p = p.NextPath.GetComponent<PiecePrefab>();
		float score = ScoreManager.instance.score;
		Play.Do("wait 1");
		Assert.False(start.gameObject.activeSelf);
		Assert.InRange(On(next).right, -0.01f, 0.01f);
		// About 1000 points per second at the base rate; RunAgain checks the same band.
		Assert.InRange(ScoreManager.instance.score - score, 980, 1020);
		Hero.running_speed = 59.99f;
		Play.Do("wait 0.1");
		// 59.99 becomes exactly 60 and goes no further.
		Assert.Equal(60f, Hero.running_speed);
	}

	[Fact]
	public void ASwipeTurnsTheHeroAtACorner()
	{
		Run();
		PiecePrefab corner = Next(TriggerState.turnLeft);
		Until(() => Hero.inTurn);
		Play.Do("swipe left", "wait 1");
		Assert.Equal("Running", Hero.state);
		Assert.Same(corner.NextPath, Hero.current_piece.transform);
		// About 270 degrees of yaw after the left turn.
		Assert.InRange(Hero.transform.eulerAngles.y, 265f, 275f);
	}

	[Fact]
	public void AtAForkARightSwipeTakesTheRightBranchAndALeftOneDropsIt()
	{
		foreach (string swipe in new[] { "right", "left" }) {
			Run();
			PiecePrefab fork = Next(TriggerState.turnLeftOrRight), right = fork.NextPathRight.GetComponent<PiecePrefab>();
			// The level's time is out: the end piece is linked after the fork and drawing moves on.
			Pool.CurrentTime = 0;
			Until(() => Hero.inTurn);
			// At the fork the level already reads 2: the end piece is drawn after the fork and
			// drawing has moved on.
			Assert.Equal(2, Pool.CurrentLevel);
			PiecePrefab straight = fork.NextPath.GetComponent<PiecePrefab>();
			Play.Do("swipe " + swipe, "wait 1.5");
			Assert.Equal(("Running", true), (Hero.state, Hero.character_controller.isGrounded));
			// After 1.5 s the hero is 30 to 60 units along the piece he turned onto, and is
			// grounded on it.
			Assert.InRange(On(Hero.current_piece).along, 30, 60);
			if (swipe == "right") {
				Assert.Same(right, Hero.current_piece);
				Assert.False(straight.gameObject.activeSelf);
				// Taking the right branch puts drawing back on level 1.
				Assert.Equal(1, Pool.CurrentLevel);
				// The clock is back between 57 and 60, so it was restarted rather than left at 0.
				Assert.InRange(Pool.CurrentTime, 57f, 60f);
			} else {
				Assert.Same(straight, Hero.current_piece);
				Assert.False(right.gameObject.activeSelf);
				Assert.Equal(2, Pool.CurrentLevel);
			}
		}
	}

	[Fact]
	public void JumpSlideAndTiltGetPastTheirObstacles()
	{
		Run();
		foreach ((string obstacle, string move) in new[] { ("Wall", "swipe up"), ("Beam", "swipe down"), ("DeathWall", "tilt -1") }) {
			PiecePrefab piece = Next(TriggerState.none, obstacle);
			// Each move is made at 18 units along the piece, and the piece counts as passed at 50.
			Until(() => On(piece).along > 18);
			Play.Do(move, "wait 0.3");
			// The jump must lift him more than 3 units above the piece's start node within 0.3 s.
			if (obstacle == "Wall") Assert.Equal(("Jump", true), (Hero.sub_state, Hero.transform.position.y > piece.StartNode.transform.position.y + 3));
			// A slide halves the controller's height to 1; the attack test sees it back at 2.
			if (obstacle == "Beam") Assert.Equal(("Slide", 1f), (Hero.sub_state, Hero.character_controller.height));
			// A full left tilt moves him 2 units left of the path, which On reports as right = -2.
			if (obstacle == "DeathWall") Assert.Equal(-2f, On(piece).right, 3);
			Until(() => On(piece).along > 50);
			Play.Do("tilt 0");
			// Tilt is set back to 0 so the next obstacle starts centred, and one life left proves
			// nothing hit him.
			Assert.Equal(("Running", true, 1), (Hero.state, Hero.character_controller.isGrounded, Player_Life.instance.lifeCount));
		}
	}

	[Fact]
	public void ATapInASlideAttacksStandingUp()
	{
		Run();
		Play.Do("swipe down", "wait 0.1", "tap", "wait 0.1");
		// The attack restores the standing height of 2 with the centre at 1.
		Assert.Equal(("Attack", 2f, 1f), (Hero.sub_state, Hero.character_controller.height, Hero.character_controller.center.y));
	}

	[Fact]
	public void TheFirstJumpTriggerOfACaveForbidsJumpsAndTheSecondAllowsThemAgain()
	{
		Run();
		PiecePrefab piece = Next(TriggerState.none, "Cave");
		Until(() => On(piece).along > 12);
		Play.Do("swipe up");
		// At 12 units the first jump trigger has been passed: the swipe does nothing and canJump
		// is false.
		Assert.Equal(("Grounded", false), (Hero.sub_state, Hero.canJump));
		Until(() => On(piece).along > 36);
		Play.Do("swipe up");
		// By 36 units the second trigger has allowed jumps again.
		Assert.Equal("Jump", Hero.sub_state);
	}

	[Fact]
	public void AJumpIntoARopeSwingsTheHeroAndCountsTheSwingAGroundedPassDoesNot()
	{
		Run();
		PiecePrefab piece = Next(TriggerState.none, "Rope");
		Until(() => On(piece).along > 26);
		Play.Do("swipe up");
		Until(() => Hero.state == "RopeSwing");
		// The swing is counted as soon as the rope catches him.
		Assert.Equal(1, StatsManager.instance.swingCount);
		Play.Do("wait 0.5");
		Assert.Equal(("RopeSwing", "RopeNode"), (Hero.state, Hero.transform.parent.name));
		Until(() => Hero.state == "Running" && Hero.character_controller.isGrounded);
		// After the swing he leaves the rope and is grounded with no parent.
		Assert.Null(Hero.transform.parent);
		piece = Next(TriggerState.none, "Rope");
		Until(() => On(piece).along > 56);
		// Running past a second rope without jumping leaves the count at 1.
		Assert.Equal(("Running", 1), (Hero.state, StatsManager.instance.swingCount));
	}

	[Fact]
	public void EffectsSwitchedOffAndOnAgainComeBackOnAPieceLaidAgain()
	{
		string[] effects = { "click Button_Options", "click Checkbox_Graphics", "click Button_BackOptions" };
		Menu(1, false);
		// The graphics checkbox is clicked once from the menu before playing, turning effects off.
		Play.Do(["click Button_Menu", .. effects, "click Button_Home", "click Button_Play", "wait 4.6"]);
		PiecePrefab piece = Next(TriggerState.none);
		// GetComponentsInChildren(true) includes inactive children, so Sparks can be found while
		// it is off.
		Func<string, GameObject> child = name => Array.Find(piece.GetComponentsInChildren<Transform>(true), t => t.name == name).gameObject;
		// Every object that the game names stays, the rest go.
		Assert.Equal((true, true, true, false), (child("Waterfall").activeSelf, child("flame").activeSelf, child("LightFX").activeSelf, child("Sparks").activeSelf));
		// The same three clicks from the menu after pausing turn the effects back on before the
		// next game.
		Play.Do(["key escape", "click Button_MenuPause", "click Button_YesMenu", .. effects, "click Button_PlayGameFromMenu", "wait 4.6"]);
		// Each Next drops the chain and draws again until the pool hands back this same piece
		// object. The loop never ends if that piece is never drawn again.
		while (Next(TriggerState.none) != piece) { }
		Assert.Equal((true, true), (child("Waterfall").activeInHierarchy, child("Sparks").activeInHierarchy));
	}

	[Fact]
	public void TheTutorialsLevelSwitchHandsTheHeroToLevelOneAtFullSpeed()
	{
		Menu(1, true);
		Play.Do("click Button_Play", "wait 4.6");
		PiecePrefab p = Hero.current_piece, end = Pool.Levels[0].Sections[7];
		while (p.NextPath != null) p = p.NextPath.GetComponent<PiecePrefab>();
		// Each pass draws a piece from the pool, links it after p and steps onto it, stopping when
		// the piece drawn is level 0's section 7. This loops forever if that piece never comes.
		for (PiecePrefab n; p != end; p = n) p.NextPath = (n = Pool.GetNextPiece(p, false)).transform;
		Hero.current_piece = end;
		Hero.node = 0;
		// The hero is moved onto the end piece's first node, one unit up, so the level switch is
		// reached at once.
		Hero.transform.position = end.StartNode.transform.position + Vector3.up;
		// The tutorial runs at 30; the switch to level 1 turns on canTrackSpeed, and that brings
		// the speed to 40.
		Assert.Equal(30f, Hero.running_speed);
		Until(() => Pool.RealLevel == 1);
		Assert.True(Hero.canTrackSpeed);
		Assert.InRange(Hero.running_speed, 40f, 40.1f);
	}

	[Fact]
	public void AWallStunsWhileLivesLastAndTakesTheLastOne()
	{
		Run(2);
		Assert.Equal(2, Player_Life.instance.lifeCount);
		Next(TriggerState.none, "Wall");
		Until(() => Hero.state != "Running");
		Assert.Equal(("Stunned", 1), (Hero.state, Player_Life.instance.lifeCount));
		Play.Do("wait 1.1");
		Assert.Equal("Running", Hero.state);
		Next(TriggerState.none, "Wall");
		Until(() => Hero.state != "Running");
		Play.Do("wait 0.1");
		// With no life left the same wall kills him.
		Assert.Equal(("Dead", 0), (Hero.state, Player_Life.instance.lifeCount));
	}

	[Fact]
	public void ACliffOrADeathWallEndsTheRunWhateverTheLives()
	{
		foreach (string end in new[] { "Cliff", "DeathWall" }) {
			Run(3);
			// A cliff only comes on a right-turn piece, so that type is drawn for it.
			PiecePrefab piece = Next(end == "Cliff" ? TriggerState.turnRight : TriggerState.none, end);
			Until(() => Hero.state != "Running");
			Play.Do("wait 0.5");
			// Three lives make no difference: both end the run and freeze the pool.
			Assert.Equal((0, true), (Player_Life.instance.lifeCount, Pool.Frozen));
			// Only the cliff drops him more than 5 units below the piece's start.
			Assert.Equal(end == "Cliff", Hero.transform.position.y < piece.StartNode.transform.position.y - 5);
			Play.Do("wait 0.6");
			Assert.Equal("Idle", Hero.state);
			Assert.Contains("Panel_Revive", Play.Panels());
		}
	}

	[Fact]
	public void GameOverSavesTheRunsStatsKeepsTheBestScoreAndPutsTheHeroBackOnTheStartPiece()
	{
		foreach (int best in new[] { 100, 1000000 }) {
			Run(1, ("Score", best), ("TotalKills", 4), ("CoinTotal", 10));
			StatsManager.instance.killCount = 2;
			CoinManager.instance.coinCount = 7;
			// CoinTotal is saved as 17, 10 + 7, only because the test adds the 7 itself. The save
			// writes coinTotal as it stands and does not add coinCount again.
			CoinManager.instance.coinTotal += 7;
			Next(TriggerState.none, "DeathWall");
			Until(() => Pool.Frozen);
			Play.Do("wait 1.1");
			Assert.Contains("Panel_Revive", Play.Panels());
			Play.Do("wait 5");
			Assert.Contains("Panel_Results", Play.Panels());
			Play.Do("wait 1");
			int score = ScoreManager.instance.endScore;
			// Kills are 4 + 2 = 6 in total and 2 as a best; the run's 7 coins are both the best
			// and the coin stat.
			Assert.Equal((2, 6, 17, 7, 7, score), (PlayerPrefs.GetInt("MostKills"), PlayerPrefs.GetInt("TotalKills"), PlayerPrefs.GetInt("CoinTotal"), PlayerPrefs.GetInt("MostCoins"), PlayerPrefs.GetInt("TotalCoinsStat"), PlayerPrefs.GetInt("ChallengeScore")));
			// Game over puts the hero back, idle, at (0, 3, -125) on level 1's first section.
			Assert.Equal(("Idle", new Vector3(0, 3, -125), Pool.Levels[1].Sections[0]), (Hero.state, Hero.transform.position, Hero.current_piece));
			Until(() => GameObject.Find("Button_RunAgain") != null);
			Assert.Equal(score.ToString(), GameObject.Find("gameOverAssets2").GetComponent<UILabel>().text);
			Assert.Equal(Math.Max(best, score), PlayerPrefs.GetInt("Score"));
		}
	}

	[Fact]
	public void RunAgainStartsANewRunAtTheBaseScoreRate()
	{
		Run();
		// A run past a million points scores three times over.
		ScoreManager.instance.multiplier = 3;
		Next(TriggerState.none, "DeathWall");
		Until(() => Pool.Frozen);
		Play.Do("wait 6");
		Until(() => GameObject.Find("Button_RunAgain") != null);
		Play.Do("click Button_RunAgain");
		Until(() => Hero.state == "Running");
		Assert.Equal(2, PlayerPrefs.GetInt("TotalGames"));
		float score = ScoreManager.instance.score;
		Play.Do("wait 1");
		// Still about 1000 points per second, so RunAgain has put the multiplier back from 3.
		Assert.InRange(ScoreManager.instance.score - score, 980, 1020);
	}

	[Fact]
	public void PauseHoldsTheRunAndResumeCountsBackIn()
	{
		Run();
		// Pause is checked through the button, the escape key and the app going to the background.
		foreach (string pause in new[] { "click Button_Pause", "key escape", "background" }) {
			Play.Do(pause);
			Vector3 at = Hero.transform.position;
			Play.Do("wait 1");
			// Pause slows time to 0.0001 rather than 0, and the hero's z stays the same to one
			// decimal.
			Assert.Equal(0.0001f, Time.timeScale);
			Assert.Equal(at.z, Hero.transform.position.z, 1);
			Assert.Contains("Panel_Pause", Play.Panels());
			Play.Do("click Button_Resume", "wait 2");
			// Two seconds after Resume the countdown shows "1"; 1.2 s more brings full time and
			// running.
			Assert.Equal("1", GameObject.Find("countDownNumber").GetComponent<UILabel>().text);
			Play.Do("wait 1.2");
			Assert.Equal((1f, "Running"), (Time.timeScale, Hero.state));
		}
	}

	[Fact]
	public void FromPauseTheRunGoesBackToTheMenuOrStartsAgain()
	{
		Run();
		Play.Do("click Button_Pause", "click Button_MenuPause", "click Button_YesMenu", "wait 2");
		Assert.Equal("panels: UI_Menu", Play.Panels());
		Assert.Equal(("Idle", new Vector3(0, 3, -125), 1f), (Hero.state, Hero.transform.position, Time.timeScale));
		Play.Do("click Button_PlayGameFromMenu", "wait 4.6");
		// Each new game, from the menu or by restart, adds one to TotalGames.
		Assert.Equal((2, "Running"), (PlayerPrefs.GetInt("TotalGames"), Hero.state));
		Play.Do("click Button_Pause", "click Button_Restart", "click Button_YesRestart", "wait 4.6");
		Assert.Equal((3, "Running", "panels: UI_Game"), (PlayerPrefs.GetInt("TotalGames"), Hero.state, Play.Panels()));
	}

	[Fact]
	public void ALongRunThatJumpsThroughTheRecycleTriggersAndTurnsAtEveryCornerLeavesNoPieceBehindOutOfThePool()
	{
		Run();
		PiecePrefab on = null;
		bool jumped = false, turning = false, right = false;
		// At most 8000 steps of 0.05 s, 400 s of game time, stopping early once real level 5 is
		// reached.
		for (int i = 0; i < 8000 && Pool.RealLevel < 5; i++) {
			// A new piece resets jumped, so he jumps once per piece.
			if (Hero.current_piece != on) (on, jumped) = (Hero.current_piece, false);
			if (Hero.inTurn && !turning) {
				// right flips on every turn, not only at forks, so the branch taken at a fork
				// depends on how many turns came before.
				right = !right;
				// && binds tighter than ||: turnRight pieces always get "right", forks get "right"
				// when the flag is set, and anything else gets "left".
				Play.Do("swipe " + (on.type == TriggerState.turnRight || on.type == TriggerState.turnLeftOrRight && right ? "right" : "left"));
			} else if (!jumped && On(on).along > 44) {
				jumped = true;
				Play.Do("swipe up");
			}
			// Swipes are only sent on the step where inTurn first becomes true, not on every
			// polled step during a turn.
			turning = Hero.inTurn;
			Play.Do("wait 0.05");
		}
		Assert.Equal(5, Pool.RealLevel);
		// None of levels 1 to 3's sections may still be active, that is, out of the pool.
		for (int level = 1; level < 4; level++) Assert.All(Pool.Levels[level].Sections, p => Assert.False(p.gameObject.activeSelf));
	}

	/// <summary>Lays a piece of this type after the hero's piece in place of the chain ahead, with the named obstacle up.</summary>
	static PiecePrefab Next(TriggerState type, string obstacle = null)
	{
		PiecePrefab cur = Hero.current_piece, next;
		// The whole chain ahead, branches included, is switched off before new pieces are drawn.
		Drop(cur.NextPath);
		while ((next = Pool.GetNextPiece(cur, false)).type != type) Drop(next.transform);
		cur.NextPath = next.transform;
		foreach (Transform t in next.gameObject.GetComponentsInChildren<Transform>(true)) {
			// Every child with that name is switched on; a null obstacle switches on nothing.
			if (t.name == obstacle) t.gameObject.SetActive(true);
		}
		return next;
	}

	static void Drop(Transform t)
	{
		// Walks the NextPath chain and recurses into each right branch, so whole forks are
		// switched off.
		for (; t != null; t = t.GetComponent<PiecePrefab>().NextPath) {
			t.gameObject.SetActive(false);
			Drop(t.GetComponent<PiecePrefab>().NextPathRight);
		}
	}

	/// <summary>The hero's place on the piece: along it from its start node, and to its right.</summary>
	static (float along, float right) On(PiecePrefab piece)
	{
		// Only x and z are used, so height does not count. For forward (0, 0, 1) and an offset of
		// (-2, 0, 5), along is 5 and right is -2; positive right lies to the hero's right.
		Vector3 d = Hero.transform.position - piece.StartNode.transform.position, f = piece.transform.forward;
		return (d.x * f.x + d.z * f.z, d.x * f.z - d.z * f.x);
	}

	static void Until(Func<bool> done) { Play.Until(done, 10); }

}
