/*
 * Drives a thrown bomb. When enabled, it leaves its parent and falls under gravity. When it hits
 * anything other than that parent, it hides itself and grows bombTrigger from zero to scale 20
 * over about a second. After a 0.2 second hold it returns under the parent at its saved local
 * position, shrinks the trigger and deactivates. SafetyDisable does the same reset two seconds
 * after enabling if the object is still active.
 */
using UnityEngine;
using System.Collections;

public class BombExplode: MonoBehaviour
{
	public Transform bombTrigger;
	public GameObject fireParticle;
	
	private Vector3 spawnPos;
	private Transform parent;
	
	private void Awake()
	{
		parent=transform.parent;
		spawnPos=transform.localPosition;
		
		// Stops the bomb from colliding with the object that holds it.
		Physics.IgnoreCollision(collider, parent.collider, true);
	} 
	
	private void OnEnable()
	{
		transform.parent=null;
		rigidbody.isKinematic=false;
		collider.enabled=true;
		rigidbody.useGravity=true;
		
		fireParticle.SetActive(true);
		renderer.enabled=true;
		
		bombTrigger.localScale=Vector3.zero;
		StartCoroutine(SafetyDisable(2));
	}
	
	private IEnumerator OnCollisionEnter(Collision collision)
	{
		if (collision.transform!=parent)
		{
			collider.enabled=false;
			AudioSound.instance.audio.PlayOneShot(AudioSound.instance.bombExplode);
			rigidbody.isKinematic=true;
			fireParticle.SetActive(false);
			renderer.enabled=false;
			
			Vector3 endScale=new Vector3(20, 20, 20);
			float t=0.0f;
			
			// t gains deltaTime only after each yield, so it can pass 1 slightly; the next line
			// then sets the exact end scale of 20.
			while (t<1)
			{
				bombTrigger.localScale=Vector3.Lerp(Vector3.zero, endScale, t/1);
				yield return null;
				t+=Time.deltaTime;
			}
			
			bombTrigger.localScale=endScale;
			
			yield return new WaitForSeconds(0.2f);
			
			transform.parent=parent;
			transform.localPosition=spawnPos;
			bombTrigger.localScale=Vector3.zero;
			rigidbody.useGravity=false;
			
			gameObject.SetActive(false);
		}
	}
	
	private IEnumerator SafetyDisable(float time)
	{
		yield return new WaitForSeconds(time);
		
		// Skipped when already deactivated by an explosion; else puts the bomb back as the
		// explosion does.
		if (gameObject.activeSelf)
		{
			transform.parent=parent;
			transform.localPosition=spawnPos;
			bombTrigger.localScale=Vector3.zero;
			rigidbody.useGravity=false;
			
			gameObject.SetActive(false);
		}
	}
}
