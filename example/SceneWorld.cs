using System.Collections.Generic;
using UnityEngine;

public static partial class Scene
{
	/// <summary>The hero, tagged Player, on the start position that GameManager uses.</summary>
	static GameObject player;
	static GameObject nimus;

	/// <summary>Scene 1's world: managers, the hero, Nimus, cameras and the pooled track.</summary>
	static void World()
	{
		// GarbageCollectManager is internal to the game, so it is found by name.
		foreach (System.Type t in new[] { typeof(GameManager), typeof(CoinManager), typeof(ScoreManager), typeof(RageManager), typeof(StatsManager), typeof(XPManager), typeof(AudioSound), typeof(AudioMusic), typeof(NimusBattleManager), typeof(CutsceneManager), typeof(GameManager).Assembly.GetType("GarbageCollectManager") }) {
			Make(t.Name).AddComponent(t);
		}
		GameObject.Find("AudioMusic").AddComponent<AudioSource>();
		Make<ShadowVolumeRenderer>("ShadowManager");

		player = Make("Player", null, "Player").At(0, 3, -125);
		player.layer = 9;
		CharacterController body = player.AddComponent<CharacterController>();
		body.center = new Vector3(0, 1, 0);
		player.AddComponent<Player_Controller>().rotation_speed = 10;
		player.AddComponent<Player_Life>();
		// Effect 5 (Faedora) has a second child, a gem thrown up by a rigidbody.
		Player_Particles particles = player.AddComponent<Player_Particles>();
		particles.particleFX = new GameObject[14];
		for (int i = 0; i < particles.particleFX.Length; i++) particles.particleFX[i] = Make("particleFX" + i, player);
		Make("Glow", particles.particleFX[5]);
		Make<Rigidbody>("Gem", particles.particleFX[5]).useGravity = false;
		player.AddComponent<Player_RageManager>();
		player.AddComponent<Player_Battle>();
		Make("CameraTarget", player).At(0, 4, -1);

		GameObject cam = Make("Main Camera", null, "MainCamera").At(0, 7, -60);
		cam.AddComponent<Camera>();
		Make<SkyboxRotation>("Skybox", cam);
		cam.AddComponent<Camera_FollowPlayer>().target = player.transform.GetChild(0);
		GameObject dragon = Make("DragonIntro").At(0, 20, -40);
		Make<Animation>("Dragon", dragon).gameObject.AddComponent<FlapWings>();
		cam.AddComponent<Camera_IntroFlyBy>().dragon = dragon.AddComponent<DragonController>();
		// The fly-by passes it; its camera (MainCamera) starts the skull, the hero never does.
		Skull("SkullParticle_Intro", null).At(40, 20, -200);

		nimus = Make("Nimus1", null, "Nimus").At(0, 2, -100);
		nimus.AddComponent<CharacterController>().center = new Vector3(0, 1, 0);
		nimus.AddComponent<Nimus_Controller>();
		nimus.AddComponent<Nimus_Particles>();
		nimus.AddComponent<NimusReset>();
		Make<Nimus_Animation>("NimusModel", nimus).gameObject.AddComponent<Animation>();

		// The boss of level 5, whom NimusBattleManager fights.
		GameObject boss = Make("NimusBoss").At(0, 2, -100);
		boss.AddComponent<CharacterController>().center = new Vector3(0, 1, 0);
		boss.AddComponent<Nimus_Controller>();
		boss.AddComponent<Nimus_Particles>();
		boss.AddComponent<NimusReset>();
		Make<Nimus_Animation>("NimusModel", boss).gameObject.AddComponent<Animation>();
		NimusBattleManager battle = GameObject.Find("NimusBattleManager").GetComponent<NimusBattleManager>();
		battle.nimus = boss.transform;
		battle.animatedNimus = boss.transform.GetChild(0).GetComponent<Animation>();

		Paths(new Dictionary<string, Vector3[]> {
			{ "CameraIntro", new[] { new Vector3(0, 30, -300), new Vector3(40, 20, -200), new Vector3(0, 7.634f, -60.77f) } },
			{ "IntroOut", new[] { new Vector3(0, 7, -60), new Vector3(0, 6, -110), new Vector3(0, 5, -145) } },
			{ "DragonIntro", new[] { new Vector3(0, 20, -40), new Vector3(30, 25, 0), new Vector3(0, 40, 60) } },
		});

		TrackPool pool = Make<TrackPool>("TrackPool");
		pool.sun = Make<Light>("Sun");
		Track(pool);
		// The water of the forest and the swamp, under the track wherever the camera goes.
		pool.Levels[1].water = pool.Levels[3].water = Make<Water>("Water").gameObject.Off();
	}

	// What the pieces carry beyond their floor, nodes and turns; each part of the game adds its own,
	// in its own file: obstacles and jump triggers, pickups, enemies, the tutorial's steps, the
	// boss levels with Nimus, and the scenery.
	static partial void Obstacles(PiecePrefab piece, int level);
	static partial void Pickups(PiecePrefab piece, int level);
	static partial void Enemies(PiecePrefab piece, int level);
	static partial void Tutorial(LevelPool tutorial);
	static partial void Bosses(TrackPool pool);
	static partial void Scenery(PiecePrefab piece, int level);

	static void Paths(Dictionary<string, Vector3[]> paths)
	{
		foreach (KeyValuePair<string, Vector3[]> p in paths) {
			iTweenPath path = Make<iTweenPath>("Path_" + p.Key);
			path.pathName = p.Key;
			path.nodes = new List<Vector3>(p.Value);
		}
	}

