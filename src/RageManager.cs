/*
 * Runs the rage meter and the ability it unlocks. AddRage fills rageSlider; when it reaches 1 it
 * arms a double tap, and Update starts ActivateAbility on a double tap while the player is
 * running. ActivateAbility switches on the stored rageAbility, sets flags on other managers and
 * starts DecreaseSlider, which drains the slider and then calls ResetRage to clear the ability
 * flags and restore run animation speeds, trail colours and layer collisions. FavorOfGods also
 * swaps character materials and ramps run speed up and back down around savedSpeed, and most
 * abilities end with FadeAbility flashing the active armor materials.
 */
using UnityEngine;
using System.Collections;

public class RageManager : MonoBehaviour {

	/// <summary>
	/// Assigned in Start; ActivateAbility and ResetInvincible read the material arrays through it.
	/// </summary>
	public static RageManager instance;

	public UISlider rageSlider;
	/// <summary>
	/// Scales each AddRage step of 0.005: at 1 the slider fills after about 200 calls, at 2 after
	/// about 100.
	/// </summary>
	public int rageMultiplier;
	/// <summary>
	/// Running speed captured when FavorOfGods starts; LerpRageSpeedUp ramps from it and
	/// LerpRageSpeedDown returns to it.
	/// </summary>
	public float savedSpeed;
	public string rageAbility;
	/// <summary>
	/// Cleared when the slider fills, so further AddRage calls are ignored until ResetRage sets it
	/// again.
	/// </summary>
	public bool canAddRage = true;
	/// <summary>
	/// Armed only by a full slider and cleared by the tap or by ResetRage, so one fill allows one
	/// activation.
	/// </summary>
	private bool canDoubleTap;

	public ParticleEmitter rageParticle;

	/// <summary>
	/// Indexed in step with Player_RageManager.instance.armorMaterial slots 0 to 5; the God arrays
	/// are put on by FavorOfGods and the Normal arrays put back by ResetInvincible.
	/// </summary>
	public Material[] armorNormal;
	public Material[] armorGod;
	/// <summary>
	/// Slot 0 goes on the second material of armor slots 1 and 2 and on the ponytail; slot 1 goes
	/// on hair objects 3 to 5.
	/// </summary>
	public Material[] hairNormal;
	public Material[] hairGod;

	/// <summary>
	/// Reads the per-character multiplier and the chosen ability from PlayerPrefs; any other
	/// character, or a missing key, gives a multiplier of 1.
	/// </summary>
	void Start () {

		instance = this;
		rageParticle.emit = false;

		// Set Rage Multiplier
		if (GameManager.instance.activePlayer == ("Sting")) {
			if (PlayerPrefs.HasKey ("RageMultiplier_Sting")) {
				rageMultiplier = PlayerPrefs.GetInt ("RageMultiplier_Sting");
			} else {
				rageMultiplier = 1;
			}
		} else if (GameManager.instance.activePlayer == ("Lioness")) {
			if (PlayerPrefs.HasKey ("RageMultiplier_Lioness")) {
				rageMultiplier = PlayerPrefs.GetInt ("RageMultiplier_Lioness");
			} else {
				rageMultiplier = 1;
			}
		} else {
			rageMultiplier = 1;
		}

		// Set Rage Ability
		if (PlayerPrefs.HasKey ("RageAbility")) {
			rageAbility = PlayerPrefs.GetString ("RageAbility");
		} else {
			// With no stored ability Protection is used and written back, so later reads find the
			// key.
			rageAbility = "Protection";
			PlayerPrefs.SetString ("RageAbility", "Protection");
		}
	}

	/// <summary>
	/// Reaching 1 plays the full sound, starts the rage particle only if particle effects are on,
	/// and swaps canAddRage off for canDoubleTap on.
	/// </summary>
	public void AddRage()	{
		// Add value to rage slider based on rageMultiplier.
		if (canAddRage) {
			rageSlider.sliderValue += .005f * rageMultiplier;
			if (rageSlider.sliderValue >= 1) {
				canDoubleTap = true;
				AudioSound.instance.audio.PlayOneShot (AudioSound.instance.powerUpFull);
				if (GameManager.instance.particleFX) {
					rageParticle.emit = true;
				}
				canAddRage = false;
			}
		}
	}

