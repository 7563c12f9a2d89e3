/*
 * When the player touches a collider tagged "Rage", it adds rage and plays the pickup sound. It
 * then moves the orb child toward orbEndPos while shrinking it over half a second, and restores
 * the orb afterwards. In tutorial mode, the first pickup shows tutorial object 4 and nearly stops
 * game time.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Player_RageManager : MonoBehaviour {
	
	public static Player_RageManager instance;
	public GameObject[] armorMaterial;
	public GameObject[] hairMaterial;
	
	public bool tutorial;
	
	public Transform orbEndPos;
	private Vector3 orbStartSize;
	
	void Awake () {
		instance = this;
	}
	
	void Start () {
		// Copied once; set to false after the first pickup, so the tutorial prompt appears only
		// once per run.
		tutorial = GameManager.instance.tutorial;
		orbStartSize = new Vector3(1f, 1f, 1f);
	}
	
	/// <summary>
	/// As a coroutine, several pickups can animate at once, each from its own start position.
	/// </summary>
	IEnumerator OnTriggerEnter (Collider collider) {
		if (collider.tag == "Rage") {
			if (tutorial) {
				UIManager.instance.EnableTutorialUI ();
				foreach (GameObject go in UIManager.instance.tutorialObjects) {
					if (!ReferenceEquals(go, UIManager.instance.tutorialObjects[4])) {
						go.SetActive(false);
					}
				}
				UIManager.instance.tutorialObjects[4].SetActive(true);
				// Time.deltaTime shrinks by the same factor, so the orb flight below barely
				// advances while time is slowed.
				Time.timeScale = 0.0001f;
				tutorial = false;
			}
			
			RageManager.instance.AddRage();
			collider.transform.GetChild(0).animation.Stop();
			Vector3 orbStartPos = collider.transform.GetChild(0).position;
			AudioSound.instance.audio.PlayOneShot(AudioSound.instance.powerCollect);
			
			float elapsedTime = 0;
			while (elapsedTime < 0.5f)
			{
				// Example: at 0.25 s the orb sits halfway to orbEndPos at scale 0.5.
				collider.transform.GetChild(0).position = Vector3.Lerp(orbStartPos, orbEndPos.position, (elapsedTime / 0.5f));
				collider.transform.GetChild(0).localScale = Vector3.Lerp(orbStartSize, Vector3.zero, (elapsedTime / 0.5f));
				yield return null;
				elapsedTime += Time.deltaTime;
			}
			
			// The orb is put back to its start position, scale and animation so it looks as before
			// if the same pickup is shown again.
			collider.transform.GetChild(0).position = orbStartPos;
			collider.transform.GetChild(0).localScale = orbStartSize;
			collider.transform.GetChild(0).animation.Play();
		}
	}
}
