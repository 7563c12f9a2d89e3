/*
 * On each enable, turns the obstacle's collider back on and lets it collide with the player's
 * collider again.
 */
using UnityEngine;

public class DeathObstacle : MonoBehaviour {
	
	public DeathObstacleType dot;
	
	
	void OnEnable () 
	{
		if(collider != null) {
			collider.enabled = true;
		}
		
		if(Player_Controller.instance != null) {
			
			
			
			Physics.IgnoreCollision(this.collider, Player_Controller.instance.collider, false);
		
		
		}
	}
	
}