	/// <summary>
	/// Seven levels of pooled pieces: 0 is the tutorial, played in order; 1 to 6 draw at random
	/// from straight pieces, corners and one fork, and end on their end piece, whose LevelSwitch
	/// hands the hero to the next level. Level 6 jumps back to 1, level 4 does so in nightmare mode.
	/// </summary>
	static void Track(TrackPool pool)
	{
		string[] names = { "Tutorial", "Forest", "Castle", "Swamp", "Clockland", "Factory", "Boss" };
		pool.Levels = new LevelPool[names.Length];
		for (int level = 0; level < names.Length; level++) {
			LevelPool l = new LevelPool { Defined = true, TimeLength = 60, Tutorial = level == 0, jumpbacklevel = 1, lastlevel = level == 6 };
			l.SunColor = l.FogColor = l.AmbienceColor = Color.white;
			l.nightmareSun = l.nightmareFog = l.nightmareAmbience = Color.red;
			pool.Levels[level] = l;
			GameObject holder = Make(names[level] + "Pieces");
			if (level == 0) {
				for (int i = 1; i <= 8; i++) l.Sections.Add(Piece("Part0" + i, holder, TriggerState.none));
			} else {
				for (int i = 0; i < 12; i++) l.Sections.Add(Piece(names[level] + "_" + i, holder, i == 10 ? TriggerState.turnLeft : i == 11 ? TriggerState.turnRight : TriggerState.none));
				l.Sections.Add(Piece(names[level] + "_Fork", holder, TriggerState.turnLeftOrRight));
			}
			// A start piece three times as long carries the hero through the intro run before any obstacle.
			if (level != 0) l.Sections[0].transform.localScale = new Vector3(1, 1, 3);
			PiecePrefab end = level == 0 ? l.Sections[l.Sections.Count - 1] : Piece(names[level] + "_End", holder, TriggerState.none);
			if (level != 0) l.Sections.Add(end);
			GameObject levelSwitch = Make(level == 0 ? "LevelSwitch_Tutorial" : "LevelSwitch", end.gameObject, "LevelSwitch").At(0, 4, 58);
			Box(levelSwitch, 12, 12, 2, true);
			foreach (PiecePrefab piece in l.Sections) {
				if (level == 0 || piece.type != TriggerState.none || piece == l.Sections[0] || piece == end) continue;
				Obstacles(piece, level);
				Pickups(piece, level);
				Enemies(piece, level);
				Scenery(piece, level);
			}
		}
		Tutorial(pool.Levels[0]);
		Bosses(pool);
	}

	/// <summary>
	/// One inactive piece: a straight run 60 long, or a corner (turnLeft or turnRight) or fork
	/// (turnLeftOrRight) that runs 60 straight, then leaves 90 degrees to the side (either side at
	/// a fork). Straight on from a corner or fork is a cliff.
	/// </summary>
	static PiecePrefab Piece(string name, GameObject holder, TriggerState type)
	{
		GameObject go = Make(name, holder).Off();
		PiecePrefab piece = go.AddComponent<PiecePrefab>();
		piece.type = type;
		piece.StartNode = Make("StartNode", go);
		piece.PathCurved.AddRange(new[] { new Vector3(0, 0, 0), new Vector3(0, 0, 20), new Vector3(0, 0, 40), new Vector3(0, 0, 60) });
		if (type == TriggerState.none) {
			Box(Make("Floor", go).At(0, -0.5f, 30), 12, 1, 60, false);
			piece.EndNode = Make("EndNode", go).At(0, 0, 60);
			Box(Make("DeactivateTrigger", go).At(0, 4, 56), 12, 12, 2, true).gameObject.AddComponent<DeactivateTrigger>().nimus = nimus;
		} else {
			bool fork = type == TriggerState.turnLeftOrRight;
			float side = type == TriggerState.turnRight ? 1 : -1, exit = fork ? 6 : 30;
			Box(Make("Floor", go).At(0, -0.5f, 33), 12, 1, 66, false);
			Box(Make("Floor", go).At(side * 18, -0.5f, 60), 24, 1, 12, false);
			if (fork) Box(Make("Floor", go).At(18, -0.5f, 60), 24, 1, 12, false);
			piece.rotationoffest = side * 90;
			piece.EndNode = Make("EndNode", go).At(side * exit, 0, 60);
			piece.PathCurved.Add(new Vector3(side * exit, 0, 60));
			// A fork's node 1 is where its branches part: a right swipe heads there, then takes the right branch.
			if (fork) piece.PathCurved.RemoveRange(1, 2);
			if (fork) piece.EndRightNode = Make("EndRightNode", go).At(exit, 0, 60);
			GameObject turn = Make("90DegreeTurn", go, "90DegreeTurn").At(0, 4, 58);
			Box(turn, 12, 12, 20, true);
			turn.AddComponent<Turn90Degrees>().tState = type;
			GameObject cliff = Make("Cliff", go, "DeathObstacle").At(0, 4, 70);
			cliff.layer = 10;
			Box(cliff, 12, 12, 4, true);
			cliff.AddComponent<DeathObstacle>().dot = DeathObstacleType.Cliff;
			GameObject recycle = Make("DeactivateTrigger", go).At(fork ? 0 : side * 26, 4, fork ? 61 : 60);
			Box(recycle, fork ? 12 : 2, 12, fork ? 3 : 12, true);
			recycle.AddComponent<DeactivateTrigger>().nimus = nimus;
		}
		piece.reviveLookAt = Make("ReviveLookAt", go).At(0, 0, 10).transform;
		piece.nimusRevivePoint = Make("NimusRevivePoint", go).At(0, 0, 40).transform;
		return piece;
	}
}
