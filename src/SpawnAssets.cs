/*
 * Sets up a piece's optional extras each time it is enabled. A single roll from 0 to 99 shows the
 * gem only on 0 (1 in 100) and the chest on 0 to 5 (6 in 100), so a gem roll also shows the chest.
 * It also hides and disables the invincibility shield and turns the nimus trigger back on. Update
 * turns the shield on once while the player is invincible, or reviving while the game timer runs.
 * FadeCollider blinks the shield and then turns it off, and OnDisable stops that blinking if it is
 * still running.
 */
using UnityEngine;
using System.Collections;

public class SpawnAssets : MonoBehaviour {

	public GameObject gem;
	public GameObject chest;
	public GameObject invincibleCollider;
	public GameObject nimusTrigger;
	private bool isFading;
	/// <summary>
	/// A one-shot latch that makes Update enable the shield only once per enable; OnEnable resets
	/// it.
	/// </summary>
	private bool activateCollider = true;
	
	void OnEnable () 
	{
		int r = Random.Range(0, 100);
		
		if(gem != null) {
			if(r == 0) {
				gem.SetActive(true);
			} else {
				gem.SetActive(false);
			}
		}
		
		if(chest != null) {
			if(r <= 5) {
				chest.SetActive(true);
			} else {
				chest.SetActive(false);
			}
		}
		
		if(invincibleCollider != null) {
			this.invincibleCollider.collider.enabled = false;
			this.invincibleCollider.renderer.enabled = false;
			activateCollider = true;
			isFading = false;
		}
		
		if(nimusTrigger != null) {
			this.nimusTrigger.SetActive(true);
		}
	}
	
	void OnDisable () 
	{
		if(isFading){
			// StopCoroutine by name only stops a run that was started by the same name.
			this.StopCoroutine("FadeCollider");	
		}
	}
	
	//This is used to activate and turn on the colliders to stop nimus bullets from hitting.
	void Update () 
	{
		if(this.invincibleCollider != null) {
			// && binds tighter than ||, so this reads as (invincible and latch) or (revive and
			// beginTimer and latch).
			if((Player_Controller.instance.invincible && activateCollider || Player_Controller.instance.revive && GameManager.instance.beginTimer && activateCollider)) {
				this.invincibleCollider.collider.enabled = true;
				this.invincibleCollider.renderer.enabled = true;
				activateCollider = false;
			}
		}
	}
	
	/// <summary>
	/// Makes twelve waits of 0.25 s, about 3 s in all. The renderer goes off and on six times, then
	/// the collider and renderer are both turned off and isFading is cleared.
	/// </summary>
	public IEnumerator FadeCollider(){			
			isFading = true;
			this.invincibleCollider.renderer.enabled = false;
			yield return new WaitForSeconds(0.25f);
			this.invincibleCollider.renderer.enabled = true;
			yield return new WaitForSeconds(0.25f);
			this.invincibleCollider.renderer.enabled = false;
			yield return new WaitForSeconds(0.25f);
			this.invincibleCollider.renderer.enabled = true;
			yield return new WaitForSeconds(0.25f);
			this.invincibleCollider.renderer.enabled = false;
			yield return new WaitForSeconds(0.25f);
			this.invincibleCollider.renderer.enabled = true;
			yield return new WaitForSeconds(0.25f);
			this.invincibleCollider.renderer.enabled = false;
			yield return new WaitForSeconds(0.25f);
			this.invincibleCollider.renderer.enabled = true;
			yield return new WaitForSeconds(0.25f);
			this.invincibleCollider.renderer.enabled = false;
			yield return new WaitForSeconds(0.25f);
			this.invincibleCollider.renderer.enabled = true;
			yield return new WaitForSeconds(0.25f);
			this.invincibleCollider.renderer.enabled = false;
			yield return new WaitForSeconds(0.25f);
			this.invincibleCollider.renderer.enabled = true;
			yield return new WaitForSeconds(0.25f);
			this.invincibleCollider.collider.enabled = false;
			this.invincibleCollider.renderer.enabled = false;
			isFading = false;
	}
}
