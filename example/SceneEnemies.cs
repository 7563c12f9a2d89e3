using UnityEngine;

public static partial class Scene
{
	/// <summary>
	/// The kinds met in each level (1 to 6), named as Enemy switches on them; Hydra and Dragon have
	/// scripts of their own. Level 5 is the boss fight's, on pieces of its own.
	/// </summary>
	static readonly string[][] enemyKinds = {
		null,
		new[] { "Goblin", "CarnivorePlant", "Golem" },
		new[] { "Knight", "HorseParent", "Goblin" },
		new[] { "Spider", "CarnivorePlant", "Hydra" },
		new[] { "ClockGnome", "Spider", "Dragon" },
		new string[0],
		new[] { "Golem", "Knight", "Dragon" },
	};

	/// <summary>
	/// One of the level's enemies a pass (Enemies), at the level's number (5 at most: CoinManager
	/// pays levels 1 to 5), standing 45 along the piece and facing the hero.
	/// </summary>
	static partial void Enemies(PiecePrefab piece, int level)
	{
		foreach (string kind in enemyKinds[level]) {
			piece.Enemies.Add(kind == "Hydra" ? Hydra(piece) : kind == "Dragon" ? Dragon(piece) : Enemy(kind, piece, System.Math.Min(level, 5)));
		}
	}

	/// <summary>
	/// An Enemy on layer 13 with its model, the DeathObstacle that hurts (its enemyTrigger, on layer
	/// 10) and, around it and reaching further towards the hero, the KillTrigger where an attack lands.
	/// </summary>
	static GameObject Enemy(string kind, PiecePrefab piece, int level)
	{
		GameObject go = Make(kind, piece.gameObject).At(0, 0, 45);
		go.transform.localRotation = Quaternion.Euler(0, 180, 0);
		go.layer = 13;
		Enemy enemy = go.AddComponent<Enemy>();
		enemy.level = level;
		enemy.Type = kind == "CarnivorePlant" ? EnemyType.Stuck : EnemyType.Charge;
		if (kind != "CarnivorePlant") go.AddComponent<CharacterController>().center = new Vector3(0, 1, 0);
		enemy.enemy = Make<Animation>("Model", go);
		GameObject hurt = Make("DeathObstacle", go, "DeathObstacle").At(0, 1, 0);
		hurt.layer = 10;
		enemy.enemyTrigger = Box(hurt, 2, 2, 2, true);
		hurt.AddComponent<DeathObstacle>().dot = DeathObstacleType.Enemy;
		GameObject kill = Make("KillTrigger", go, "KillTrigger").At(0, 1, 3);
		Box(kill, 12, 4, 8, true);
		kill.AddComponent<KillTrigger>().deathTrigger = enemy.enemyTrigger;
		// The golem charges at a point down the track, not at the hero; his charge steps sound.
		if (kind == "Golem") {
			enemy.lookAt = Make("GolemTarget", piece.gameObject).At(0, 0, 0).transform;
			enemy.enemy.gameObject.AddComponent<GolemFootsteps>();
			enemy.enemy["GolemCharge"].clip.AddEvent(new AnimationEvent { functionName = "PlayFootstep", time = 0.5f });
		}
		if (kind == "ClockGnome") go.AddComponent<EnemyFX>();
		return go;
	}

	/// <summary>
	/// The hydra waits 10 under the ground beside the track; risen to 20 it breathes fire low across
	/// the track, 10 before it: its own box, a DeathObstacle wall, is the fire's collider.
	/// </summary>
	static GameObject Hydra(PiecePrefab piece)
	{
		GameObject go = Make("Hydra", piece.gameObject, "DeathObstacle").At(8, -10, 45);
		go.layer = 10;
		BoxCollider fire = Box(go, 12, 2, 6, true);
		fire.center = new Vector3(-8, -19, -10);
		go.AddComponent<DeathObstacle>().dot = DeathObstacleType.Wall;
		// Added after the DeathObstacle, so its OnEnable turns the fire off after the obstacle's turned it on.
		Hydra hydra = go.AddComponent<Hydra>();
		hydra.fireCollider = fire;
		hydra.animatedHydra = Make<Animation>("Model", go);
		return go;
	}

	/// <summary>
	/// The dragon hangs 20 over the piece's start, where its trigger reaches down to the hero; it
	/// dives along its points, breathes at the third and drops fire on one of three lanes at 50.
	/// The fires sit beside it in one holder, so they go with it when another enemy is drawn.
	/// </summary>
	static GameObject Dragon(PiecePrefab piece)
	{
		GameObject holder = Make("DragonAttack", piece.gameObject);
		GameObject go = Make("Dragon", holder).At(0, 20, 0);
		Make<Animation>("Model", go);
		Box(go, 12, 6, 2, true).center = new Vector3(0, -19, 0);
		Rigidbody body = go.AddComponent<Rigidbody>();
		body.isKinematic = true;
		body.useGravity = false;
		DragonController dragon = go.AddComponent<DragonController>();
		dragon.spawnPoint = Make("DragonSpawn", holder).At(0, 20, 0).transform;
		Vector3[] points = { Vector3.zero, new Vector3(0, 15, 10), new Vector3(0, 10, 25), new Vector3(0, 30, 120) };
		dragon.pathPoint = new Transform[points.Length];
		for (int i = 1; i < points.Length; i++) dragon.pathPoint[i] = Make("PathPoint" + i, holder).At(points[i].x, points[i].y, points[i].z).transform;
		dragon.fireObstacle = new GameObject[3];
		for (int i = 0; i < 3; i++) {
			GameObject fire = Make("Fire", holder, "DeathObstacle").At(i * 4 - 4, 1, 50);
			fire.layer = 10;
			Box(fire, 4, 2, 4, true);
			fire.AddComponent<DeathObstacle>().dot = DeathObstacleType.Wall;
			dragon.fireObstacle[i] = fire;
		}
		return holder;
	}
}
