/*
 * Runs one game session from the menu through the run, game over, revival and restart. It does
 * this mostly by driving other singletons (UIManager, Player_Controller, TrackPool, RageManager,
 * NimusBattleManager and others) rather than by holding much state of its own. Awake publishes the
 * instance and picks a screen resolution; Start hides every UI panel and reads saved settings.
 * Play then moves through a chain of coroutines: ResetGame ends by starting HideIntro,
 * ShowGameOverUI stops HideIntro and returns the player to the start piece, and RevivePlayer or
 * ReviveTutorial put the player back on the track. The revive path shares timer, beginTimer and a
 * delayed CancelRevive with Update. Several coroutines and invokes are started or stopped by
 * string name, so renaming those methods breaks the calls.
 */
using UnityEngine;
using System.Collections;

public class GameManager : MonoBehaviour {

	/// <summary>
	/// Set in Awake, so if more than one GameManager wakes, the last one is the one other scripts
	/// reach through this field.
	/// </summary>
	public static GameManager instance;
	/// <summary>
	/// Found by the "Player" tag in Start. Later methods move and rotate this object directly, so a
	/// tagged player must exist before Start runs.
	/// </summary>
	private GameObject player;
	
	/// <summary>
	/// Loaded from the "ActivePlayer" preference in Awake. When it equals "Lioness", resets and
	/// revives also stop the second melee weapon trail.
	/// </summary>
	public string activePlayer;
	
	/// <summary>
	/// Found by the "Nimus" tag in Start and reset by ResetGame and ResetFromPause. RevivePlayer
	/// reaches Nimus through NimusBattleManager instead.
	/// </summary>
	private GameObject nimus;
	
	/// <summary>
	/// Start sets this true only when the "Tutorial" preference key is absent. It selects the intro
	/// grass, the tutorial UI in HideIntro, and whether speed rises to 40 after the intro.
	/// </summary>
	public bool tutorial;
	/// <summary>
	/// Set by RevivePlayer. Update adds frame time to timer and fades the invincibility colliders
	/// once timer reaches 2 s while revive or endInvincible is set, then clears beginTimer.
	/// </summary>
	public bool beginTimer;
	public float timer;
	/// <summary>
	/// Used only by ReviveTutorial on the piece named "Part05".
	/// </summary>
	public Transform[] tutorialEnemies;
	
	/// <summary>
	/// ReviveTutorial turns this back on at "Part01", and DeactivateIntroScenery hides it again.
	/// </summary>
	public GameObject introScenery;
	public bool nightmareMode;
	
	/// <summary>
	/// Index 0 shows in tutorial runs and index 1 in normal runs. ResetGame switches between them,
	/// and Start hides index 1.
	/// </summary>
	public GameObject[] introGrass;
	
	/// <summary>
	/// Taken from Camera.main in Awake. Start reads its Camera_FollowPlayer component, so the main
	/// camera must carry one.
	/// </summary>
	public Camera mainCam;
	
	/// <summary>
	/// Mirrors the "ParticleFX" preference, where 1 means on. Start and ResetGame enable the
	/// ShadowManager's ShadowVolumeRenderer only when this is true.
	/// </summary>
	public bool particleFX = true;
	public string[] particleFXGO = new string[]{"Waterfall","flame","LightFX"};
	
	public GameObject[] nimus2_3;
	
	/// <summary>
	/// Unity runs every scene object's Awake before any Start, so instance and mainCam are ready by
	/// the time this and other scripts' Start methods use them.
	/// </summary>
	void Awake(){
		instance = this;	
		mainCam = Camera.main;
		
		if(PlayerPrefs.HasKey("ActivePlayer")){
			activePlayer = PlayerPrefs.GetString("ActivePlayer");	
		}
		
		// Each match swaps a native portrait size for a smaller fullscreen one with the same
		// shape. 1600/2560 and 1200/1920 are both 0.625, and so is 900/1440. Because && binds
		// tighter than ||, each width-height pair is tested as a unit.
		if(Screen.height==2560 && Screen.width==1600 || Screen.height==1920 && Screen.width==1200){
			Screen.SetResolution(900, 1440, true);
		}
		
		// 1080/1920 and 810/1440 are both 0.5625, so the picture keeps its shape at three quarters
		// of the width.
		if(Screen.height==1920 && Screen.width==1080){
			Screen.SetResolution(810, 1440, true);
		}
		
		// 720 by 1280 becomes 540 by 960: again 0.5625, at three quarters of the size.
		if(Screen.height==1280 && Screen.width==720){
			Screen.SetResolution(540, 960, true);
		}
	}
	
	/// <summary>
	/// Unity calls this with true when the app is paused and false when it resumes. Only the true
	/// call acts, and it uses the same active-run test as the Escape handling in Update.
	/// </summary>
	void OnApplicationPause(bool paused){
		if(paused == true){
			
			if(Player_Controller.instance!=null){
				// A null, "Idle", "Dead" or "None" state means no run is in progress, so nothing
				// is paused then.
				if(Player_Controller.instance.state!=null && Player_Controller.instance.state!="Idle" && Player_Controller.instance.state!="Dead" && Player_Controller.instance.state!="None"){
					// A tiny time scale rather than zero. RevivePlayer and ResetFromPause set it
					// back to 1.
					Time.timeScale = 0.0001f;
		
					// Hides every pause button before the pause UI opens. The run-start paths
					// later turn on just one of them.
					foreach(GameObject g in UIManager.instance.pauseButtons){
						g.SetActive(false);
					}

					UIManager.instance.EnablePauseUI();
				}
			}
		}
	}
	