	void Update() {
		// Double Tap, activate RageAbility
		if (canDoubleTap) {
			// Taps count only while the player state is Running; any current touch with a tapCount
			// of 2 or more triggers.
			if ((Player_Controller.instance.state == "Running") && Input.touchCount > 0) {
				foreach (Touch touch in Input.touches) {
					if (touch.tapCount >= 2) {
						StartCoroutine ("ActivateAbility");
						// Cleared and the loop left, so two touches with tapCount >= 2 in the same
						// frame start the coroutine once.
						canDoubleTap = false;
						break;
					}
				}
			}
		}
	}

	/// <summary>
	/// Every branch drains the slider through DecreaseSlider, whose end calls ResetRage, so flags
	/// set here are cleared when the drain finishes rather than by this coroutine. Waits here time
	/// the visuals: Protection waits 12 s, then FadeAbility flashes for 11 × 0.25 = 2.75 s,
	/// finishing before the 15 s drain ends. A name matching no case does nothing.
	/// </summary>
	public IEnumerator ActivateAbility () {
		switch (rageAbility) {

		case "Protection":

			// Turn off rage particle
			rageParticle.emit = false;

			// Decrease Rage Slider over 15 seconds
			StartCoroutine ("DecreaseSlider", 15.0f);

			// Enable Protection, Shield
			Player_Controller.instance.protection = true;
			// The shield visuals are switched off after 15 s, around when the drain ends and
			// ResetRage clears the protection flag.
			Player_Particles.instance.EnableProtection ();
			AudioSound.instance.audio.PlayOneShot (AudioSound.instance.protection);

			// Disable Shield
			yield return new WaitForSeconds (12.0f);
			FadeAbility ();
			yield return new WaitForSeconds (3.0f);
			Player_Particles.instance.DisableProtection ();

			break;


		case "FrenziedBlade":

			// Turn off rage particle
			rageParticle.emit = false;

			// Decrease Rage Slider over 15 seconds
			StartCoroutine ("DecreaseSlider", 15.0f);

			// Enable Frenzied Blade, enemy passthrough
			Player_Controller.instance.frenziedBlade = true;
			// Collisions between layers 9 and 13 stay off until ResetRage turns them back on.
			Physics.IgnoreLayerCollision (9, 13, true);

			AudioSound.instance.audio.PlayOneShot (AudioSound.instance.frenziedBlade);

			// Fade ability
			yield return new WaitForSeconds (12.0f);
			FadeAbility ();

			break;


		case "SwiftRunner":

			// Turn off rage particle
			rageParticle.emit = false;

			// Decrease Rage Slider over 15 seconds
			StartCoroutine ("DecreaseSlider", 15.0f);

			// Enable Double Score
			ScoreManager.instance.swift = true;
			// The swift particles last only 2 s; the doubled score stays on until ResetRage clears
			// ScoreManager.swift.
			Player_Particles.instance.EnableSwift ();
			AudioSound.instance.audio.PlayOneShot (AudioSound.instance.gemPowerup);

			// Disable swift particle, fade ability
			yield return new WaitForSeconds (2.0f);
			Player_Particles.instance.DisableSwift ();
			yield return new WaitForSeconds (10.0f);
			FadeAbility ();

			break;


		case "KingOfThieves":

			// Turn off rage particle
			rageParticle.emit = false;

			// Decrease Rage Slider over 15 seconds
			StartCoroutine ("DecreaseSlider", 15.0f);

			// Enable Thief
			Player_Controller.instance.kingOfThieves = true;
			CoinManager.instance.thief = true;

			// The trail stays tinted until ResetRage sets it back to white and stops its emission;
			// the second trail is tinted only for Lioness.
			Player_Controller.meleeWeaponTrail._colors = new Color[] { new Color (1.0f, 0.91f, 0.42f, 1.0f)
			};

			if (GameManager.instance.activePlayer == ("Lioness")) {
				Player_Controller.meleeWeaponTrail2._colors = new Color[] { new Color (1.0f, 0.91f, 0.42f, 1.0f)
				};
			}

			Player_Particles.instance.EnableThief ();
			AudioSound.instance.audio.PlayOneShot(AudioSound.instance.gemPowerup);

			// Disable thief particle, fade ability
			yield return new WaitForSeconds (2.0f);
			Player_Particles.instance.DisableThief ();
			yield return new WaitForSeconds (10.0f);
			FadeAbility ();

			break;


		case "FavorOfGods":

			// Turn off rage particle
			rageParticle.emit = false;

			// Decrease Rage Slider over 15 seconds
			StartCoroutine ("DecreaseSlider", 15.0f);

			// Only active armor objects change, each matched by identity against its slot. For
			// slots 1 and 2 the materials array is copied, two entries replaced and the array
			// assigned back, because edits to the returned array reach the renderer only when it
			// is assigned.
			foreach(GameObject gtemp in Player_RageManager.instance.armorMaterial){
				if(gtemp.activeSelf){

					// Body
					if(gtemp == Player_RageManager.instance.armorMaterial[0]){
						gtemp.renderer.material = armorGod[0];	
					}

					// Hair + Helmet + Hair Half Circle + Hair 2
					if( (gtemp == Player_RageManager.instance.armorMaterial[1]) ){
						Material[] temp = gtemp.renderer.materials;
						temp[0] = instance.armorGod[1];
						temp[1] = instance.hairGod[0];
						gtemp.renderer.materials = temp;
					}

					// Hair + Sword
					if( (gtemp == Player_RageManager.instance.armorMaterial[2]) ){
						Material[] temp = gtemp.renderer.materials;
						temp[0] = instance.armorGod[2];
						temp[1] = instance.hairGod[0];
						gtemp.renderer.materials = temp;
					}

					// Glove
					if(gtemp == Player_RageManager.instance.armorMaterial[3]){
						gtemp.renderer.material = armorGod[3];
					}

					// Lioness weapon
					if(gtemp == Player_RageManager.instance.armorMaterial[4]){
						gtemp.renderer.material = armorGod[4];
					}

					// Bounty Hunter
					if(gtemp == Player_RageManager.instance.armorMaterial[5]){
						gtemp.renderer.material = armorGod[5];
					}
				}
			}

			// Hair slots 1 and 2 are left as they are; slots 3 to 5 all take hairGod[1].
			foreach(GameObject htemp in Player_RageManager.instance.hairMaterial){
				if(htemp.activeSelf){
					// Ponytail (.18)
					if(htemp == Player_RageManager.instance.hairMaterial[0]){
						htemp.renderer.material = hairGod[0];
					}

					// Lioness 3D Hair (.97)
					if(htemp == Player_RageManager.instance.hairMaterial[3]){
						htemp.renderer.material = hairGod[1];
					}

					// Mask_Dark (2k)
					if(htemp == Player_RageManager.instance.hairMaterial[4]){
						htemp.renderer.material = hairGod[1];
					}

					// Mask_Sun (2k)
					if(htemp == Player_RageManager.instance.hairMaterial[5]){
						htemp.renderer.material = hairGod[1];
					}
				}
			}

			// Saved before the speed-up starts, so both speed coroutines have the speed to start
			// from and return to.
			savedSpeed = Player_Controller.instance.running_speed;
			Player_Controller.instance.invincible = true;
			Physics.IgnoreLayerCollision (9, 13, true);
			if(GameManager.instance.activePlayer == ("Sting")){
				Player_Controller.instance.sting["Run"].speed = 2.0f;
			} else if(GameManager.instance.activePlayer == ("Lioness")){
				Player_Controller.instance.lioness["L_Run"].speed = 2.0f;
			}
				
			Player_Particles.instance.EnableFavorGods ();
			ScoreManager.instance.invincible = true;

			// StartCoroutine runs to the first yield at once, setting running_speed to
			// Lerp(savedSpeed, 60, 0), which is savedSpeed, so the check below still sees the
			// speed from before the ability.
			StartCoroutine (LerpRageSpeedUp());

			// The camera pulls in to distance 10 only when starting below 50; LerpRageSpeedDown
			// moves it back to 16.
			if(Player_Controller.instance.running_speed < 50.0f){
				Camera_FollowPlayer.instance.distance = (10.0f);
			}

			Camera_FollowPlayer.instance.target.localPosition = new Vector3(0.0f, 2.0f, -1.0f);

			AudioSound.instance.audio.PlayOneShot(AudioSound.instance.favorGods);

			// Disable invincible
			yield return new WaitForSeconds (10.0f);
			// After 10 s ResetInvincible restores materials and starts the 6 s speed-down; the
			// fade follows 2 s later.
			Player_Particles.instance.DisableFavorGods ();
			ResetInvincible ();
			yield return new WaitForSeconds (2.0f);
			FadeAbility ();

			 break;


		// The drain here lasts only 2 s, so ResetRage runs about when the particle is disabled;
		// the ability itself is a single AddGem call.
		case "Faedora":

			// Decrease Rage Slider over 2 seconds
			StartCoroutine("DecreaseSlider", 2.0f);

			// Turn off rage particle
			rageParticle.emit = false;

			// Enable Faedora
			CoinManager.instance.AddGem();

			// Faedora PS
			AudioSound.instance.audio.PlayOneShot(AudioSound.instance.gemPowerup);
			Player_Particles.instance.EnableFaedora ();

			yield return new WaitForSeconds (2.0f);
			Player_Particles.instance.DisableFaedora();



			break;
			}
		}

