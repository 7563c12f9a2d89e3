/// <summary>
/// What a track piece or turn trigger asks of the hero: nothing, a turn either way, a fork, or the
/// moment after a turn.
/// </summary>
public enum TriggerState {
	none,
	turnLeft,
	turnRight,
	turnLeftOrRight,
	right,
	postTurn
}
