/*
 * Each time it is enabled, sets the laser's visibility and its collision with the player from the
 * boss fight's hitCount. With no boss fight running, or at hitCount 0, it is hidden and the player
 * passes through it. At hitCount 1 it is shown, collides, returns to its start position and
 * replays its animation every frame. At hitCount 2 it is only hidden. OnDisable stops the replay
 * and restores the start position.
 */
using UnityEngine;

public class Laser : MonoBehaviour {

	private bool pingPong;
	private Vector3 startPos;

	private void Awake () {
		startPos = transform.localPosition;
	}

	private void OnEnable () {

		// GetComponentsInChildren includes this object's own renderer along with its children's.
		Renderer[] particles = GetComponentsInChildren<Renderer>();

		if(NimusBattleManager.instance != null && Player_Controller.instance != null){
			if(NimusBattleManager.instance.nimus.GetComponent<Nimus_Controller>().bossFight){
				switch(NimusBattleManager.instance.hitCount){
				case 0:
					if(collider.enabled && Player_Controller.instance.collider.enabled){
						Physics.IgnoreCollision(collider, Player_Controller.instance.collider, true);
					}
					renderer.enabled = false;
					
					foreach(Renderer particle in particles){
						particle.enabled = false;
					}
					break;
				case 1:
					transform.localPosition = startPos;
					pingPong = true;
					
					if(collider.enabled && Player_Controller.instance.collider.enabled){
						Physics.IgnoreCollision(collider, Player_Controller.instance.collider, false);
					}
					renderer.enabled = true;
					
					foreach(Renderer particle in particles){
						particle.enabled = true;
					}
					break;
				case 2:
					gameObject.renderer.enabled = false;
					
					foreach(Renderer particle in particles){
						particle.enabled = false;
					}
					break;
				}
			}else{
				if(collider.enabled && Player_Controller.instance.collider.enabled){
					Physics.IgnoreCollision(collider, Player_Controller.instance.collider, true);
				}
				renderer.enabled = false;
				
				foreach(Renderer particle in particles){
					particle.enabled = false;
				}
			}
		}
	}

	private void OnDisable () {
		transform.localPosition = startPos;
		pingPong = false;
	}
	
	private void Update () {
		// pingPong is set only at hitCount 1 and cleared only in OnDisable.
		if(pingPong){
			animation.Play();
		}
	}
}
