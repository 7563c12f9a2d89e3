using UnityEngine;

public static partial class Scene
{
	/// <summary>
	/// One obstacle a straight piece, drawn afresh each time the piece is laid, halfway along it: a
	/// low wall to jump over and a beam to slide under (DeathObstacle walls that stun), a cave whose
	/// JumpTrigger pair forbids jumps and then allows them again, and a DeathWall, a solid block on
	/// the right that kills unless the hero tilts left past it.
	/// </summary>
	static partial void Obstacles(PiecePrefab piece, int level)
	{
		GameObject wall = Make("Wall", piece.gameObject, "DeathObstacle").At(0, 0.5f, 30);
		GameObject beam = Make("Beam", piece.gameObject, "DeathObstacle").At(0, 2.65f, 30);
		Box(wall, 12, 1, 1, true);
		Box(beam, 12, 2.7f, 1, true);
		foreach (GameObject go in new[] { wall, beam }) {
			go.layer = 10;
			go.AddComponent<DeathObstacle>().dot = DeathObstacleType.Wall;
		}
		GameObject cave = Make("Cave", piece.gameObject);
		Box(Make("JumpTrigger", cave, "JumpTrigger").At(0, 3, 20), 12, 6, 24, true);
		Box(Make("JumpTrigger", cave, "JumpTrigger").At(0, 3, 42), 12, 6, 24, true);
		GameObject deathWall = Make("DeathWall", piece.gameObject, "DeathWall").At(2.4f, 3, 30);
		deathWall.layer = 10;
		Box(deathWall, 7.2f, 6, 2, false);
		piece.Obstacles.AddRange(new[] { wall, beam, cave, deathWall });
	}
}
