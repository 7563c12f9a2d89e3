/*
 * Runs a three-phase fight against Nimus, with hitCount choosing the phase. In phase 0,
 * InitiateBattle throws a bomb every three seconds while the player is Running, until six have
 * been thrown. Phase 1 waits for Update to count 40 seconds of running, and phase 2 sets the
 * player's running speed to 60. NimusHit raises hitCount, plays reactions, toggles collisions
 * between layer 9 and layers 10 or 14, and restarts InitiateBattle. ResetFight returns the
 * counters and Nimus's flags to their start values.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class NimusBattleManager : MonoBehaviour {
	
	public static  NimusBattleManager instance;
	
	public Transform 			nimus;
	public Animation			animatedNimus;
	
	public int hitCount;
	
	public	GameObject[]		bombs;
	public int 					bombTossCount;
	
	public bool					isBombing;
	public float				laserTimer;
	public bool					canHit2;
	
	/// <summary>
	/// Holds the first child of each Laser-tagged object, gathered once in Awake.
	/// </summary>
	private List<GameObject>	lasers 					= 	new List<GameObject> ();
	private bool				canCountLaser;
	
	public 	bool					nimusDefeated;
	
	void	Awake () {
		instance = this;
		
		GameObject[] allLasers = GameObject.FindGameObjectsWithTag ("Laser");
		
		foreach (GameObject laser in allLasers)
			lasers.Add (laser.transform.GetChild(0).gameObject);
		
		nimusDefeated	=	false;
	}
	
	/// <summary>
	/// Starts from a random index and walks forward, wrapping to 0, looking for an inactive bomb.
	/// With four bombs and a start of 2, it checks 3, 0 and 1. If all are active it comes back to
	/// 2, breaks, and returns bombs[2] whatever its state.
	/// </summary>
	GameObject SpawnBomb () {
		
		// The int overload of Random.Range excludes bombs.Length, so the index runs from 0 to
		// Length - 1.
		int	randomBomb	=	Mathf.RoundToInt (Random.Range (0, bombs.Length));
		
		int startBomb	=	randomBomb;
		
		bool foundSpot	=	false;
		
		while (!foundSpot) {
			
			foundSpot	=	true;
			
			if (randomBomb < bombs.Length - 1)
				randomBomb++;
			
			else
				randomBomb = 0;
			
			if (randomBomb == startBomb)
				break;
			
			if (bombs[randomBomb].activeSelf)
				foundSpot	=	false;
		}
		
		if (!bombs[randomBomb].activeSelf)
			bombs[randomBomb].SetActive(true);
		
		return bombs[randomBomb];
	}
	
	public IEnumerator InitiateBattle () {
		
		// Phase 0 loops by starting a fresh copy of itself after each throw; the string name lets
		// StopCoroutine find it.
		switch (hitCount) {
			
		case 0:

			if (bombTossCount < 6 && Player_Controller.instance.state == "Running") {
				yield return new WaitForSeconds (3f);
			
				if (Player_Controller.instance.state == "Running") {
					ThrowBomb( SpawnBomb() );
					StartCoroutine("InitiateBattle");
				
				} else {
					StopCoroutine("InitiateBattle");
				}
			}
			
			else if (bombTossCount >= 6 && Player_Controller.instance.state == "Running") {
				yield return new WaitForSeconds (1f);
				nimus.GetComponent<Nimus_Controller>().vulnerable	=	true;
			}
			
			break;
		
		case 1:

			// Update sets canHit2 after 40 seconds of running; until then layers 9 and 10 stop
			// colliding.
			if (!canHit2) {
				yield return new WaitForSeconds (1f);
				Physics.IgnoreLayerCollision (9,10,true);
			}
			
			else {
				yield return new WaitForSeconds (1f);
				nimus.GetComponent<Nimus_Controller>().vulnerable	=	true;
			}
			break;
		
		case 2:

			yield return new WaitForSeconds (1f);
			Physics.IgnoreLayerCollision (9,10,false);
			Player_Controller.instance.running_speed	=	60;
			break;
		}
	}
	
	void	ThrowBomb (GameObject bomb) {
		
		// isBombing stays true for the length of the Nimus_DropBomb clip, then ResetToss clears
		// it.
		bombTossCount++;
		
		bomb.rigidbody.AddForce (Vector3.down * 2000);
		bomb.rigidbody.useGravity	=	true;
		
		isBombing	=	true;
		
		AudioSound.instance.audio.PlayOneShot (AudioSound.instance.nimusIgnite);
		
		StartCoroutine ("ResetToss", animatedNimus["Nimus_DropBomb"].length);
	}
	
	IEnumerator ResetToss (float t) {
		
		yield return new WaitForSeconds (t);
		isBombing = false;
	}
	
	public	IEnumerator	NimusHit () {
		
		// hitCount rises before the switch, so the first hit runs case 1 and restarts
		// InitiateBattle in its case 1 branch.
		hitCount++;
		
		nimus.GetComponent<Nimus_Controller>().nimusHit = true;
		
		switch (hitCount) {
	
		case 1:
		
			AudioSound.instance.audio.PlayOneShot (AudioSound.instance.nimusHit1);
			
			yield return new WaitForSeconds (1f);
			
			nimus.GetComponent<Nimus_Controller>().nimusHit = false;
			nimus.GetComponent<Nimus_Controller>().speed = Player_Controller.instance.running_speed * 1.5f;
			
			AudioSound.instance.audio.PlayOneShot (AudioSound.instance.youGotLucky);
			
			bombTossCount = 0;
			isBombing	=	false;
			
			Physics.	IgnoreLayerCollision (9,14,false);
			StartCoroutine ("InitiateBattle");

			yield return new WaitForSeconds (6f);

			AudioSound.instance.audio.PlayOneShot (AudioSound.instance.nimus_StopMe);

			break;
		
		case 2:
		
			AudioSound.instance.audio.PlayOneShot (AudioSound.instance.nimusHit2);
			
			Physics.	IgnoreLayerCollision (9,14,true);
			
			laserTimer	=	0;
			
			yield return new WaitForSeconds (1f);
			
			nimus.GetComponent<Nimus_Controller>().nimusHit = false;
			nimus.GetComponent<Nimus_Controller>().speed = Player_Controller.instance.running_speed * 1.5f;
			
			AudioSound.instance.audio.PlayOneShot (AudioSound.instance.nimusEnough);
			
			// Only lasers active at this moment lose their own renderer and their children's
			// renderers; the objects themselves stay active.
			foreach (GameObject laser in lasers) {
				if (laser.activeSelf) {
					laser.renderer.enabled	=	false;
					Renderer[] renderers	=	laser.GetComponentsInChildren<Renderer>();
					foreach (Renderer r in renderers)
						r.enabled	=	false;
				}
			}
			
			StartCoroutine ("InitiateBattle");

			break;
		}
	}

	void	Update () {
		
		// This applies only in phase 1 on RealLevel 5. Seconds add up only while the player is
		// Running, and canHit2 makes Nimus vulnerable just once, at 40.
		if (TrackPool.instance.RealLevel == 5 && hitCount == 1) {
			
			if (Player_Controller.instance.state == "Running")
				canCountLaser	=	true;
			else
				canCountLaser	=	false;
			
			if (canCountLaser)
				laserTimer	+=	1 * Time.deltaTime;
			
			if (laserTimer >= 40f && !canHit2) {
				nimus.GetComponent<Nimus_Controller>().vulnerable	=	true;
				canHit2	=	true;
			}
		}
	}
	
	/// <summary>
	/// Calls NimusReset.Reset, then returns the counters, the laser timer and the Nimus_Controller
	/// flags to their fight-start values.
	/// </summary>
	public void ResetFight () {
		
		nimus.GetComponent<NimusReset>().Reset();
		
		hitCount						=	0;
		bombTossCount					=	0;
		
		nimusDefeated					=	false;
		
		laserTimer						=	0;
		canHit2							=	false;
		
		nimus.GetComponent<Nimus_Controller>().bossFight				=	false;
		nimus.GetComponent<Nimus_Controller>().inFrontOfPlayer			=	true;
		nimus.GetComponent<Nimus_Controller>().canResetPosition			=	true;
		nimus.GetComponent<Nimus_Controller>().speedTrigger				=	false;
		nimus.GetComponent<Nimus_Controller>().nimusHit					=	false;
		nimus.GetComponent<Nimus_Controller>().vulnerable				=	false;
		nimus.GetComponent<Nimus_Controller>().canRun					=	true;
	}
	
	/// <summary>
	/// Sets Nimus's speed to 80, then after three seconds deactivates its object.
	/// </summary>
	public IEnumerator DeactivateNimus () {
		
		nimus.GetComponent<Nimus_Controller>().speed	=	80;
		
		yield return new WaitForSeconds (3f);
		
		nimus.gameObject.SetActive (false);
	}
}