	// Rage Slider 
	public IEnumerator DecreaseSlider(float rate){
		// Drains from 1 to 0 over rate seconds of frame time: with rate 15, after 6 s the slider
		// reads 1 − 6/15 = 0.6. The last assignment covers the final partial frame before
		// ResetRage switches the abilities off.
		float t = 0.0f;
		while (t < rate) {
			rageSlider.sliderValue = Mathf.Lerp (1.0f, 0.0f, t / rate);
			yield return null;
			t += Time.deltaTime;
		}
		rageSlider.sliderValue = 0.0f;
		ResetRage ();
	}

	/// <summary>
	/// Returns ability flags, run animation speeds, weapon trails and layer collisions to normal
	/// and rearms AddRage while disarming the double tap.
	/// </summary>
	public void ResetRage(){
		rageSlider.sliderValue = 0.0f;
		rageParticle.emit = false;
		canAddRage = true;
		canDoubleTap = false;

		// Reset all other ManagerSettings
		Player_Controller.instance.protection = false;
		Player_Controller.instance.frenziedBlade = false;
		Player_Controller.instance.invincible = false;
		Player_Controller.instance.endInvincible = false;
		Player_Controller.instance.kingOfThieves = false;
		ScoreManager.instance.invincible = false;

		if(GameManager.instance.activePlayer == ("Sting")){
			Player_Controller.instance.sting["Run"].speed = 1.0f;
		} else if(GameManager.instance.activePlayer == ("Lioness")){
			Player_Controller.instance.lioness["L_Run"].speed = 1.0f;
		}

		CoinManager.instance.thief = false;
		ScoreManager.instance.swift = false;

		// Reset MeleeWeaponTrail
		Player_Controller.meleeWeaponTrail._colors = new Color[] { Color.white };
		Player_Controller.meleeWeaponTrail.Emit = false;

		if (GameManager.instance.activePlayer == ("Lioness")) {
			Player_Controller.meleeWeaponTrail2._colors = new Color[] { Color.white };
			Player_Controller.meleeWeaponTrail2.Emit = false;
		}

		Physics.IgnoreLayerCollision (9, 13, false);

		// Disable invincible colliders on real level
		foreach (PiecePrefab prefab in TrackPool.instance.Levels [TrackPool.instance.RealLevel].Sections) {
			if (prefab.gameObject.activeSelf) {
				if (prefab.GetComponent<SpawnAssets> () != null) {
					if (prefab.GetComponent<SpawnAssets> ().invincibleCollider != null) {
						prefab.GetComponent<SpawnAssets> ().invincibleCollider.renderer.enabled = false;
						prefab.GetComponent<SpawnAssets> ().invincibleCollider.collider.enabled = false;
					}
				}
			}
		}

		if (TrackPool.instance.CurrentLevel != TrackPool.instance.RealLevel) {
			foreach (PiecePrefab prefab in TrackPool.instance.Levels [TrackPool.instance.CurrentLevel].Sections) {
				if (prefab.gameObject.activeSelf) {
					if (prefab.GetComponent<SpawnAssets> () != null) {
						if (prefab.GetComponent<SpawnAssets> ().invincibleCollider != null) {
							prefab.GetComponent<SpawnAssets> ().invincibleCollider.renderer.enabled = false;
							prefab.GetComponent<SpawnAssets> ().invincibleCollider.collider.enabled = false;
						}
					}
				}
			}
		}
	}