	// Use this for initialization
	void Start () {
		// Only the presence of the key is checked, never its value.
		if(PlayerPrefs.HasKey("Tutorial")){
			tutorial = false;
		}
		else{
			tutorial = true;
		}
		
		// Every panel starts hidden; each later phase turns on only what it needs.
		UIManager.instance.DisableGameUI();
		UIManager.instance.DisableGameOverUI();
		UIManager.instance.DisableTutorialUI();
		UIManager.instance.DisableMenuUI();
		UIManager.instance.DisableAbilitiesUI();
		UIManager.instance.DisableStoreUI();
		UIManager.instance.DisableArmorUI();
		UIManager.instance.DisableStatsUI();
		UIManager.instance.DisableWeaponsUI();
		UIManager.instance.DisableOptionsUI();
		UIManager.instance.DisablePauseUI();
		UIManager.instance.DisableChallengesUI();
		UIManager.instance.DisableCharactersUI();
		UIManager.instance.DisableNewGameUI();
		UIManager.instance.DisableTournamentsUI();
		UIManager.instance.DisableCutsceneUI();
		UIManager.instance.mainUIPanels[1].SetActive(false);
		// Follow is off in the menu. HideIntro and the revive paths turn it back on.
		mainCam.GetComponent<Camera_FollowPlayer>().enabled = false;
		// The menu uses a far clip of 500; ResetGame lowers it to 250 for play.
		mainCam.farClipPlane = 500f;
		introGrass[1].SetActive(false);
		
		RenderSettings.fog = false;
		
		// A missing key is treated as on and saved as 1, so the next launch reads it back as on.
		if(PlayerPrefs.HasKey("ParticleFX")){
			if(PlayerPrefs.GetInt("ParticleFX")==1){
				particleFX = true;	
			}
			else{
				particleFX = false;
			}
		}
		else{
			PlayerPrefs.SetInt("ParticleFX", 1);
			particleFX = true;	
		}
		
		if(particleFX){
			GameObject.Find("ShadowManager").GetComponent<ShadowVolumeRenderer>().enabled = true;
		}
		else{
			GameObject.Find("ShadowManager").GetComponent<ShadowVolumeRenderer>().enabled = false;
		}
		
		player = GameObject.FindWithTag("Player");
		// With state "None", the pause checks in OnApplicationPause and Update do nothing until a
		// run sets another state.
		player.GetComponent<Player_Controller>().state = "None";
		
		nimus = GameObject.FindWithTag("Nimus");
		
		Physics.IgnoreLayerCollision(12, 13, true);
		Physics.IgnoreLayerCollision(9, 12, true);
		
		Resources.UnloadUnusedAssets();
	}
	
	/// <summary>
	/// Hands control to the player in three timed stages. One second after starting, the player
	/// moves forward; 3.5 s later, running controls come on; 2 s after that, a non-tutorial run
	/// raises speed from 30 to 40.
	/// </summary>
	public IEnumerator HideIntro(){
		
		// Counts a new game and saves the total at once. It also zeroes this run's kills, which
		// ShowGameOverUI later compares with the best.
		StatsManager.instance.totalGames++;
		PlayerPrefs.SetInt("TotalGames", StatsManager.instance.totalGames);
		StatsManager.instance.killCount = 0;
		
		mainCam.GetComponent<Camera_IntroFlyBy>().enabled = true;
		
		// The "ProVersion" key chooses pause button 0 and shows the banner UI objects. Without the
		// key, button 1 shows and the banner objects are hidden. The same block appears in
		// RevivePlayer, ResetFromPause and ReviveTutorial.
		if(PlayerPrefs.HasKey("ProVersion")){
			UIManager.instance.pauseButtons[0].SetActive(true);
			foreach(GameObject g in UIManager.instance.bannerAdUI){
				g.SetActive(true);
			}
		}
		else{
			UIManager.instance.pauseButtons[1].SetActive(true);
			foreach(GameObject g in UIManager.instance.bannerAdUI){
				g.SetActive(false);
			}
		}
		
		UIManager.instance.mainUIAssets[2].transform.GetChild(0).gameObject.SetActive(false);
		AudioSound.instance.audio.PlayOneShot(AudioSound.instance.nimus_CatchMe);
		
		if(TrackPool.instance.Frozen){
			TrackPool.instance.Frozen = false;
		}
		// Speed is held at 30 with tracking off during the intro; the last stage may raise it.
		Player_Controller.instance.running_speed = 30;
		Player_Controller.instance.canTrackSpeed = false;
		
		// Nimus starts at the player's current speed of 30. The float is copied, so later player
		// speed changes don't reach Nimus.
		nimus.GetComponent<Nimus_Controller>().speed = Player_Controller.instance.running_speed;
		nimus.GetComponent<Nimus_Controller>().state = "Intro";
		
		yield return new WaitForSeconds(1f);
		Player_Controller.instance.state = "IntroForward";
		Player_Controller.instance.current_piece = null;
		TrackPool.instance.HasStarted = true;
		
		// The path takes 3.5 s, matching the wait below, so control returns when the camera
		// arrives.
		iTween.MoveTo(mainCam.gameObject, iTween.Hash("path", iTweenPath.GetPath("IntroOut"), "time", 3.5f, "easeType", iTween.EaseType.linear));
		
		yield return new WaitForSeconds(3.5f);
		Player_Controller.instance.canJump = true;
		Player_Controller.instance.canTilt = true;
		Player_Controller.instance.inTurn = false;
		Player_Controller.instance.state = "Running";
		Player_Controller.instance.sub_state = "Grounded";
		Player_Controller.instance.EnableTap();
		Player_Controller.instance.jumpAttack = false;
		Player_Controller.instance.resetStomp = true;
		Player_Controller.instance.fall_off_cliff = false;
		
		// Restores the standing capsule: height 2 with its centre 1 up spans 0 to 2 above the
		// player's origin.
		Player_Controller.instance.character_controller.height = 2f;
		Player_Controller.instance.character_controller.center = new Vector3(0f,1f,0f);

		Camera_FollowPlayer.instance.enabled = true;
		mainCam.GetComponent<Camera_IntroFlyBy>().enabled = false;
		
		foreach(GameObject g in UIManager.instance.mainUIAssets){
			if(g.activeSelf){
				g.SetActive(false);
			}
		}
		
		// In a tutorial run the branch after the wait is skipped, so speed stays at 30 with
		// tracking off.
		if(tutorial){
			UIManager.instance.EnableTutorialUI();
			UIManager.instance.StartCoroutine("EnableTutorialObjects");
		}
		
		yield return new WaitForSeconds(2f);
		if(!tutorial){
			Player_Controller.instance.canTrackSpeed = true;
			Player_Controller.instance.running_speed = 40;
		}
	}
	
