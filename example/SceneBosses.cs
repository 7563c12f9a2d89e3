using System.Collections.Generic;
using UnityEngine;

public static partial class Scene
{
	/// <summary>
	/// Nimus on the track. Nimus1 jumps off at the end of level 1's start piece; Nimus2 and Nimus3
	/// wait on the long ends of levels 2 and 3 (Castle_End, Cavern_EndPiece), and each piece he can
	/// be on resets him when it is recycled. Level 5 opens with the hub, where NimusBoss shows
	/// himself and the fight starts, then runs over pieces with lasers; level 6's start piece holds
	/// the trigger of the final cutscene, whose scenery and paths lie far below the track.
	/// </summary>
	static partial void Bosses(TrackPool pool)
	{
		nimus.layer = 12;
		JumpTrigger(pool.Levels[1].Sections[0], 50, nimus);
		GameManager manager = Engine.FindAll<GameManager>(true)[0];
		manager.nimus2_3 = new GameObject[2];
		for (int level = 2; level <= 3; level++) {
			List<PiecePrefab> sections = pool.Levels[level].Sections;
			PiecePrefab end = sections[sections.Count - 1];
			end.name = level == 2 ? "Castle_End" : "Cavern_EndPiece";
			Stretch(end, 240);
			GameObject chaser = manager.nimus2_3[level - 2] = NimusOn(end, NewNimus("Nimus" + level), 25);
			JumpTrigger(end, 220, chaser);
			ResetOn(new List<PiecePrefab>(pool.Levels[level + 1].Sections) { end }, chaser);
		}
		GameObject boss = BossFight(pool.Levels[5]);
		FinalCutscene(pool.Levels[6].Sections[0]);
		ResetOn(pool.Levels[5].Sections, boss);
		ResetOn(pool.Levels[6].Sections, boss);
	}

	/// <summary>Each of these pieces resets that Nimus when it is recycled while he runs on it.</summary>
	static void ResetOn(List<PiecePrefab> pieces, GameObject go)
	{
		foreach (PiecePrefab piece in pieces) {
			foreach (DeactivateTrigger d in piece.gameObject.GetComponentsInChildren<DeactivateTrigger>(true)) d.nimus = go;
		}
	}

	static GameObject NewNimus(string name)
	{
		GameObject go = Make(name);
		go.AddComponent<CharacterController>().center = new Vector3(0, 1, 0);
		go.AddComponent<Nimus_Controller>();
		go.AddComponent<Nimus_Particles>();
		go.AddComponent<NimusReset>();
		Make<Nimus_Animation>("NimusModel", go).gameObject.AddComponent<Animation>();
		return go;
	}

	/// <summary>
	/// The NimusTrigger at the piece's start that places this Nimus z along it and starts him when
	/// the hero comes; NimusReset and the piece's SpawnAssets put him and the trigger back.
	/// </summary>
	static GameObject NimusOn(PiecePrefab piece, GameObject go, float z)
	{
		GameObject trigger = Make("NimusTrigger", piece.gameObject);
		Box(trigger, 12, 6, 2, true).center = new Vector3(0, 1, 3);
		NimusTrigger start = trigger.AddComponent<NimusTrigger>();
		start.nimus = go;
		start.spawnPoint = Make("SpawnPoint", trigger).At(0, 0, z).transform;
		go.layer = 12;
		go.transform.parent = trigger.transform;
		go.At(0, 0, z).transform.localRotation = Quaternion.identity;
		NimusReset reset = go.GetComponent<NimusReset>();
		reset.parentGO = piece.transform;
		reset.trigger = trigger;
		piece.gameObject.AddComponent<SpawnAssets>().nimusTrigger = trigger;
		return go;
	}

	static void JumpTrigger(PiecePrefab piece, float z, GameObject go)
	{
		GameObject jump = Make("Nimus_JumpTrigger", piece.gameObject).At(0, 1, z);
		Box(jump, 12, 6, 2, true);
		jump.AddComponent<Nimus_JumpTrigger>().nimus = go.collider;
	}

