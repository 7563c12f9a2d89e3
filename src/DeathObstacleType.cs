/// <summary>
/// What a DeathObstacle does to the hero; the first value, a cliff, is also what an unset field means.
/// </summary>
public enum DeathObstacleType {
	Cliff,
	Wall,
	Enemy
}
