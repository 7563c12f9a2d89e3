/*
 * Retires a track piece some time after the player enters this trigger by deactivating its parent,
 * which also fires OnDisable to reset the nimus object if it is still on that piece.
 */
using UnityEngine;
using System.Collections;

public class DeactivateTrigger : MonoBehaviour 
{
	public GameObject nimus;
	public float rate = 1f;
	
	
	
	IEnumerator OnTriggerEnter(Collider collider)
	{
		if(collider.tag == "Player"){
			if(Player_Controller.instance.state != "Idle") {
				// The state is read again after this wait; with rate 1, Running hides the piece
				// after 1 s, other states after 7 s, and Idle after 5 s.
				yield return new WaitForSeconds(rate);
				if(Player_Controller.instance.state == "Running") {
					transform.parent.gameObject.SetActive (false);
				} else {
					yield return new WaitForSeconds(rate * 6);
					transform.parent.gameObject.SetActive (false);
				}
			} else if(Player_Controller.instance.state == "Idle"){
				
				yield return new WaitForSeconds(rate * 5);
				
				transform.parent.gameObject.SetActive (false);
				
			}
		}
	}
	
	void OnDisable ()
	{
		if (nimus != null) {
			if (nimus.GetComponent<Nimus_Controller> ().current_piece == transform.parent.GetComponent<PiecePrefab> ()) {
				nimus.GetComponent<NimusReset> ().Reset ();
			}
		}
	}
}
