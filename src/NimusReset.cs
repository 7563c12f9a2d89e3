/*
 * Reset reparents this object and its trigger under parentGO, then deactivates the trigger.
 */
using UnityEngine;

public class NimusReset : MonoBehaviour {

	public Transform parentGO;
	public GameObject trigger;

	public void Reset () {
		transform.parent = parentGO;
		trigger.transform.parent = parentGO;
		trigger.SetActive(false);
	}
}
