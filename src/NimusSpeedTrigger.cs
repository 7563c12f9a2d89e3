/*
 * Reports the player's passes through this volume to the Nimus controller, but only during a boss
 * fight. An object named PassTrigger only clears inFrontOfPlayer on entry. Any other object sets
 * speedTrigger, shows the target and deepens its volume on entry. It then accumulates time inside
 * and starts NimusHit on a tap. On exit it shrinks back, resets the timer and flags, and hides the
 * target.
 */
using UnityEngine;

public class NimusSpeedTrigger : MonoBehaviour {

	private Collider player;
	public GameObject nimusParent;
	private Nimus_Controller nimusController;

	public GameObject target;

	private bool canHitNimus = true;

	private void Awake () {
		player = GameObject.FindWithTag("Player").collider;
		nimusController = nimusParent.GetComponent<Nimus_Controller>();
	}

	private void OnEnable () {
		target.SetActive(false);
	}

	private void OnTriggerEnter (Collider collider) {
		if(nimusController.bossFight){
			if(collider == player){
				if(gameObject.name != "PassTrigger"){
					nimusController.speedTrigger = true;
					target.SetActive(true);

					// Z scale grows from 2.5 to 10 while the player is inside, and OnTriggerExit
					// sets it back.
					transform.localScale = new Vector3(7f, 10f, 10f);
				}else{
					nimusController.inFrontOfPlayer = false;
				}
			}
		}
	}

	private void OnTriggerStay (Collider collider) {
		if(nimusController.bossFight){
			if(collider == player){
				if(gameObject.name != "PassTrigger"){
					nimusController.nimusResetTimer += Time.deltaTime;

					// canHitNimus allows one NimusHit per stay, and OnTriggerExit re-arms it.
					if(Player_Controller.instance.didtap && canHitNimus){
						NimusBattleManager.instance.StartCoroutine("NimusHit");

						canHitNimus = false;
					}
				}
			}
		}
	}

	private void OnTriggerExit (Collider collider) {
		if(nimusController.bossFight){
			if(collider == player){
				if(gameObject.name != "PassTrigger"){
					transform.localScale = new Vector3(7f, 10f, 2.5f);

					nimusController.nimusResetTimer = 0f;
					nimusController.speedTrigger = false;
					canHitNimus = true;

					target.SetActive(false);
				}
			}
		}
	}
}
