/*
 * Plays a scripted finish to the Nimus fight on level 6. InitiateCutscene fades to black, moves
 * the player to a start point and runs camera and movement paths, then FinishingBlow loops a
 * downward swipe hint until Update sees a down swipe and starts Hit, which leads through Crawl
 * into Punt, a looping upward hint that an up swipe replaces with AnimatePunt. The shared string
 * state is read every frame by Update to cross-fade Nimus and the active character, while
 * LateUpdate aims cameras 1 and 2. AnimatePunt grants one-time rewards, restores Nimus's saved
 * pose, puts the player back on the track and returns control to the main camera.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CutsceneManager : MonoBehaviour {

	public static CutsceneManager instance;
	
	/// <summary>
	/// Hidden in Start, shown by InitiateCutscene and hidden again at the end of AnimatePunt.
	/// </summary>
	public GameObject scenery;
	private GameObject player;
	/// <summary>
	/// Disabled when the cutscene starts and enabled again just before the first swipe prompt.
	/// </summary>
	public Collider triggerCutscene;
	
	
	public GameObject nimus;
	/// <summary>
	/// Nimus's local pose is captured in Start and restored in AnimatePunt after the paths have
	/// moved him, so the sequence can start from the same spot again.
	/// </summary>
	private Vector3 nimusStartPos;
	private Quaternion nimusStartRot;
	
	public Transform playerStart;
	public Animation animatedNimus;
	/// <summary>
	/// Index 0 is the opening shot, 1 the path shot aimed at the player, 2 the hit and crawl shot,
	/// 3 the punt shot; the array needs at least four entries, and Update also reads
	/// cameras[3].enabled to choose Nimus's running clip.
	/// </summary>
	public Camera[] cameras;
	
	/// <summary>
	/// Holds one of "Running", "Walking", "Idle", "Attack" or "NimusHit"; before InitiateCutscene
	/// it is null, which matches no case in Update.
	/// </summary>
	private string state;
	
	/// <summary>
	/// Index 0 is the down hint used by FinishingBlow, index 1 the up hint used by Punt.
	/// </summary>
	public UISprite[] swipes; // swipes down and up
	
	/// <summary>
	/// Start positions of both hints, taken in Awake before any prompt moves them and restored at
	/// the end of every prompt pass.
	/// </summary>
	private Vector3[] savedSwipePos;
	/// <summary>
	/// True only while the matching prompt loop is running; Update acts on a swipe only while it is
	/// set and clears it once the swipe is taken.
	/// </summary>
	private bool canSwipeDown;
	private bool canSwipeUp;
	
	private Camera cameraMain;
	
	// Use this for initialization
	void Awake () {
		instance = this;
		// Cached because the main camera is disabled during the cutscene, and Camera.main only
		// finds an enabled camera, so it could not be looked up again to re-enable it.
		cameraMain = Camera.main;
		savedSwipePos = new Vector3[2];
		savedSwipePos[0] = swipes[0].transform.localPosition;
		savedSwipePos[1] = swipes[1].transform.localPosition;
		player = GameObject.FindWithTag("Player");
	}
	void Start () {
		scenery.SetActive(false);
		nimusStartPos = nimus.transform.localPosition;
		nimusStartRot = nimus.transform.localRotation;
	}
	
	
	public IEnumerator InitiateCutscene(){ // Letterbox the screen and rotate the camera towards the road, playing the cutscene just as the player fades into black
		
		Player_Particles.instance.DisableBossHalo();
		
		Player_Controller.instance.running_speed = 30f;
		Player_Controller.instance.running_speed_cap = 60f;
		ScoreManager.instance.canCount = false; // Prevent the coins from players from counting during the cutscene
		triggerCutscene.enabled = false; // Turns off this trigger, so avoiding the cutscene mode multiple times
		canSwipeDown = false;
		
		scenery.SetActive(true);
		state = "Running";
		
		
		// Every cutscene camera is switched off first; cameraMain keeps rendering until the screen
		// has gone black.
		foreach(Camera cam in cameras){
			cam.enabled = false;
		}
		
		// The overlay is set fully transparent, then faded to opaque black over 1 second, which
		// the following 1-second wait matches.
		CameraFade.instance.SetScreenOverlayColor(new Color(0,0,0,0)); // Fade Table, From table to black
		CameraFade.instance.StartFade (new Color(0,0,0,1), 1f); // Fade Table, and changes the current state of the screenOverlay and sets the fade time
		
		yield return new WaitForSeconds(1.0f);
		
		// Pause buttons are hidden while the screen is black; AnimatePunt shows one of them again.
		foreach(GameObject g in UIManager.instance.pauseButtons){
			if ( g.activeSelf == true ){
				g.SetActive(false);
			}
		}
		
		// The player is moved while the screen is black, so the jump to playerStart is not seen.
		player.transform.position = playerStart.position;
		player.transform.rotation = playerStart.rotation;
		Player_Controller.instance.state = null; // Keeps controller from going into roll mode if we tap or swipe
		Player_Controller.instance.canTilt = false;
		
		CameraFade.instance.SetScreenOverlayColor(new Color(0,0,0,1)); // We need to reset the change for any StartFade to work again
		CameraFade.instance.StartFade (new Color(0,0,0,0), 2f); // Fade Table back in
		
		cameraMain.enabled = false;
		cameras[0].enabled = true; // activate the 1st cam 
		
		// The player's path lasts 5 seconds, but the view cuts to camera 1 after 3 seconds, and
		// camera 1's 3-second path is cut short when state turns "Idle" 2 seconds later; the first
		// prompt opens 3 seconds after that.
		iTween.MoveTo(player, iTween.Hash("path", iTweenPath.GetPath("playerPath1"), "time", 5, "easeType", iTween.EaseType.linear));
		yield return new WaitForSeconds(3.0f);
		cameras[0].enabled = false;
		cameras[1].enabled = true; // activate the 2nd cam
		iTween.MoveTo(cameras[1].gameObject, iTween.Hash("path", iTweenPath.GetPath("camPath"), "time", 3, "easeType", iTween.EaseType.linear));
		yield return new WaitForSeconds(2.0f);
		
		state = "Idle";
		
		yield return new WaitForSeconds(1.0f);
		
		AudioSound.instance.audio.PlayOneShot(AudioSound.instance.nimus_TheEnd);
		
		yield return new WaitForSeconds(2.0f);
		
		triggerCutscene.enabled = true;
		
		// Started by name because Update stops it with StopCoroutine("FinishingBlow"), which only
		// stops coroutines started by their string name.
		StartCoroutine("FinishingBlow");
		
	}
	
	
	/// <summary>
	/// Each pass resets the down hint to its saved spot and fades it in over 2 seconds while
	/// sliding it down, then restarts itself while canSwipeDown is still true, so the prompt
	/// repeats until Update takes the swipe.
	/// </summary>
	private IEnumerator FinishingBlow(){ // Give 2 seconds for the player to hit down on the screen to hit Nimus
		
		canSwipeDown = true;
		
		UIManager.instance.EnableCutsceneUI();
		
		swipes[0].gameObject.SetActive(true);
		swipes[1].gameObject.SetActive(false);
		swipes[0].transform.localPosition = savedSwipePos[0];
		
		float duration = 2.0f;
       
        // Alpha 0 with the hint's own colour, so each pass starts invisible; the pass ends by
        // writing this colour back, so the RGB stays the same on later passes.
        Color startColor = new Color( swipes[0].color.r, swipes[0].color.g, swipes[0].color.b, 0f );
        Color endColor = Color.white;
       
        float t = 0.0f;

        while ( t < duration ){
			// At t = 1 of 2 seconds the hint is halfway between startColor and white, alpha 0.5.
			swipes[0].color = Color.Lerp( startColor, endColor, t / duration);
			swipes[0].transform.Translate(Vector3.down * Time.deltaTime);
			yield return null;
			
			// t grows after the frame yield, so the loop spans about 2 seconds of frames whatever
			// the frame rate.
			t += Time.deltaTime;
        }
		
		swipes[0].transform.localPosition = savedSwipePos[0]; // Reset the swipe back to where it was in the original spot
		swipes[0].color = startColor;
		
		if ( canSwipeDown == true){
			StartCoroutine("FinishingBlow");
		}
        
		
	}
	
	
	// Update is called once per frame
	void Update () {
		// Outside level 6 neither the animation cross-fades nor the swipe checks run.
		if ( TrackPool.instance.RealLevel == 6 ){
			
			switch (state){
				case "Running":
					// While running, Nimus flails only when the punt camera is on, which happens
					// after AnimatePunt sets state back to "Running"; otherwise he pants.
					if ( cameras[3].enabled == false ){
						animatedNimus.CrossFade("NimusPanting");
					} else {
						animatedNimus.CrossFade("NimusFlail");
					}
					
					if ( GameManager.instance.activePlayer == "Lioness" ){
						Player_Controller.instance.lioness.CrossFade("L_Run");
						
						// The shadow copy is animated only when the Lioness object is named
						// "Lioness1".
						if ( Player_Controller.instance.lioness.gameObject.name == "Lioness1" ){
							Player_Controller.instance.lionessShadow.CrossFade("L_Run");
						}
					} else if ( GameManager.instance.activePlayer == "Sting" ){
						Player_Controller.instance.sting.CrossFade("Run");
					}
				break;
				
				case "Walking":
					animatedNimus.CrossFade("NimusLimp");
					
					if ( GameManager.instance.activePlayer == "Lioness" ){
						Player_Controller.instance.lioness.CrossFade("L_Walk");
						
						if ( Player_Controller.instance.lioness.gameObject.name == "Lioness1" ){
							Player_Controller.instance.lionessShadow.CrossFade("L_Walk");
						}
					} else if ( GameManager.instance.activePlayer == "Sting" ){
						Player_Controller.instance.sting.CrossFade("Walk");
					}
				break;
				
				case "Idle":
					animatedNimus.CrossFade("NimusPanting");
					
					if ( GameManager.instance.activePlayer == "Lioness" ){
						Player_Controller.instance.lioness.CrossFade("L_BattleIdle");
						
						if ( Player_Controller.instance.lioness.gameObject.name == "Lioness1" ){
							Player_Controller.instance.lionessShadow.CrossFade("L_BattleIdle");
						}
					} else if ( GameManager.instance.activePlayer == "Sting" ){
						Player_Controller.instance.sting.CrossFade("Idle");
					}
				break;
				
				case "Attack":
					if ( GameManager.instance.activePlayer == "Lioness" ){
						Player_Controller.instance.lioness.CrossFade("L_Attack2");
						
						if ( Player_Controller.instance.lioness.gameObject.name == "Lioness1" ){
							Player_Controller.instance.lionessShadow.CrossFade("L_Attack2");
						}
					} else if ( GameManager.instance.activePlayer == "Sting" ){
						Player_Controller.instance.sting.CrossFade("360Attack");
					}
				break;
				
				case "NimusHit":
					// A speed of 0.25 makes the stagger clip take four times its normal length.
					animatedNimus["NimusStaggerBack"].speed = 0.25f;
					animatedNimus.CrossFade("NimusStaggerBack");
					
					if ( GameManager.instance.activePlayer == "Lioness" ){
						Player_Controller.instance.lioness.CrossFade("L_BattleIdle");
						
						if ( Player_Controller.instance.lioness.gameObject.name == "Lioness1" ){
							Player_Controller.instance.lionessShadow.CrossFade("L_BattleIdle");
						}
					} else if ( GameManager.instance.activePlayer == "Sting" ){
						Player_Controller.instance.sting.CrossFade("Idle");
					}
				break;
				
			}
			
			// Stops the prompt loop by name, hides the hint and starts Hit; clearing canSwipeDown
			// in the same frame keeps this block from running again for that prompt.
			if ( canSwipeDown && Player_Controller.instance.swipped_down == true){
				StopCoroutine("FinishingBlow");
				swipes[0].gameObject.SetActive(false);
				
				UIManager.instance.DisableCutsceneUI();
				
				StartCoroutine("Hit");
				canSwipeDown = false;
			}
			
			// Same handling for the up swipe; StopCoroutine("Punt") works because Punt is always
			// started by name.
			if ( canSwipeUp && Player_Controller.instance.swipped_up == true){
				StopCoroutine("Punt");
				swipes[1].gameObject.SetActive(false);
				
				UIManager.instance.DisableCutsceneUI();
				
				StartCoroutine("AnimatePunt");
				canSwipeUp = false;
			}
		}
	}
	
	
	/// <summary>
	/// Sets "Attack", then waits half the active character's attack clip so Nimus reacts mid-swing,
	/// e.g. a 1.2-second clip gives a 0.6-second wait; if activePlayer matches neither name there
	/// is no wait.
	/// </summary>
	private IEnumerator Hit(){
	
		state = "Attack";
		
		AudioSound.instance.audio.PlayOneShot(AudioSound.instance.weaponSwoosh);
		
		if ( GameManager.instance.activePlayer == "Lioness" ){
			yield return new WaitForSeconds(Player_Controller.instance.lioness["L_Attack2"].length / 2);
		} else if ( GameManager.instance.activePlayer == "Sting" ){
			yield return new WaitForSeconds(Player_Controller.instance.sting["360Attack"].length / 2);
		}
		
		state = "NimusHit";
		
		// Camera 2 takes over, and Nimus and the camera follow 2-second paths, matching the wait
		// before Crawl starts.
		cameras[1].enabled = false;
		cameras[2].enabled = true;
		
		iTween.MoveTo(nimus, iTween.Hash("path", iTweenPath.GetPath("nimusFallPath"), "time", 2, "easeType", iTween.EaseType.linear));
		iTween.MoveTo(cameras[2].gameObject, iTween.Hash("path", iTweenPath.GetPath("cam3Path"), "time", 2, "easeType", iTween.EaseType.linear));
		
		
		
		AudioSound.instance.audio.PlayOneShot(AudioSound.instance.enemyHit);
		AudioSound.instance.audio.PlayOneShot(AudioSound.instance.nimusNo);
		
		yield return new WaitForSeconds(2.0f);
		
		// Walk Stage
		StartCoroutine("Crawl");
	}
	
	
	/// <summary>
	/// The three 10-second paths match the two waits of 3 and 7 seconds, so the state turns "Idle"
	/// and the up prompt starts as the walk ends.
	/// </summary>
	private IEnumerator Crawl(){
		state = "Walking";
		
		iTween.MoveTo(nimus, iTween.Hash("path", iTweenPath.GetPath("nimusCrawl"), "time", 10, "easeType", iTween.EaseType.linear, "orientToPath", true, "lookTime", 0.2f));
		iTween.MoveTo(player, iTween.Hash("path", iTweenPath.GetPath("playerPath2"), "time", 10, "easeType", iTween.EaseType.linear, "orientToPath", true, "lookTime", 0.2f));
		iTween.MoveTo(cameras[2].gameObject, iTween.Hash("path", iTweenPath.GetPath("cam3Path2"), "time", 10, "easeType", iTween.EaseType.linear));
		
		AudioSound.instance.audio.PlayOneShot(AudioSound.instance.nimus_BreatheHeavy);
		
		yield return new WaitForSeconds(3.0f);
		
		AudioSound.instance.audio.PlayOneShot(AudioSound.instance.nimus_ShadowsComing);
		
		yield return new WaitForSeconds(7.0f);
		
		state = "Idle";
		
		StartCoroutine("Punt");
	}
	
	
	/// <summary>
	/// Mirrors FinishingBlow with hint 1 sliding up, gated by canSwipeUp.
	/// </summary>
	private IEnumerator Punt(){ // Give 2 seconds for the player to swipe up on the screen to punt Nimus
		
		canSwipeUp = true;
		
		UIManager.instance.EnableCutsceneUI();
		
		swipes[0].gameObject.SetActive(false);
		swipes[1].gameObject.SetActive(true);
		swipes[1].transform.localPosition = savedSwipePos[1];
		
		float duration = 2.0f;
       
        Color startColor = new Color( swipes[1].color.r, swipes[1].color.g, swipes[1].color.b, 0f );
        Color endColor = Color.white;
       
        float t = 0.0f;

        while ( t < duration ){
			swipes[1].color = Color.Lerp( startColor, endColor, t / duration);
			swipes[1].transform.Translate(Vector3.up * Time.deltaTime);
			yield return null;
			
			t += Time.deltaTime;
        }
		
		swipes[1].transform.localPosition = savedSwipePos[1]; // Reset the swipe back to where it was in the original spot
		swipes[1].color = startColor;
		
		if ( canSwipeUp == true){
			StartCoroutine("Punt");
		}
		
	}
	
	
	/// <summary>
	/// Awards the treasure only on the first kill, recorded by the KillNimus key, and sets
	/// NimusKing only if reviveCount is 0; the treasure coroutine runs on CoinManager.
	/// </summary>
	private IEnumerator AnimatePunt(){
		
		if ( PlayerPrefs.HasKey("KillNimus") == false ){ // Make sure we don't give coins if playing the game for a 2nd time
			PlayerPrefs.SetString("KillNimus", "KillNimus");
			CoinManager.instance.StartCoroutine("AddNimusTreasure");
		}
		
		if ( ChallengesManager.instance.reviveCount == 0 && PlayerPrefs.HasKey("NimusKing") == false ){
			PlayerPrefs.SetString("NimusKing", "NimusKing");
		}
		
		NimusBattleManager.instance.nimusDefeated = true;
		
		UIManager.instance.StartCoroutine("LowerLevelUp");
		
		// END player, nimus battle
		
		state = "Attack";
		
		AudioSound.instance.audio.PlayOneShot(AudioSound.instance.weaponSwoosh);
		
		if ( GameManager.instance.activePlayer == "Lioness" ){
			yield return new WaitForSeconds(Player_Controller.instance.lioness["L_Attack2"].length / 2);
		} else if ( GameManager.instance.activePlayer == "Sting" ){
			yield return new WaitForSeconds(Player_Controller.instance.sting["360Attack"].length / 2);
		}
		
		
		cameras[2].enabled = false;
		cameras[3].enabled = true;
		
		// Nimus's punt path takes 2 seconds and the player's 3; switching state to "Running" with
		// camera 3 on makes Update play NimusFlail.
		iTween.MoveTo(nimus, iTween.Hash("path", iTweenPath.GetPath("nimusPunt"), "time", 2, "easeType", iTween.EaseType.linear, "orientToPath", true, "lookTime", 0.2f));
		iTween.MoveTo(player, iTween.Hash("path", iTweenPath.GetPath("playerPath3"), "time", 3, "easeType", iTween.EaseType.linear, "orientToPath", true, "lookTime", 0.2f));
		
		state = "Running";
		
		AudioSound.instance.audio.PlayOneShot(AudioSound.instance.nimus_Punt);
		
		
		yield return new WaitForSeconds(2.0f);
		
		// After 2 seconds the screen fades to black over 2 seconds, and the reset below happens
		// behind the black overlay.
		CameraFade.instance.SetScreenOverlayColor(new Color(0,0,0,0));
		CameraFade.instance.StartFade (new Color(0,0,0,1), 2f);
		
		yield return new WaitForSeconds(2.0f);
		
		// Which of the two pause buttons comes back depends on whether the ProVersion key exists.
		if ( PlayerPrefs.HasKey("ProVersion") ){ // Just in case
			UIManager.instance.pauseButtons[0].SetActive(true);
		} else {
			UIManager.instance.pauseButtons[1].SetActive(true);
		}
		
		// With no arguments iTween.Stop halts every running tween, so no path keeps moving Nimus
		// or the player after they are reset.
		iTween.Stop();
		nimus.transform.localPosition = nimusStartPos;
		nimus.transform.localRotation = nimusStartRot;
		
		// The player is placed 2 units above the current piece's start node, facing its end node,
		// and path tracking restarts from node 1.
		player.transform.position = Player_Controller.instance.current_piece.StartNode.transform.position + new Vector3(0,2,0);
		player.transform.LookAt(Player_Controller.instance.current_piece.EndNode.transform);
		
		Player_Controller.instance.GetComponent<CharacterController>().enabled = true;
		
		Player_Controller.instance.node = 1; // reset to node one
		
		Player_Controller.instance.running_speed = 40f;
		
		Player_Controller.instance.state = "Running";
		
		CameraFade.instance.SetScreenOverlayColor(new Color(0,0,0,1));
		CameraFade.instance.StartFade (new Color(0,0,0,0), 2f);
		
		cameras[3].enabled = false;
		
		cameraMain.enabled = true;
		scenery.SetActive(false);
		
		// ALLOW PLAYERS TO COLLECT COINS
		ScoreManager.instance.canCount = true;
		
	}
	
	
	/// <summary>
	/// Runs after every Update, so each camera aims at positions already moved this frame.
	/// </summary>
	private void LateUpdate(){
		
		if ( TrackPool.instance.RealLevel == 6 ){
			if ( cameras[1].gameObject.activeSelf && cameras[1].enabled ){
				// Aims at a point 2 units above the player and 0.25 units back along world z.
				cameras[1].transform.LookAt(player.transform.position +  new Vector3(0,2,-0.25f));
			}
			
			if ( cameras[2].gameObject.activeSelf && cameras[2].enabled ){
				// Camera 2 watches Nimus except during "Walking", when it follows the player.
				if ( state != "Walking" ){
					cameras[2].transform.LookAt(nimus.transform);
				} else {
					cameras[2].transform.LookAt(Player_Controller.instance.transform);
				}
			}
		}
		
		
	}

}
