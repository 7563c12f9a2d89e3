using UnityEngine;

/// <summary>
/// Plain holder of state, sub-state and running-speed values; no behaviour.
/// </summary>
public class StateChanger : MonoBehaviour {
	
	public bool ChangeRunningSpeed = false;
	public string state = "Idle";
	public string sub_state = "Idle";
	public float running_speed = 30;
}