	/// <summary>
	/// Fades the logo and the black background to transparent over 2 s of scaled time, then hides
	/// the main UI.
	/// </summary>
	public IEnumerator FadeLogo(){
		
		UITexture mainLogo = UIManager.instance.mainUIAssets[2].GetComponent<UITexture>();
		UISprite blackBG = UIManager.instance.mainUIAssets[4].GetComponent<UISprite>();
		Color logoStartColor = Color.white;
		// Keeps the logo's RGB with alpha 0. The background lerps toward this same colour, and
		// both start from opaque white.
		Color logoEndColor = new Color(mainLogo.color.r, mainLogo.color.g, mainLogo.color.b, 0f);
		
		float t = 0f;
		while(t < 2f) {                        
			// t/2 maps the 2 s onto 0 to 1, so after 0.5 s alpha is 0.75. Since t grows after the
			// yield, the first frame still draws alpha 1.
			mainLogo.color = Color.Lerp(logoStartColor, logoEndColor, t / 2f);
			blackBG.color = Color.Lerp(logoStartColor, logoEndColor, t / 2f);
			yield return null;
			t += Time.deltaTime;
		}
		// The last drawn frame had t below 2, so these lines set the exact end colour.
		mainLogo.color = logoEndColor;
		blackBG.color = logoEndColor;		
		UIManager.instance.DisableMainUI();
	}
	
	// Turn game back on
	public IEnumerator ResetGame () {
		
		// Prepares a fresh run by resetting the camera, armour tint, layer collisions, Nimus,
		// trails, particles and grass, then hands over to HideIntro.
		System.GC.Collect();
		AudioSound.instance.UnloadAllSound();
		
		// PluginsManager may be absent, and the banner call is skipped then.
		if(PluginsManager.instance!=null){
			PluginsManager.instance.EnableBannerAds();
		}

		nightmareMode = false;
		TrackPool.instance.Levels[4].lastlevel = false;
		RenderSettings.fog = true;
		if(particleFX){
			GameObject.Find("ShadowManager").GetComponent<ShadowVolumeRenderer>().enabled = true;
		}
		else{
			GameObject.Find("ShadowManager").GetComponent<ShadowVolumeRenderer>().enabled = false;
		}
		
		// The same camera pose as ResetFromPause: 7 up and 60 behind the origin, aimed at the
		// player.
		mainCam.transform.position = new Vector3(0f,7f,-60f);
		mainCam.transform.LookAt(player.transform);
		mainCam.farClipPlane = 250f;
		Camera_FollowPlayer.instance.distance = 20f;
		Camera_FollowPlayer.instance.height = 1f;
		Camera_FollowPlayer.instance.target.localPosition = new Vector3(0f,4f,-1f);
		
		// Only active armour pieces are tinted white. RageManager's PlayerColor coroutine is
		// stopped by name right after.
		foreach(GameObject g in Player_RageManager.instance.armorMaterial){
			if(g.activeSelf){
				g.renderer.material.color = Color.white;
			}
		}
		RageManager.instance.StopCoroutine("PlayerColor");

		// Layer 9 collides with 10 again and ignores 14. RevivePlayer and CancelRevive adjust
		// these pairs later.
		Physics.IgnoreLayerCollision(9, 10, false);
		Physics.IgnoreLayerCollision(9, 14, true);
		nimus.SetActive(true);
		nimus.GetComponent<Nimus_Controller>().ResetNimusController();
		nimus.GetComponent<Nimus_Particles>().DisableAllParticles();
		NimusBattleManager.instance.ResetFight();
		
		// Each trail gets a one-entry white colour array and stops emitting. The second trail is
		// touched only for "Lioness".
		Player_Controller.meleeWeaponTrail._colors = new Color[]{Color.white};
		Player_Controller.meleeWeaponTrail.Emit = false;
		if(activePlayer == "Lioness"){
			Player_Controller.meleeWeaponTrail2._colors = new Color[]{Color.white};
			Player_Controller.meleeWeaponTrail2.Emit = false;
		}
		
		Player_Particles.instance.DisableAllParticles();
		
		if(tutorial){
			UIManager.instance.tutorialCount = 0;
			Player_RageManager.instance.tutorial = true;
			
			// Every SetActive is guarded by activeSelf, so only an actual change is applied.
			if(!introGrass[0].activeSelf){
				introGrass[0].SetActive(true);
			}
			
			if(introGrass[1].activeSelf){
				introGrass[1].SetActive(false);	
			}
		}
		else{
			if(introGrass[0].activeSelf){
				introGrass[0].SetActive(false);
			}
			
			if(!introGrass[1].activeSelf){
				introGrass[1].SetActive(true);	
			}
		}
		UIManager.instance.DisableTutorialUI();
		
		// When UIPanels[1] is showing, UIManager's RaiseGameOverUI runs first and the resets wait
		// 2 s. Otherwise the same resets happen at once. Both branches start HideIntro by name,
		// which is what lets ShowGameOverUI stop it by name.
		if(UIManager.instance.UIPanels[1].activeSelf){
			UIManager.instance.StartCoroutine("RaiseGameOverUI");
			yield return new WaitForSeconds(2f);
			
			RageManager.instance.ResetRage();
			ScoreManager.instance.ResetScore();
			CoinManager.instance.ResetCoins();
			Player_Life.instance.ResetLife();
			
			XPManager.instance.levelUp = false;
			
			UIManager.instance.DisableGameOverUI();
			UIManager.instance.EnableGameUI();
			StartCoroutine("HideIntro");
		}
		else{
			RageManager.instance.ResetRage();
			ScoreManager.instance.ResetScore();
			CoinManager.instance.ResetCoins();
			Player_Life.instance.ResetLife();
			XPManager.instance.levelUp = false;
			
			UIManager.instance.DisableTutorialUI();
			UIManager.instance.DisableGameOverUI();
			UIManager.instance.EnableGameUI();
			StartCoroutine("HideIntro");
		}
	}