	// God // PowerUp ResetInvincible
	public void ResetInvincible(){
		// Ends the FavorOfGods effect before the drain finishes: sets endInvincible, restarts the
		// GameManager timer, starts the speed-down and puts Normal materials back in the same
		// slots FavorOfGods changed. The invincible flags stay set until ResetRage.
		Player_Controller.instance.endInvincible = true;
		GameManager.instance.timer = 0.0f;
		GameManager.instance.beginTimer = true;
		StartCoroutine("LerpRageSpeedDown");

		// Revert Material Colors
		foreach (GameObject gtemp in Player_RageManager.instance.armorMaterial) {
			if (gtemp.activeSelf) {

				// Body
				if (gtemp == Player_RageManager.instance.armorMaterial [0]) {
					gtemp.renderer.material = armorNormal[0];
				}

				// Hair + Helmet + Hair Half Circle + Hair 2
				if ((gtemp == Player_RageManager.instance.armorMaterial [1])) {
					Material[] temp = gtemp.renderer.materials;
					temp[0] = instance.armorNormal[1];
					temp[1] = instance.hairNormal[0];
					gtemp.renderer.materials = temp;
				}

				// Hair + Sword
				if ((gtemp == Player_RageManager.instance.armorMaterial [2])) {
					Material[] temp = gtemp.renderer.materials;
					temp[0] = instance.armorNormal[2];
					temp[1] = instance.hairNormal[0];
					gtemp.renderer.materials = temp;
				}

				// Glove
				if (gtemp == Player_RageManager.instance.armorMaterial [3]) {
					gtemp.renderer.material = armorNormal[3];
				}

				// Lioness Weapon
				if (gtemp == Player_RageManager.instance.armorMaterial [4]) {
					gtemp.renderer.material = armorNormal[4];
				}

				// Bounty Hunter Scarf
				if (gtemp == Player_RageManager.instance.armorMaterial [5]) {
					gtemp.renderer.material = armorNormal[5];
				}
			}
		}

		foreach (GameObject htemp in Player_RageManager.instance.hairMaterial) {
			if (htemp.activeSelf) {
				// Ponytail
				if (htemp == Player_RageManager.instance.hairMaterial [0]) {
					htemp.renderer.material = hairNormal[0];
				}

				// Lioness 3D Hair (.97)
				if (htemp == Player_RageManager.instance.hairMaterial [3]) {

					htemp.renderer.material = hairNormal[1];
				}

				// Mask_Dark (2k)
				if (htemp == Player_RageManager.instance.hairMaterial [4]) {
					htemp.renderer.material = hairNormal[1];
				}

				// Mask_Sun (2k)
				if (htemp == Player_RageManager.instance.hairMaterial [5]) {
					htemp.renderer.material = hairNormal[1];
				}
			}
		}
	}