	/// <summary>A straight piece made longer; its path runs 0, 40, then every 20 (node n at 20n + 20).</summary>
	static void Stretch(PiecePrefab piece, float length)
	{
		foreach (Transform t in piece.transform) {
			if (t.name == "Floor") {
				t.localPosition = new Vector3(0, -0.5f, length / 2);
				t.GetComponent<BoxCollider>().size = new Vector3(12, 1, length);
			} else if (t.name == "EndNode" || t.name == "DeactivateTrigger" || t.name == "LevelSwitch") {
				t.localPosition = t.localPosition + new Vector3(0, 0, length - 60);
			}
		}
		piece.PathCurved.Clear();
		piece.PathCurved.Add(Vector3.zero);
		for (float z = 40; z <= length; z += 20) piece.PathCurved.Add(new Vector3(0, 0, z));
	}

	/// <summary>
	/// Level 5: the hub (its start piece), eight pieces with a laser and the end. On the hub the
	/// NimusTrigger shows NimusBoss, HubTrigger0 and 1 switch to its cameras and walk the hero while
	/// Nimus is put ahead, and HubTrigger2 starts the fight. NimusBoss carries his bombs (their blast
	/// a stunning trigger 4 wide and 2 high, dodged by a tilt or a jump), the SpeedTrigger behind him
	/// where a tap hits him and the PassTrigger before him. The laser pieces stay active at load, as
	/// NimusBattleManager.Awake gathers the lasers then; the first run's TrackPool.Reset pools them.
	/// </summary>
	static GameObject BossFight(LevelPool five)
	{
		PiecePrefab end = five.Sections[five.Sections.Count - 1];
		GameObject holder = end.transform.parent.gameObject;
		foreach (PiecePrefab piece in five.Sections) {
			if (piece != end) Object.Destroy(piece.gameObject);
		}
		five.Sections.Clear();
		five.TimeLength = 120;

		PiecePrefab hub = Piece("Factory_Hub", holder, TriggerState.none);
		Stretch(hub, 320);
		hub.nimusRevivePoint.localPosition = new Vector3(0, 0, 280);
		five.Sections.Add(hub);
		NimusBattleManager battle = Engine.FindAll<NimusBattleManager>(true)[0];
		GameObject boss = NimusOn(hub, battle.nimus.gameObject, 30);
		Camera[] cameras = { Engine.FindAll<Camera_FollowPlayer>(true)[0].GetComponent<Camera>(), Make<Camera>("HubCamera1", hub.gameObject), Make<Camera>("HubCamera2", hub.gameObject) };
		cameras[1].gameObject.At(-15, 8, 140);
		cameras[2].gameObject.At(15, 10, 60);
		Transform waypoint = Make("CameraWaypoint", hub.gameObject).At(0, 6, 200).transform;
		float[] hubZ = { 60, 100, 220 };
		for (int i = 0; i < hubZ.Length; i++) {
			GameObject go = Make("HubTrigger" + i, hub.gameObject).At(0, 1, hubZ[i]);
			Box(go, 12, 6, 2, true);
			HubTrigger trigger = go.AddComponent<HubTrigger>();
			trigger.cameras = cameras;
			trigger.cameraWaypoint = waypoint;
		}

		battle.bombs = new GameObject[3];
		for (int i = 0; i < battle.bombs.Length; i++) {
			GameObject bomb = battle.bombs[i] = Make("Bomb", boss).At(0, 2, 0).Off();
			Box(bomb, 1, 1, 1, false);
			bomb.AddComponent<Rigidbody>().useGravity = false;
			bomb.AddComponent<Renderer>();
			BombExplode explode = bomb.AddComponent<BombExplode>();
			GameObject blast = Make("BombTrigger", bomb, "DeathObstacle");
			blast.layer = 10;
			Box(blast, 0.2f, 0.1f, 0.2f, true);
			blast.AddComponent<DeathObstacle>().dot = DeathObstacleType.Wall;
			explode.bombTrigger = blast.transform;
			explode.fireParticle = Make("Fire", bomb);
		}
		GameObject target = Make("Target", boss).At(0, 3, 0);
		foreach (string name in new[] { "SpeedTrigger", "PassTrigger" }) {
			GameObject go = Make(name, boss).At(0, 1, name == "PassTrigger" ? 3 : -4);
			go.transform.localScale = new Vector3(7, 10, name == "PassTrigger" ? 1 : 2.5f);
			Box(go, 1, 1, 1, true);
			NimusSpeedTrigger speed = go.AddComponent<NimusSpeedTrigger>();
			speed.nimusParent = boss;
			speed.target = target;
		}

		for (int i = 0; i < 8; i++) {
			PiecePrefab piece = Piece("Factory_Laser" + i, holder, TriggerState.none);
			GameObject laser = Make("Laser", Make("Lasers", piece.gameObject, "Laser").At(0, 1, 30), "DeathObstacle");
			laser.layer = 14;
			Box(laser, 12, 1, 1, true);
			// Before Laser, whose OnEnable then decides whether the hero meets it.
			laser.AddComponent<DeathObstacle>().dot = DeathObstacleType.Wall;
			laser.AddComponent<Renderer>();
			laser.AddComponent<Animation>().defaultState = "LaserSweep";
			laser.AddComponent<Laser>();
			Make<Renderer>("Glow", laser);
			// The laser's force field hums as the hero comes near.
			GameObject field = Make("ForceField", piece.gameObject).At(0, 3, 30);
			field.AddComponent<AudioSource>().clip = new AudioClip { name = "ForceField" };
			field.AddComponent<ForceField>();
			piece.gameObject.SetActive(true);
			five.Sections.Add(piece);
		}
		five.Sections.Add(end);
		return boss;
	}

