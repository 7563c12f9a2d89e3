/*
 * Pulses the object's local scale from a fixed start size up to a larger size over 0.5 seconds and
 * back down again, and restarts from the start size whenever the object is enabled.
 */
using UnityEngine;
using System.Collections;

public class ArrowNotification : MonoBehaviour {

	void OnEnable () {
		
		StartCoroutine(ArrowSize());
		
	}
	
	//Increase size then decrease
	IEnumerator ArrowSize () {
		
		Vector3 startSize = new Vector3(87.75f,51f,1f);
		Vector3 endSize = new Vector3(105.3f, 60.2f, 1f);
		
		transform.localScale = startSize;
		
		//Increase scale
		for (float t = 0f; t < 0.5f; t += Time.deltaTime){
			
			transform.localScale = Vector3.Lerp(startSize,endSize,t/0.5f);
			yield return null;
			
		}
		
		//Decrease scale
		for (float t = 0f; t < 0.5f; t += Time.deltaTime){
			
			transform.localScale = Vector3.Lerp(endSize,startSize,t/0.5f);
			yield return null;
			
		}
		
		// Starting a fresh copy at the end makes the pulse loop indefinitely.
		StartCoroutine(ArrowSize());
		
	}
	
}