	/// <summary>
	/// Ramps running_speed linearly from savedSpeed to 60 over 6 s; with savedSpeed 30 it reads 45
	/// at 3 s, and ends at exactly 60.
	/// </summary>
	public IEnumerator LerpRageSpeedUp(){
		float t = 0.0f;
		while(t < 6.0f){
			Player_Controller.instance.running_speed = Mathf.Lerp (savedSpeed, 60f, t / 6.0f);
			yield return null;
			t += Time.deltaTime;
		}
		Player_Controller.instance.running_speed = 60f;
	}

	public IEnumerator LerpRageSpeedDown() {
		// Starts from the current speed, 60 once the speed-up has finished, and returns to
		// savedSpeed while the run animation speed goes from 2 back to 1.
		float newSpeed = Player_Controller.instance.running_speed;
		float t = 0.0f;
		while (t < 6.0f) {
			Player_Controller.instance.running_speed = Mathf.Lerp (newSpeed, savedSpeed, t / 6.0f);
			if (Player_Controller.instance.caveTrigger != 1) {
				// Each camera lerp starts from the current value every frame with a growing
				// fraction, so it closes most of the gap early; both are skipped while caveTrigger
				// is 1.
				Camera_FollowPlayer.instance.target.localPosition = Vector3.Lerp (Camera_FollowPlayer.instance.target.localPosition, new Vector3(0.0f,4.0f,-1.0f), t / 6.0f);
				Camera_FollowPlayer.instance.distance = Mathf.Lerp (Camera_FollowPlayer.instance.distance, 16.0f, t / 6.0f);
			}
			if(GameManager.instance.activePlayer == ("Sting")){
				Player_Controller.instance.sting["Run"].speed = Mathf.Lerp (2.0f, 1.0f, t / 6.0f);
			} else if(GameManager.instance.activePlayer == ("Lioness")){
				Player_Controller.instance.lioness["L_Run"].speed = Mathf.Lerp (2.0f, 1.0f, t / 6.0f);
			}
			yield return null;
			t += Time.deltaTime;
		}
		// These final camera values are set whatever caveTrigger is.
		Camera_FollowPlayer.instance.target.localPosition = new Vector3(0.0f,4.0f,-1.0f);
		Camera_FollowPlayer.instance.distance = 16f;

		// Backup: run speed
		if(GameManager.instance.activePlayer == ("Sting")){
			Player_Controller.instance.sting["Run"].speed = 1.0f;
		} if(GameManager.instance.activePlayer == ("Lioness")){
			Player_Controller.instance.lioness["L_Run"].speed = 1.0f;
		}
	}