	/// <summary>
	/// The final cutscene: its trigger 120 along level 6's start piece, the scenery (the hero's
	/// start, the cutscene's Nimus and its four cameras) and the paths it moves them on, and the
	/// point before the hero where the camera frames the boss level until Nimus is defeated.
	/// </summary>
	static void FinalCutscene(PiecePrefab piece)
	{
		CutsceneManager cutscene = Engine.FindAll<CutsceneManager>(true)[0];
		// The start piece is three times as long, so its own z is a third.
		GameObject trigger = Make("CutsceneTrigger", piece.gameObject).At(0, 1, 40);
		cutscene.triggerCutscene = Box(trigger, 12, 6, 2, true);
		trigger.AddComponent<CutsceneTrigger>();
		Engine.FindAll<Camera_FollowPlayer>(true)[0].bossPosition = Make("BossCamera", player).At(0, 5, 15).transform;

		GameObject scenery = cutscene.scenery = Make("CutsceneScenery").At(0, -1000, 0);
		cutscene.playerStart = Make("PlayerStart", scenery).transform;
		cutscene.nimus = Make("NimusCutscene", scenery).At(0, 0, 20);
		cutscene.animatedNimus = cutscene.nimus.AddComponent<Animation>();
		cutscene.nimus.AddComponent<StaggerSpeed>();
		cutscene.cameras = new Camera[4];
		for (int i = 0; i < 4; i++) cutscene.cameras[i] = Make<Camera>("CutsceneCamera" + i, scenery);
		cutscene.cameras[0].gameObject.At(0, 3, -8);
		cutscene.cameras[1].gameObject.At(8, 4, 10);
		cutscene.cameras[2].gameObject.At(-6, 3, 18);
		cutscene.cameras[3].gameObject.At(10, 6, 40);
		Vector3 o = scenery.transform.position;
		Paths(new Dictionary<string, Vector3[]> {
			{ "playerPath1", new[] { o + new Vector3(0, 0, 6), o + new Vector3(0, 0, 14) } },
			{ "camPath", new[] { o + new Vector3(7, 3, 14), o + new Vector3(5, 3, 18) } },
			{ "nimusFallPath", new[] { o + new Vector3(0, 1, 24), o + new Vector3(0, 0, 28) } },
			{ "cam3Path", new[] { o + new Vector3(-7, 3, 22), o + new Vector3(-8, 3, 26) } },
			{ "nimusCrawl", new[] { o + new Vector3(2, 0, 34), o + new Vector3(4, 0, 42) } },
			{ "playerPath2", new[] { o + new Vector3(1, 0, 26), o + new Vector3(3, 0, 36) } },
			{ "cam3Path2", new[] { o + new Vector3(-8, 4, 32), o + new Vector3(-6, 4, 44) } },
			{ "nimusPunt", new[] { o + new Vector3(4, 10, 60), o + new Vector3(4, 0, 120) } },
			{ "playerPath3", new[] { o + new Vector3(3, 0, 40), o + new Vector3(4, 0, 44) } },
		});
		scenery.Off();
	}
}
