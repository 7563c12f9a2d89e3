/*
 * Re-enables this object's own collider each time the object is enabled.
 */
using UnityEngine;

public class KillTrigger : MonoBehaviour {
	
	public Collider deathTrigger;
	
	void OnEnable () 
	{
		if(collider != null) {
			collider.enabled = true;
		}
	}
	
}