	public IEnumerator ShowGameOverUI(){
		
		// The best is replaced only by a strictly higher count, so a tie writes nothing.
		if(StatsManager.instance.killCount > StatsManager.instance.mostKills){
			StatsManager.instance.mostKills = StatsManager.instance.killCount;
			PlayerPrefs.SetInt("MostKills", StatsManager.instance.killCount);
		}
		// Saves the old total plus this run before updating the field, so both hold the same sum.
		// For example, 100 earlier kills plus 7 now gives 107 in each.
		PlayerPrefs.SetInt("TotalKills", StatsManager.instance.totalKills + StatsManager.instance.killCount);
		StatsManager.instance.totalKills = StatsManager.instance.totalKills + StatsManager.instance.killCount;
		PlayerPrefs.SetInt("TotalSwings", StatsManager.instance.swingCount);
			
		UIManager.instance.canShowGem = false;
		UIManager.instance.EnableGameOverUI();
		CoinManager.instance.GameOverAddCoin();
		ScoreManager.instance.GameOverAddScore();
		UIManager.instance.DisableGameUI();
		UIManager.instance.DisableTutorialUI();
		
		UIManager.instance.StartCoroutine("LowerGameOverUI");
		// Stops a still-running intro so it cannot later switch the player to "Running". This
		// works only because the intro was started by name, as ResetGame does.
		StopCoroutine("HideIntro");
		
		GameCenterAchievements.instance.SubmitAchievements();

		// After 1 s the player is put back at (0,3,-125) facing forward. The track is then rebuilt
		// and the start piece found near (0,2,-125).
		yield return new WaitForSeconds(1f);
		Player_Life.instance.deathCount = 0;
		player.transform.position = new Vector3(0,3,-125);
		player.transform.rotation = Quaternion.identity;
		TrackPool.instance.Reset ();
		TrackPool.instance.SetupNewLevel();
		// The player's coroutines are stopped before the new piece and the "Idle" state are set.
		// "Idle" also blocks pausing.
		Player_Controller.instance.StopAllCoroutines();
		Player_Controller.instance.current_piece = TrackPool.instance.GetStartPiece(new Vector3(0f, 2f, -125f));
		Player_Controller.instance.state = "Idle";
	}
	