	/// <summary>
	/// Starts one PlayerColor flash per active armor object; renderer.material gives that renderer
	/// its own material instance, so only that object changes colour.
	/// </summary>
	private void FadeAbility() {
		foreach (GameObject gtemp in Player_RageManager.instance.armorMaterial) {
			if (gtemp.activeSelf) {
				Material bodyColor = gtemp.renderer.material;
				StartCoroutine (PlayerColor (0.25f, bodyColor));
			}
		}
	}

	/// <summary>
	/// Alternates blue and white across 11 waits of time seconds and ends on white; at 0.25 s a
	/// flash lasts 2.75 s.
	/// </summary>
	public IEnumerator PlayerColor (float time, Material body) {
		Color blue = new Color (0.0f, 0.65f, 1.0f, 1.0f);
		body.color = blue;
		yield return new WaitForSeconds (time);
		body.color = Color.white;
		yield return new WaitForSeconds (time);
		body.color = blue;
		yield return new WaitForSeconds (time);
		body.color = Color.white;	
		yield return new WaitForSeconds (time);
		body.color = blue;
		yield return new WaitForSeconds (time);
		body.color = Color.white;
		yield return new WaitForSeconds (time);
		body.color = blue;
		yield return new WaitForSeconds (time);
		body.color = Color.white;
		yield return new WaitForSeconds (time);
		body.color = blue;
		yield return new WaitForSeconds (time);
		body.color = Color.white;
		yield return new WaitForSeconds (time);
		body.color = blue;
		yield return new WaitForSeconds (time);
		body.color = Color.white;
	}

}
