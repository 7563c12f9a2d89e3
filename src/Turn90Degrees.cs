using UnityEngine;

/// <summary>
/// Sits on a corner trigger tagged 90DegreeTurn; Player_Controller copies tState when it enters.
/// </summary>
public class Turn90Degrees : MonoBehaviour {
	
	public TriggerState tState;
}