	/// <summary>
	/// Revives the player one piece ahead of the death point, shows a three-step countdown, then
	/// restores running. CancelRevive later undoes the revive materials: by Invoke after 5 s, or
	/// 0.1 s after control returns when RealLevel is 6.
	/// </summary>
	public IEnumerator RevivePlayer(){
		
		RageManager.instance.ResetRage();
		RageManager.instance.StopCoroutine("PlayerColor");
		// Armour entries 0, 3, 4 and 5 get armorGod at the same index. Entries 1 and 2 have two
		// material slots: armour in slot 0 and hairGod[0] in slot 1. Renderer.materials returns a
		// copy, so the edited array must be assigned back.
		foreach(GameObject m in Player_RageManager.instance.armorMaterial){
			if(m.activeSelf){
				m.renderer.material.color = Color.white;
				if(m == Player_RageManager.instance.armorMaterial[0]){
					m.renderer.material = RageManager.instance.armorGod[0];
				}
				if(m == Player_RageManager.instance.armorMaterial[1]){
					Material[] mats = m.renderer.materials;
			        mats[0] = RageManager.instance.armorGod[1];
			        mats[1] = RageManager.instance.hairGod[0];
			        m.renderer.materials = mats;
				}
				if(m == Player_RageManager.instance.armorMaterial[2]){
					Material[] mats = m.renderer.materials;
			        mats[0] = RageManager.instance.armorGod[2];
			        mats[1] = RageManager.instance.hairGod[0];
			        m.renderer.materials = mats;
				}
				if(m == Player_RageManager.instance.armorMaterial[3]){
					m.renderer.material = RageManager.instance.armorGod[3];
				}
				if(m == Player_RageManager.instance.armorMaterial[4]){
					m.renderer.material = RageManager.instance.armorGod[4];
				}
				if(m == Player_RageManager.instance.armorMaterial[5]){
					m.renderer.material = RageManager.instance.armorGod[5];
				}
			}
		}
		// Hair entry 0 takes hairGod[0], and entries 3, 4 and 5 take hairGod[1]. Entries 1 and 2
		// are left unchanged.
		foreach(GameObject m in Player_RageManager.instance.hairMaterial){
			if(m.activeSelf){
				if(m == Player_RageManager.instance.hairMaterial[0]){
					m.renderer.material = RageManager.instance.hairGod[0];
				}
				if(m == Player_RageManager.instance.hairMaterial[3]){
					m.renderer.material = RageManager.instance.hairGod[1];
				}
				if(m == Player_RageManager.instance.hairMaterial[4]){
					m.renderer.material = RageManager.instance.hairGod[1];
				}
				if(m == Player_RageManager.instance.hairMaterial[5]){
					m.renderer.material = RageManager.instance.hairGod[1];
				}
			}
		}

		ChallengesManager.instance.reviveCount++;
		
		Player_Particles.instance.EnableRevive();
		Player_Particles.instance.Invoke("DisableRevive",3f);
		AudioSound.instance.audio.PlayOneShot(AudioSound.instance.gemPowerup);
		Player_Life.instance.ResetLife();
		
		PiecePrefab cur = Player_Controller.instance.current_piece;
		// The last section of the real level stays active; any other piece the player died on is
		// turned off 5 s later.
		if(cur!=TrackPool.instance.Levels[TrackPool.instance.RealLevel].Sections[TrackPool.instance.Levels[TrackPool.instance.RealLevel].Sections.Count-1]){
			StartCoroutine(DeactivatePiece(cur.gameObject, 5f));
		}
		
		// At a left-or-right fork, up to four pieces along the right branch are hidden. A piece
		// without NextPath stops the walk, and that piece is hidden again on the remaining passes.
		if(cur.type == TriggerState.turnLeftOrRight){
			PiecePrefab rightCurve = cur.NextPathRight.GetComponent<PiecePrefab>();
			for(int loop=0; loop<4; loop++){
				rightCurve.gameObject.SetActive(false);
				if(rightCurve.NextPath != null){
					rightCurve = rightCurve.NextPath.GetComponent<PiecePrefab>();
				}
			}
		}
		
		// The player revives one piece ahead. On the last section GetComponent returns the same
		// piece, so the player stays there.
		if(cur!=TrackPool.instance.Levels[TrackPool.instance.RealLevel].Sections[TrackPool.instance.Levels[TrackPool.instance.RealLevel].Sections.Count-1]){
			cur = cur.NextPath.GetComponent<PiecePrefab>();
		}
		else{
			cur = cur.GetComponent<PiecePrefab>();
		}

		Player_Controller.instance.current_piece = cur;
		
		// On boss level 5 (unless CurrentLevel is 6), Nimus is placed at the piece's revive point,
		// on node 1 for a right piece and node 2 otherwise. It is held cheering with a null state
		// until play resumes.
		if(TrackPool.instance.RealLevel==5 && TrackPool.instance.CurrentLevel != 6){
			NimusBattleManager.instance.nimus.GetComponent<Nimus_Controller>().current_piece = cur;
			NimusBattleManager.instance.nimus.position = cur.nimusRevivePoint.position;
			if(cur.type == TriggerState.right){
				NimusBattleManager.instance.nimus.GetComponent<Nimus_Controller>().node = 1;
			}
			else{
				NimusBattleManager.instance.nimus.GetComponent<Nimus_Controller>().node = 2;
			}
			NimusBattleManager.instance.StopAllCoroutines();
			NimusBattleManager.instance.nimus.GetComponent<Nimus_Controller>().state = null;
			NimusBattleManager.instance.nimus.GetComponent<Nimus_Controller>().isCheering = true;
		}
		
		// This walk moves only the local cur, not current_piece. It links 3 pieces ahead (5 when
		// CurrentLevel is 5), asking TrackPool for a piece wherever NextPath is empty. If
		// GetNextPiece returns null, cur stays put and the next pass tries again.
		if(TrackPool.instance.CurrentLevel!=5){
			for(int loop=0; loop<3; loop++){
				if(cur.NextPath==null){
					PiecePrefab t = TrackPool.instance.GetNextPiece(cur, false);
					if(t!=null){
						cur.NextPath = t.transform;
					}
				}
				if(cur.NextPath!=null){
					cur = cur.NextPath.GetComponent<PiecePrefab>();
				}
			}
		}else{
			for(int loop=0; loop<5; loop++){
				if(cur.NextPath==null){
					PiecePrefab t = TrackPool.instance.GetNextPiece(cur, false);
					if(t!=null){
						cur.NextPath = t.transform;
					}
				}
				if(cur.NextPath!=null){
					cur = cur.NextPath.GetComponent<PiecePrefab>();
				}
			}
		}
		Player_Controller.instance.node = 1;
		// The player stands two units above the new piece's start node and faces a point 30 units
		// along reviveLookAt's forward.
		player.transform.position = Player_Controller.instance.current_piece.StartNode.transform.position + new Vector3(0f, 2f, 0f);
		player.transform.LookAt(Player_Controller.instance.current_piece.reviveLookAt.position + Player_Controller.instance.current_piece.reviveLookAt.forward * 30f);
		Player_Controller.instance.state = "Idle";
		// The player is invincible through the countdown; this is cleared after it ends.
		Player_Controller.instance.invincible = true;
		Player_Controller.instance.jumpAttack = false;
		Camera_FollowPlayer.instance.enabled = true;
		Camera_FollowPlayer.instance.distance = 20f;
		Camera_FollowPlayer.instance.height = 1f;
		TrackPool.instance.Frozen = false;
		
		Player_Controller.meleeWeaponTrail.Emit = false;
		if(activePlayer == "Lioness"){
			Player_Controller.meleeWeaponTrail2.Emit = false;
		}
		
		// UIManager.revive also keeps the loop below running, and only its t >= 3 branch clears
		// it.
		UIManager.instance.revive = true;
		UIManager.instance.EnableGameOverUI();
		
		{
			float t = 0f;
			// Runs until t reaches 3.1 and the t >= 3 branch has run at least once and closed the
			// countdown UI. The three texts show for one second each.
			while(t < 3.1f || UIManager.instance.revive){
				if(t < 1f){
					UIManager.instance.countDownNumber.text = Localization.instance.Get("pause10");
				}
				if(t >= 1f && t < 2f){
					UIManager.instance.countDownNumber.text = Localization.instance.Get("pause11");
				}
				if(t >= 2f && t < 3f){
					UIManager.instance.countDownNumber.text = Localization.instance.Get("pause12");
				}
				if(t >= 3f){
					UIManager.instance.revive = false;
					UIManager.instance.DisableGameOverUI();
				}
				yield return null;
				t += Time.deltaTime;
			}
		}
		
		Time.timeScale = 1f;
		Physics.IgnoreLayerCollision(9, 10, false);
		
		if(PlayerPrefs.HasKey("ProVersion")){
			UIManager.instance.pauseButtons[0].SetActive(true);
			foreach(GameObject g in UIManager.instance.bannerAdUI){
				g.SetActive(true);
			}
		}
		else{
			UIManager.instance.pauseButtons[1].SetActive(true);
			foreach(GameObject g in UIManager.instance.bannerAdUI){
				g.SetActive(false);
			}
		}
		
		Player_Controller.instance.invincible = false;
		Player_Controller.instance.revive = true;
		Player_Controller.instance.state = "Running";
		Player_Controller.instance.sub_state = "Grounded";
		Player_Controller.instance.canJump = true;
		Player_Controller.instance.canSlide = true;
		Player_Controller.instance.canTrackSpeed = true;
		Player_Controller.instance.EnableTap();
		Player_Controller.instance.resetStomp = true;
		Player_Controller.instance.fall_off_cliff = false;
		
		Player_Controller.instance.character_controller.height = 2f;
		Player_Controller.instance.character_controller.center = new Vector3(0f,1f,0f);
		ScoreManager.instance.canCount = true;
		
		// Outside level 6, speed ramps from 30 to 40 over 3 s, CancelRevive runs after 5 s, and
		// the timer starts so Update fades the colliders at 2 s while revive is still true. On
		// level 6, speed goes straight to 40 and CancelRevive runs after 0.1 s with no fade timer.
		if(TrackPool.instance.RealLevel!=6){
			Player_Controller.instance.running_speed = 30;
			StartCoroutine("LerpSpeed");
			
			// Invoke finds the method by name and counts scaled time.
			Invoke("CancelRevive", 5f);
			timer = 0f;
			beginTimer = true;
			
		}
		else{
			Player_Controller.instance.running_speed = 40;
			Player_Particles.instance.EnableBossHalo();
			yield return new WaitForSeconds(0.1f);
			
			CancelRevive();
		}
		
		// Level 5 resumes the boss fight: Nimus runs again and is not vulnerable, active bombs are
		// hidden, and InitiateBattle is restarted by name after the earlier StopAllCoroutines.
		if(TrackPool.instance.RealLevel == 5){
			NimusBattleManager.instance.nimus.GetComponent<Nimus_Controller>().canRun = true;
			NimusBattleManager.instance.nimus.GetComponent<Nimus_Controller>().state = "Running";
			NimusBattleManager.instance.nimus.GetComponent<Nimus_Controller>().isCheering = false;
			NimusBattleManager.instance.nimus.GetComponent<Nimus_Controller>().vulnerable = false;
			
			NimusBattleManager.instance.bombTossCount = 0;
			foreach(GameObject g in NimusBattleManager.instance.bombs){
				if(g.activeSelf){
					g.SetActive(false);	
				}
			}
			
			// With exactly one hit landed, a laserTimer of 30 or more is pulled back to 30 (42
			// becomes 30), and canHit2 is cleared.
			if(NimusBattleManager.instance.hitCount == 1 && NimusBattleManager.instance.laserTimer >= 30f){
				NimusBattleManager.instance.laserTimer = 30f;
				NimusBattleManager.instance.canHit2 = false;
			}
			
			NimusBattleManager.instance.StartCoroutine("InitiateBattle");
		}
	}
	
