using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>The pooled track and the level sequence, drawn by the game's own callers in the host's scene 1.</summary>
public class TrackPoolTests
{
	static TrackPool Pool { get { return TrackPool.instance; } }

	/// <summary>A run whose track has just been reset and chained by Player_Controller.</summary>
	static void Run()
	{
		Play.Returning(("Tutorial", 1));
		Play.Do("wait 11", "click Button_Play", "wait 1.2");
	}

	/// <summary>The pieces from this one on along NextPath, with the right branch of each fork.</summary>
	static List<PiecePrefab> Chain(Transform t)
	{
		List<PiecePrefab> chain = new List<PiecePrefab>();
		for (PiecePrefab prev = null; t != null; t = t.GetComponent<PiecePrefab>().NextPath) {
			PiecePrefab p = t.GetComponent<PiecePrefab>();
			if (prev != null) Follows(prev, p);
			chain.Add(prev = p);
			if (p.NextPathRight != null) {
				List<PiecePrefab> branch = Chain(p.NextPathRight);
				Assert.Equal(4, branch.Count);
				Assert.True(Vector3.Distance(p.EndRightNode.transform.position, branch[0].StartNode.transform.position) < 0.01f);
				Assert.Equal(0f, Turn(p.transform.eulerAngles.y + 90, branch[0]), 1);
				chain.AddRange(branch);
			}
		}
		return chain;
	}

	/// <summary>next starts where prev ends, turned by prev's rotationoffest, its path in world points from there.</summary>
	static void Follows(PiecePrefab prev, PiecePrefab next)
	{
		Assert.True(Vector3.Distance(prev.EndNode.transform.position, next.StartNode.transform.position) < 0.01f);
		Assert.True(Vector3.Distance(next.PathCurvedFinal[0], next.StartNode.transform.position) < 0.01f);
		Assert.Equal(0f, Turn(prev.transform.eulerAngles.y + prev.rotationoffest, next), 1);
	}

	static float Turn(float yaw, PiecePrefab p)
	{
		float d = ((p.transform.eulerAngles.y - yaw) % 360 + 360) % 360;
		return d > 180 ? 360 - d : d;
	}

	static PiecePrefab Last()
	{
		PiecePrefab p = Player_Controller.instance.current_piece;
		while (p.NextPath != null) p = p.NextPath.GetComponent<PiecePrefab>();
		return p;
	}

	[Fact]
	public void AfterResetTheStartPieceAndTheChainAheadLineUpEndToStartWithNoPieceTwice()
	{
		Run();
		for (int run = 0; run < 2; run++) {
			PiecePrefab start = Player_Controller.instance.current_piece;
			Assert.Same(Pool.Levels[1].Sections[0], start);
			Assert.Equal((new Vector3(0, 2, -125), 0f), (start.StartNode.transform.position, start.transform.eulerAngles.y));
			int ahead = 0;
			for (PiecePrefab p = start; p.NextPath != null; p = p.NextPath.GetComponent<PiecePrefab>()) ahead++;
			Assert.Equal(3, ahead);
			List<PiecePrefab> chain = Chain(start.transform);
			Assert.Equal(chain.Count, new HashSet<PiecePrefab>(chain).Count);
			Assert.Equal(new HashSet<PiecePrefab>(chain), new HashSet<PiecePrefab>(Engine.FindAll<PiecePrefab>()));
			// Back to the menu (GameManager resets the track), then a new run (Player_Controller resets it again).
			Play.Do("click Button_Pause", "click Button_MenuPause", "click Button_YesMenu", "wait 2", "click Button_PlayGameFromMenu", "wait 1.2");
		}
	}

	[Fact]
	public void AForkComesWithItsRightBranchOfFourPieces()
	{
		Run();
		PiecePrefab p = Player_Controller.instance.current_piece;
		while (p.type != TriggerState.turnLeftOrRight) {
			if (p.NextPath == null) p.NextPath = Pool.GetNextPiece(p, false).transform;
			p = p.NextPath.GetComponent<PiecePrefab>();
		}
		Chain(p.transform);
		PiecePrefab after = Pool.GetNextPiece(p, false);
		Follows(p, after);
		Assert.DoesNotContain(after, Chain(p.NextPathRight));
	}

	[Fact]
	public void WhenTheLevelsTimeRunsOutItsEndPieceComesAndItsLevelSwitchMakesTheNextLevelRealWithItsMusic()
	{
		Run();
		Play.Do("wait 3.4");
		float time = Pool.CurrentTime;
		Play.Do("wait 1");
		Assert.Equal(time - 1, Pool.CurrentTime, 1);
		Pool.CurrentTime = 0.5f;
		Play.Do("wait 0.6");
		PiecePrefab last = Last(), end = Pool.GetNextPiece(last, false);
		last.NextPath = end.transform;
		Assert.Same(Pool.Levels[1].Sections[13], end);
		Assert.Equal((2, 1, Pool.Levels[2].TimeLength), (Pool.CurrentLevel, Pool.RealLevel, Pool.CurrentTime));
		Assert.Contains(Pool.GetNextPiece(end, false), Pool.Levels[2].Sections);
		Player_Controller.instance.current_piece = end;
		Player_Controller.instance.node = 0;
		Player_Controller.instance.transform.position = end.StartNode.transform.position + Vector3.up;
		Player_Controller.instance.transform.rotation = end.transform.rotation;
		for (int i = 0; i < 200 && Pool.RealLevel == 1; i++) Play.Do("wait 0.05");
		Assert.Equal(2, Pool.RealLevel);
		// The new level's music fades in, and game over fades back to the menu's.
		AudioSource music = AudioMusic.instance.audio;
		Play.Do("wait 2.1");
		Assert.Equal(("Castle", true), (music.clip.name, music.isPlaying));
		Player_Life.instance.lifeCount = 1;
		Player_Life.instance.PlayerHit();
		Play.Do("wait 1.2", "click Button_SkipSaveMe", "wait 2.1");
		Assert.Equal(("Menu", true), (music.clip.name, music.isPlaying));
	}
}
