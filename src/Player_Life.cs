/*
 * Tracks the active character's hit points, which are stored in PlayerPrefs under "Life_" plus the
 * player name, default to 1 and are shown on labelHP. PlayerHit counts down, and at exactly zero
 * it starts OnDeath. OnDeath freezes the track, camera and speed tracking, plays a death or
 * cliff-fall animation, and stops scoring and collider fades. It then waits and opens the
 * game-over UI. Every other system is reached through static singletons, so they must exist before
 * these methods run.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Player_Life : MonoBehaviour {
	
	public static Player_Life instance;
	public int lifeCount;
	public UILabel labelHP;
	public int deathCount;
	
	void Awake () {
		instance = this;
	}
	
	/// <summary>
	/// If activePlayer is null, lifeCount keeps its serialized value and the label is not updated.
	/// </summary>
	void Start() {
		deathCount = 0;
		if (GameManager.instance.activePlayer != null) {
			if (PlayerPrefs.HasKey("Life_" + GameManager.instance.activePlayer)) {
				lifeCount = PlayerPrefs.GetInt("Life_" + GameManager.instance.activePlayer);
			} else {
				lifeCount = 1;
				PlayerPrefs.SetInt("Life_" + GameManager.instance.activePlayer, lifeCount);
			}
			labelHP.text = "HP: " + lifeCount;
		}
	}
	
	/// <summary>
	/// Handles only the names "Sting" and "Lioness". For any other name lifeCount keeps its
	/// previous value, but the label is still refreshed.
	/// </summary>
	public void StartLife () {
		if (GameManager.instance.activePlayer == "Sting") {
			if (!PlayerPrefs.HasKey("Life_Sting")) {
				lifeCount = 1;
				PlayerPrefs.SetInt("Life_Sting", lifeCount);
			} else {
				lifeCount = PlayerPrefs.GetInt("Life_Sting");
			}
		} else if (GameManager.instance.activePlayer == "Lioness") {
			if (!PlayerPrefs.HasKey("Life_Lioness")) {
				lifeCount = 1;
				PlayerPrefs.SetInt("Life_Lioness", lifeCount);
			} else {
				lifeCount = PlayerPrefs.GetInt("Life_Lioness");
			}
		}
		labelHP.text = "HP: " + lifeCount;
	}
	
	/// <summary>
	/// Only the step down to exactly 0 starts OnDeath. Example: 2 becomes 1 with no death, and 1
	/// becomes 0 and dies. A further hit goes to -1 without starting the coroutine again.
	/// </summary>
	public void PlayerHit () {
		lifeCount--;
		labelHP.text = "HP: " + lifeCount;
		
		if (lifeCount == 0) {
			StartCoroutine ("OnDeath");
		}
		
	}
	
	public IEnumerator OnDeath () {
		
		TrackPool.instance.Frozen = true;
		Camera_FollowPlayer.instance.enabled = false;
		Player_Controller.instance.canTrackSpeed = false;
		
		Player_Particles.instance.DisableAllParticles();
		Player_Particles.instance.CancelInvoke();
		
		// The cliff-fall path keeps running_speed and plays the fall animation instead of the
		// death one.
		if (!Player_Controller.instance.fall_off_cliff) {
			Player_Controller.instance.running_speed = 0f;
		
			if (GameManager.instance.activePlayer == "Sting") {
				Player_Controller.instance.sting.CrossFade("Die");
			} else if (GameManager.instance.activePlayer == "Lioness") {
				Player_Controller.instance.lioness.CrossFade("L_Die");
				// The shadow animator is driven only when the Lioness object is named "Lioness1".
				if (Player_Controller.instance.lioness.gameObject.name == "Lioness1") {
					Player_Controller.instance.lionessShadow.CrossFade("L_Die");
				}
			}
		} else {
			if (GameManager.instance.activePlayer == "Sting") {
				Player_Controller.instance.sting.CrossFade("FallOffCliff");
			} else if (GameManager.instance.activePlayer == "Lioness") {
				Player_Controller.instance.lioness.CrossFade("L_FallOffCliff");
				if (Player_Controller.instance.lioness.gameObject.name == "Lioness1") {
					Player_Controller.instance.lionessShadow.CrossFade("L_FallOffCliff");
				}
			}
		}
		
		// Forced to 0 so the label reads 0 however this coroutine was reached.
		lifeCount = 0;
		labelHP.text = "HP: " + lifeCount;
		Player_Controller.instance.state = "Dead";
		
		ScoreManager.instance.canCount = false;
		
		// Stops FadeCollider only on sections that are active and have a SpawnAssets with an
		// invincibleCollider, in the current level's section list.
		foreach (PiecePrefab item in TrackPool.instance.Levels[TrackPool.instance.RealLevel].Sections)
		{
			if (item.gameObject.activeSelf)
			{
				if (item.GetComponent<SpawnAssets>() != null && item.GetComponent<SpawnAssets>().invincibleCollider != null)
				{
					item.GetComponent<SpawnAssets>().StopCoroutine("FadeCollider");
				}
			}
		}
		
		yield return new WaitForSeconds(1f);
		
		Player_Controller.instance.state = "Idle";
		
		// Tutorial deaths skip the death count, the gem flag, stopping rage and stopping the
		// music.
		if (GameManager.instance.tutorial) {
			UIManager.instance.EnableGameOverUI();
		} else {
			deathCount++;
			UIManager.instance.canShowGem = true;
			UIManager.instance.EnableGameOverUI ();
			RageManager.instance.StopAllCoroutines();
			yield return new WaitForSeconds(1f);
			AudioSound.instance.audio.Stop();
		}
		
	}
	
	public void ResetLife () {
		// Restores from the stored value; if the key is missing, GetInt yields 0.
		lifeCount = PlayerPrefs.GetInt("Life_" + GameManager.instance.activePlayer);
		labelHP.text = "HP: " + lifeCount;
	}
}