	/// <summary>
	/// Ends the revive state. It restores the normal materials using the same slot mapping
	/// RevivePlayer used, sets the boss-level collision and hides the invincibility colliders.
	/// </summary>
	private void CancelRevive(){
		Player_Controller.instance.revive = false;
		foreach(GameObject m in Player_RageManager.instance.armorMaterial){
			if(m.activeSelf){
				if(m == Player_RageManager.instance.armorMaterial[0]){
					m.renderer.material = RageManager.instance.armorNormal[0];
				}
				if(m == Player_RageManager.instance.armorMaterial[1]){
					Material[] mats = m.renderer.materials;
			        mats[0] = RageManager.instance.armorNormal[1];
			        mats[1] = RageManager.instance.hairNormal[0];
			        m.renderer.materials = mats;
				}
				if(m == Player_RageManager.instance.armorMaterial[2]){
					Material[] mats = m.renderer.materials;
			        mats[0] = RageManager.instance.armorNormal[2];
			        mats[1] = RageManager.instance.hairNormal[0];
			        m.renderer.materials = mats;
				}
				if(m == Player_RageManager.instance.armorMaterial[3]){
					m.renderer.material = RageManager.instance.armorNormal[3];
				}
				if(m == Player_RageManager.instance.armorMaterial[4]){
					m.renderer.material = RageManager.instance.armorNormal[4];
				}
				if(m == Player_RageManager.instance.armorMaterial[5]){
					m.renderer.material = RageManager.instance.armorNormal[5];
				}
			}
		}
		
		foreach(GameObject m in Player_RageManager.instance.hairMaterial){
			if(m.activeSelf){
				if(m == Player_RageManager.instance.hairMaterial[0]){
					m.renderer.material = RageManager.instance.hairNormal[0];
				}
				if(m == Player_RageManager.instance.hairMaterial[3]){
					m.renderer.material = RageManager.instance.hairNormal[1];
				}
				if(m == Player_RageManager.instance.hairMaterial[4]){
					m.renderer.material = RageManager.instance.hairNormal[1];
				}
				if(m == Player_RageManager.instance.hairMaterial[5]){
					m.renderer.material = RageManager.instance.hairNormal[1];
				}
			}
		}
		
		// On level 5, layer 9 passes through layer 14 unless exactly one boss hit has landed.
		if(TrackPool.instance.RealLevel == 5){
			if(NimusBattleManager.instance.hitCount!=1){
				Physics.IgnoreLayerCollision(9, 14, true);
			}
			else{
				Physics.IgnoreLayerCollision(9, 14, false);	
			}
		}
		
		// Active sections whose SpawnAssets has an invincibleCollider have its renderer and
		// collider turned off. CurrentLevel's sections are scanned only when CurrentLevel differs
		// from RealLevel, so the same list is never walked twice.
		foreach(PiecePrefab p in TrackPool.instance.Levels[TrackPool.instance.RealLevel].Sections){
			if(p.gameObject.activeSelf && p.GetComponent<SpawnAssets>()!=null){
				if(p.GetComponent<SpawnAssets>().invincibleCollider!=null){
					p.GetComponent<SpawnAssets>().invincibleCollider.renderer.enabled = false;
					p.GetComponent<SpawnAssets>().invincibleCollider.collider.enabled = false;
				}
			}
		}
		
		if(TrackPool.instance.CurrentLevel != TrackPool.instance.RealLevel){
			foreach(PiecePrefab p in TrackPool.instance.Levels[TrackPool.instance.CurrentLevel].Sections){
				if(p.gameObject.activeSelf && p.GetComponent<SpawnAssets>()!=null){
					if(p.GetComponent<SpawnAssets>().invincibleCollider!=null){
						p.GetComponent<SpawnAssets>().invincibleCollider.renderer.enabled = false;
						p.GetComponent<SpawnAssets>().invincibleCollider.collider.enabled = false;
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Speed goes from 30 to 40 in 3 s; at 1.5 s it is 35. The last frame had t below 3, so the
	/// final line sets exactly 40.
	/// </summary>
	private IEnumerator LerpSpeed(){
		
		float t = 0f;
		while(t < 3f) {                        
			Player_Controller.instance.running_speed = Mathf.Lerp(30f, 40f, t / 3f);
			yield return null;
			t += Time.deltaTime;
		}
		Player_Controller.instance.running_speed = 40f;
	}
	
	// Reset game from pause
	public void ResetFromPause(bool startNew){
		
		// Returns from the pause menu to the idle start state and, when startNew is true, then
		// runs ResetGame.
		iTween.Stop();
		TrackPool.instance.Frozen = true;
		TrackPool.instance.Reset ();
		TrackPool.instance.SetupNewLevel();
		// Stops every coroutine on this component, including HideIntro, RevivePlayer and
		// LerpSpeed. ResetGame is started afterwards, so it keeps running.
		StopAllCoroutines();
		foreach(GameObject g in Player_RageManager.instance.armorMaterial){
			if(g.activeSelf){
				g.renderer.material.color = Color.white;
			}
		}
		RageManager.instance.StopAllCoroutines();
		UIManager.instance.StopAllCoroutines();
		
		if(PlayerPrefs.HasKey("ProVersion")){
			UIManager.instance.pauseButtons[0].SetActive(true);
			foreach(GameObject g in UIManager.instance.bannerAdUI){
				g.SetActive(true);
			}
		}
		else{
			UIManager.instance.pauseButtons[1].SetActive(true);
			foreach(GameObject g in UIManager.instance.bannerAdUI){
				g.SetActive(false);
			}
		}
		
		if(PluginsManager.instance!=null){
			PluginsManager.instance.EnableBannerAds();
		}

		
		Player_Life.instance.StopAllCoroutines();
		Player_Controller.instance.StopAllCoroutines();
		
		// Uses the same start point as ShowGameOverUI, but the player goes one unit above the
		// start node rather than two as on revive.
		Player_Controller.instance.current_piece = TrackPool.instance.GetStartPiece(new Vector3(0f, 2f, -125f));
		
		player.transform.position = Player_Controller.instance.current_piece.StartNode.transform.position + Vector3.up;
		player.transform.rotation = Quaternion.identity;
		Player_Controller.instance.canTrackSpeed = false;
		
		Player_Particles.instance.DisableAllParticles();
		
		Player_Controller.instance.state = "Idle";
		Player_Controller.instance.canJump = true;
		Player_Controller.instance.canSlide = true;
		Player_Controller.instance.EnableTap();
		Player_Controller.instance.jumpAttack = false;
		// caveTrigger 2 is set whenever a reset happens from pause.
		Player_Controller.instance.caveTrigger = 2;
		Player_Life.instance.deathCount = 0;
		Player_Life.instance.ResetLife();
		
		nimus.GetComponent<Nimus_Controller>().ResetNimusController();
		
		ScoreManager.instance.canCount = false;
		
		mainCam.transform.position = new Vector3(0f,7f,-60f);
		mainCam.transform.LookAt(player.transform);
		Camera_FollowPlayer.instance.distance = 20f;
		Camera_FollowPlayer.instance.height = 1f;
		// The follow camera stays off until HideIntro turns it back on.
		Camera_FollowPlayer.instance.enabled = false;
		// Undoes the near-zero pause time scale.
		Time.timeScale = 1f;
		
		AudioMusic.instance.StartCoroutine("FadeMusic");
		
		if(startNew){
			StartCoroutine(ResetGame());
		}
		
	}
	
	/// <summary>
	/// Starts FadeCollider by name on the SpawnAssets of each active real-level section that has an
	/// invincibleCollider. Unlike CancelRevive, it does not scan CurrentLevel.
	/// </summary>
	private void FadeColliders(){
		foreach(PiecePrefab c in TrackPool.instance.Levels[TrackPool.instance.RealLevel].Sections){
			if(c.gameObject.activeSelf && c.GetComponent<SpawnAssets>()!=null){
				if(c.GetComponent<SpawnAssets>().invincibleCollider!=null){
					c.GetComponent<SpawnAssets>().StartCoroutine("FadeCollider");
				}
			}
		}
	}
	
	void Update(){
		if(beginTimer){
			timer += Time.deltaTime;
			// While neither flag is set, timer keeps growing, and the fade runs on the first frame
			// either flag is set with timer at 2 s or more. For example, after a revive at 0 s
			// with CancelRevive due at 5 s, the fade runs at about 2 s while revive is still true.
			if(Player_Controller.instance.revive == true || Player_Controller.instance.endInvincible == true){
				if(timer >= 2f){
					FadeColliders();
					beginTimer = false;
				}
			}
		}
		
		// Unity also reports the Android back button as KeyCode.Escape.
		if(Input.GetKeyUp(KeyCode.Escape) && Player_Controller.instance != null) {
			if(Player_Controller.instance.state!=null && Player_Controller.instance.state!="Idle" && Player_Controller.instance.state!="Dead" && Player_Controller.instance.state!="None"){
				
				Time.timeScale = 0.0001f;
	
				foreach(GameObject g in UIManager.instance.pauseButtons){
					g.SetActive(false);
				}

				UIManager.instance.EnablePauseUI();
			}
		}
	}
	
	/// <summary>
	/// Revives on the same piece rather than one ahead. It resets that piece's enemies or intro
	/// scenery, slides tutorialObjects[10] to y 100 and back, and ramps speed from 0 to 30 over 1
	/// s.
	/// </summary>
	public IEnumerator ReviveTutorial(){
		TrackPool.instance.Frozen = false;
		Player_Controller.instance.node = 1;
		Player_Controller.instance.state = "Idle";
		Player_Controller.instance.sub_state = "Grounded";
		
		Player_Controller.meleeWeaponTrail.Emit = false;
		if(activePlayer == "Lioness"){
			Player_Controller.meleeWeaponTrail2.Emit = false;
		}
		
		PiecePrefab cur = Player_Controller.instance.current_piece;
		player.transform.position = cur.StartNode.transform.position + new Vector3(0f,2f,0f);
		// The player looks at reviveLookAt itself, not 30 units past it as in RevivePlayer.
		player.transform.LookAt(cur.reviveLookAt);
		
		// Places the camera 3 up and 15 back along world axes from the player.
		mainCam.transform.position = player.transform.position + new Vector3(0f,3f,-15f);
		Camera_FollowPlayer.instance.enabled = true;
		
		if(cur.gameObject.name == "Part05"){
			foreach(Transform t in tutorialEnemies){
				// Only living enemies get their saved local pose, the "Idle" state and a
				// re-enabled collider. Their collision with the player is turned back on.
				if(!t.GetComponent<Enemy>().Dead){
					t.GetComponent<Enemy>().state = "Idle";
					t.localPosition = t.GetComponent<Enemy>().LocalStart;
					t.localRotation = t.GetComponent<Enemy>().savedRotation;
					
					t.GetComponent<Enemy>().Init();
					t.collider.enabled = true;
					Physics.IgnoreCollision(t.collider, player.collider, false);
				}
			}
		}
		
		if(cur.gameObject.name=="Part01"){
			introScenery.SetActive(true);
			// Stops a pending hide by name, waits 0.1 s, then restarts it with 10f as its
			// argument, so the scenery stays for the full 10 s from here.
			StopCoroutine("DeactivateIntroScenery");
			yield return new WaitForSeconds(0.1f);
			StartCoroutine("DeactivateIntroScenery", 10f);	
		}
		
		UIManager.instance.tutorialObjects[10].SetActive(true);
		
		foreach(GameObject g in UIManager.instance.tutorialObjects){
			// ReferenceEquals keeps entry 10 active while every other entry is hidden.
			if(!ReferenceEquals(g, UIManager.instance.tutorialObjects[10])){
				g.SetActive(false);
			}
		}
		
		if(PlayerPrefs.HasKey("ProVersion")){
			UIManager.instance.pauseButtons[0].SetActive(true);
			foreach(GameObject g in UIManager.instance.bannerAdUI){
				g.SetActive(true);
			}
		}
		else{
			UIManager.instance.pauseButtons[1].SetActive(true);
			foreach(GameObject g in UIManager.instance.bannerAdUI){
				g.SetActive(false);
			}
		}
		
		Vector3 startPos = UIManager.instance.tutorialObjects[10].transform.localPosition;
		// The target keeps x and z and moves only to local y 100.
		Vector3 endPos = new Vector3(UIManager.instance.tutorialObjects[10].transform.localPosition.x, 100f, UIManager.instance.tutorialObjects[10].transform.localPosition.z);
		{
			float t = 0f;
			// Slides out over 0.5 s; at 0.25 s it is halfway.
			while(t < 0.5f) {                        
				UIManager.instance.tutorialObjects[10].transform.localPosition = Vector3.Lerp(startPos, endPos, t / 0.5f);
				yield return null;
				t += Time.deltaTime;
			}
		}
		UIManager.instance.tutorialObjects[10].transform.localPosition = endPos;
		yield return new WaitForSeconds(1f);
		
		
		
		Player_Life.instance.ResetLife();
		Player_Controller.instance.state = "Running";
		Player_Controller.instance.canJump = true;
		Player_Controller.instance.canSlide = true;
		Player_Controller.instance.EnableTap();
		
		float time = 0f;
		while(time < 1f) {                        
			// Speed and panel move together: at 0.5 s, speed is 15 and the panel is halfway back.
			Player_Controller.instance.running_speed = Mathf.Lerp(0, 30, time / 1f);
			UIManager.instance.tutorialObjects[10].transform.localPosition = Vector3.Lerp(endPos, startPos, time / 1f);
			yield return null;
			time += Time.deltaTime;
		}
		
		// The last frame had time below 1, so these lines set the exact end values.
		Player_Controller.instance.running_speed = 30;
		UIManager.instance.tutorialObjects[10].transform.localPosition = startPos;
		UIManager.instance.tutorialObjects[10].SetActive(false);
		
		StopCoroutine("ReviveTutorial");
	}
	
	/// <summary>
	/// Hides the intro scenery after a wait in scaled seconds. Stopping it by name, as
	/// ReviveTutorial does, cancels a pending hide.
	/// </summary>
	public IEnumerator DeactivateIntroScenery(float time){
		
		yield return new WaitForSeconds(time);
		introScenery.SetActive(false);
	}
	
	/// <summary>
	/// Started through a method call, not a name, so a StopCoroutine by name won't cancel it; the
	/// StopAllCoroutines in ResetFromPause does.
	/// </summary>
	private IEnumerator DeactivatePiece(GameObject p, float time){
		
		yield return new WaitForSeconds(time);
		p.SetActive(false);
	}

}
