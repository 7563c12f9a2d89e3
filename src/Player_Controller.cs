/*
 * Runs the player character of an endless runner: each frame it steers a CharacterController along
 * the sampled points of the current track piece, moves it forward, and turns swipe and tap flags
 * into jumps, slides, attacks and corner turns. Two strings, state and sub_state, hold a state
 * machine that Update reads, while trigger callbacks and coroutines rewrite them between frames.
 * Gesture callbacks only raise flags, and Update clears them at the end of each unfrozen frame.
 * The tilt offset offsetx is removed before steering and added back after it, so rotation aims at
 * the path centre. CacheAnimations picks the armor's Animation for the active character, and
 * Update then plays clips on it by name.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Guarantees the CharacterController that Start fetches and that every Move call in Update uses.
/// </summary>
[RequireComponent (typeof (CharacterController))]
public class Player_Controller : MonoBehaviour
{
	/// <summary>
	/// Singleton set in Awake; if more than one instance exists, the last to wake is kept.
	/// </summary>
	public static Player_Controller instance;
	private Camera mainCam;
	/// <summary>
	/// The piece whose PathCurvedFinal points are being followed; when null, Update rebuilds the
	/// track from the start piece.
	/// </summary>
	public PiecePrefab current_piece;

	/// <summary>
	/// Upper bound for the speed ramp in Update; nightmare mode pins running_speed to this value.
	/// </summary>
	public float running_speed_cap = 60.0f;
	/// <summary>
	/// Forward units per second; the ramp adds 0.15 per second, so going from 30 to 60 takes
	/// (60-30)/0.15 = 200 seconds.
	/// </summary>
	public float running_speed = 30.0f;
	/// <summary>
	/// Upward speed set at takeoff; Move also subtracts a constant gravity term, so the net rise
	/// starts at 120-90 = 30 and falls by 90 per second, peaking after about a third of a second.
	/// </summary>
	public float jump_base = 120.0f;
	public float swipe_sensitivity_x = 2.0f;
	public float swipe_sensitivity_y = 3.0f;
	public float gravity = 90.0f;
	/// <summary>
	/// Feeds the squared-distance test that advances node; the threshold also scales with speed and
	/// frame time.
	/// </summary>
	public float path_point_radius = 5.0f;
	/// <summary>
	/// Index into current_piece.PathCurvedFinal of the point being steered toward; reset to 0 on
	/// each new piece.
	/// </summary>
	public int node;
	public Animation sting;
	public Animation lioness;
	/// <summary>
	/// Driven only when the lioness object is named "Lioness1"; otherwise it is deactivated in
	/// CacheAnimations.
	/// </summary>
	public Animation lionessShadow;

	public CharacterController character_controller;
	private Transform _transform;
	/// <summary>
	/// Never read or written.
	/// </summary>
	private float _velocity;

	/// <summary>
	/// Values compared in this class include Running, Idle, IntroForward, Stunned, Dazed, Parried,
	/// RopeSwing, Hub and Dead; any other value skips every movement branch in Update.
	/// </summary>
	public string state = "None";
	/// <summary>
	/// Grounded, Jump, Slide and Attack are handled while state is Running; comparisons are exact
	/// string matches.
	/// </summary>
	public string sub_state = "Grounded";

	/// <summary>
	/// Enables the per-frame speed ramp; set by the tutorial level switch.
	/// </summary>
	public bool canTrackSpeed;
	/// <summary>
	/// Cleared while airborne and by JumpTrigger entry; checked before every jump.
	/// </summary>
	public bool canJump = true;
	/// <summary>
	/// Set when a JumpTrigger is entered airborne with jumping already blocked, so landing inside
	/// it does not re-enable jumping.
	/// </summary>
	private bool canDisableJump;
	/// <summary>
	/// Vertical speed added in Move; only the Jump sub-state decays it by gravity per second.
	/// </summary>
	private float jump_speed = 0.0f;
	private bool swipped_left;
	private bool swipped_right;
	public bool swipped_up;
	/// <summary>
	/// Like the other gesture flags, raised by OnSwipe and cleared at the end of each unfrozen
	/// Update, so a swipe acts for at most one frame.
	/// </summary>
	public bool swipped_down;
	public bool didtap;
	/// <summary>
	/// Gate so the landing stomp effect starts once per ResetStomp cycle, which lasts twice its
	/// time argument.
	/// </summary>
	public bool resetStomp = true;
	/// <summary>
	/// Allows one airborne attack; cleared when it fires and restored once its animation ends after
	/// landing.
	/// </summary>
	public bool canAttackJump = true;
	/// <summary>
	/// Airborne time while an air attack is allowed; an attack needs more than 0.1 seconds.
	/// </summary>
	private float attackTimer;
	/// <summary>
	/// True during an airborne attack; makes KillTrigger contacts count as attacks.
	/// </summary>
	public bool jumpAttack;
	/// <summary>
	/// Shared trail toggled with attacks; the second trail is used only for the Lioness.
	/// </summary>
	public static MeleeWeaponTrail meleeWeaponTrail;
	public static MeleeWeaponTrail meleeWeaponTrail2;
	/// <summary>
	/// Scales forward motion while Running; hits set it to 0, and Stunned, Dazed and Parried raise
	/// it by frame time until 1 (0.5 for Parried) returns the player to Running.
	/// </summary>
	private float stunned_multiplyer = 1.0f;
	/// <summary>
	/// Fraction per second for the Quaternion.Lerp that turns toward the next path point.
	/// </summary>
	public float rotation_speed;
	public bool canSlide = true;
	/// <summary>
	/// Sideways offset from device tilt, clamped to ±2 or ±3 by level and zeroed when a corner turn
	/// completes.
	/// </summary>
	private float offsetx;
	public bool canTilt;
	/// <summary>
	/// Loaded from PlayerPrefs in Start with a default of 0.4; scales tilt steering.
	/// </summary>
	public float sensitivity;
	/// <summary>
	/// While frozen and Dead, true keeps the body moving forward and down off the edge.
	/// </summary>
	public bool fall_off_cliff = false;
	/// <summary>
	/// Set when a slide starts and cleared 0.9 seconds later by EndSlide; ends the Slide sub-state.
	/// </summary>
	private bool isSliding;
	/// <summary>
	/// Set by a right swipe at a fork; the next node advance then switches current_piece to
	/// NextPathRight.
	/// </summary>
	private bool isTurningRight;
	/// <summary>
	/// Turn kind copied from a 90-degree turn trigger; CheckCorners sets it back to none once the
	/// turn is taken.
	/// </summary>
	private TriggerState tstate = TriggerState.none;
	/// <summary>
	/// True in the frame a turn completes, which blocks jumping and sliding in that frame.
	/// </summary>
	private bool didturn;
	/// <summary>
	/// Selects the camera framing in CaveCamera: 1 is close (distance 10), 2 is normal (distance
	/// 20).
	/// </summary>
	public int caveTrigger = 2;
	/// <summary>
	/// True between entering and leaving a 90-degree turn trigger; blocks tilt and changes steering
	/// and node spacing.
	/// </summary>
	public bool inTurn;
	/// <summary>
	/// Cleared on turn entry and restored 0.5 seconds after exit; CheckCorners completes a turn
	/// only while it is false or the player is Stunned.
	/// </summary>
	private bool canStun = true;
	public bool protection;
	public bool frenziedBlade;
	public bool kingOfThieves;
	public bool invincible;
	public bool endInvincible;
	public bool revive;

	void Awake()
	{
		// Set in Awake so other components can use instance from their own Start.
		instance = this;
	}

	void Start()
	{
		// Cached because Update reads the transform many times per frame.
		_transform = transform;
		invincible = false;

		// Writes the default back so the stored key exists afterwards.
		if (PlayerPrefs.HasKey("Sensitivity"))
		{
			sensitivity = PlayerPrefs.GetFloat("Sensitivity");
		}
		else
		{
			sensitivity = 0.4f;
			PlayerPrefs.SetFloat("Sensitivity", sensitivity);
		}

		character_controller = GetComponent<CharacterController>();
	}

	public void CacheAnimations()
	{
		// Armor index 0 to 2 selects the Animation; PlayerPrefs.GetInt gives 0 for a missing key,
		// and any other index leaves the current reference unchanged.
		if (GameManager.instance.activePlayer == "Sting")
		{
			switch (PlayerPrefs.GetInt("CurrentArmor_Sting"))
			{
			case 0:
				sting = UIManager.instance.playerArmorS[0].animation;
				break;

			case 1:
				sting = UIManager.instance.playerArmorS[1].animation;
				break;

			case 2:
				sting = UIManager.instance.playerArmorS[2].animation;
				break;
			}
		}
		else if (GameManager.instance.activePlayer == "Lioness")
		{
			switch (PlayerPrefs.GetInt("CurrentArmor_Lioness"))
			{
			case 0:
				lioness = UIManager.instance.playerArmorL[0].animation;
				break;

			case 1:
				lioness = UIManager.instance.playerArmorL[1].animation;
				break;

			case 2:
				lioness = UIManager.instance.playerArmorL[2].animation;
				break;
			}
		}

		// Once clips stop on their own, so isPlaying turning false marks the end of an attack;
		// looping clips repeat until replaced.
		if (GameManager.instance.activePlayer == "Sting")
		{
			sting["Run"].wrapMode = WrapMode.Loop;

			sting["Jump"].wrapMode = WrapMode.Once;
			sting["Slide"].wrapMode = WrapMode.Once;
			sting["FallOffCliff"].wrapMode = WrapMode.Once;
			sting["WallSmash"].wrapMode = WrapMode.Once;
			sting["GrabVine"].wrapMode = WrapMode.Once;
			sting["HoldVineLoop"].wrapMode = WrapMode.Loop;
			sting["JumpOffVine"].wrapMode = WrapMode.Once;

			sting["Super360Attack"].speed = 1.5f;
		}
		else if (GameManager.instance.activePlayer == "Lioness")
		{
			lioness["L_Run"].wrapMode = WrapMode.Loop;

			lioness["L_SmashIntoWall"].wrapMode = WrapMode.Once;
			lioness["L_Jump"].wrapMode = WrapMode.Once;
			lioness["L_Slide"].wrapMode = WrapMode.Once;
			lioness["L_FallOffCliff"].wrapMode = WrapMode.Once;
			lioness["L_VineSwing"].wrapMode = WrapMode.Loop;
			lioness["L_SuperAttack"].wrapMode = WrapMode.Loop;
			lioness["L_SuperAttack"].speed = 1.5f;

			// Only the "Lioness1" armor has a shadow; it gets the same wrap modes and speeds so
			// both play in sync.
			if (lioness.gameObject.name != "Lioness1")
			{
				lionessShadow.gameObject.SetActive(false);
			}
			else
			{
				lionessShadow.gameObject.SetActive(true);

				lionessShadow["L_Run"].wrapMode = WrapMode.Loop;

				lionessShadow["L_SmashIntoWall"].wrapMode = WrapMode.Once;
				lionessShadow["L_Jump"].wrapMode = WrapMode.Once;
				lionessShadow["L_Slide"].wrapMode = WrapMode.Once;
				lionessShadow["L_FallOffCliff"].wrapMode = WrapMode.Once;
				lionessShadow["L_VineSwing"].wrapMode = WrapMode.Loop;
				lionessShadow["L_SuperAttack"].wrapMode = WrapMode.Loop;
				lionessShadow["L_SuperAttack"].speed = 1.5f;
			}
		}
	}

	/// <summary>
	/// Maps the swipe angle in degrees to one direction flag: 90 sets up, 200 sets left, 270 sets
	/// down, 10 or 350 sets right.
	/// </summary>
	void OnSwipe (SwipeInfo sw)
	{
		if (sw.angle > 315 || sw.angle < 45)
		{
			swipped_right = true;
		}

		if (sw.angle >= 45 && sw.angle < 135)
		{
			swipped_up = true;
		}

		if (sw.angle >= 135 && sw.angle < 225)
		{
			swipped_left = true;
		}

		if (sw.angle >= 225 && sw.angle < 315)
		{
			swipped_down = true;
		}
	}

	/// <summary>
	/// Any multi-tap sets didtap; Update decides whether it becomes an attack.
	/// </summary>
	void OnMultiTap(Tap tap)
	{
		didtap = true;
	}

	void EnableSwipe()
	{
		Gesture.onSwipeE += OnSwipe;
	}

	void DisableSwipe()
	{
		Gesture.onSwipeE -= OnSwipe;
	}

	/// <summary>
	/// Tap input is switched off each frame inside turn triggers and while Stunned, Dazed or
	/// Parried, and is switched back on through this method.
	/// </summary>
	public void EnableTap()
	{
		Gesture.onMultiTapE += OnMultiTap;
	}

	public void DisableTap()
	{
		Gesture.onMultiTapE -= OnMultiTap;
	}

	/// <summary>
	/// Subscribes both handlers while the component is active; OnDisable removes them so a disabled
	/// player gets no gesture callbacks.
	/// </summary>
	void OnEnable()
	{
		Gesture.onSwipeE += OnSwipe;
		Gesture.onMultiTapE += OnMultiTap;
	}

	void OnDisable()
	{
		Gesture.onSwipeE -= OnSwipe;
		Gesture.onMultiTapE -= OnMultiTap;
	}

	/// <summary>
	/// Runs as a coroutine so the gem and enemy branches can wait; each tag test is a separate if,
	/// so one collider is checked against all of them.
	/// </summary>
	IEnumerator OnTriggerEnter(Collider other)
	{
		if (other.tag == "Gem")
		{
			other.gameObject.SetActive(false);

			Player_Particles.instance.EnableGem();
			CoinManager.instance.AddGem();
			AudioSound.instance.audio.PlayOneShot(AudioSound.instance.gemPowerup);

			yield return new WaitForSeconds(2.0f);

			Player_Particles.instance.DisableGem();
		}

		// A rope is grabbed only mid-jump; RopeSwing's Swing coroutine takes over and this
		// controller stops moving the character in the RopeSwing state.
		if (other.tag == "RopeTrigger" && sub_state == "Jump")
		{
			state = "RopeSwing";

			DisableTap();

			meleeWeaponTrail.Emit = false;

			if (GameManager.instance.activePlayer == "Lioness")
			{
				meleeWeaponTrail2.Emit = false;
			}

			other.GetComponent<RopeSwing>().StartCoroutine("Swing");
		}

		// Started by name so the JumpTrigger branch can stop it with StopCoroutine("Slide").
		if (other.tag == "TreeTrigger")
		{
			StartCoroutine("Slide");
		}

		// Overwrites both states from the trigger; running speed changes only when the trigger
		// asks for it.
		if (other.tag == "StateChanger")
		{
			state = other.GetComponent<StateChanger>().state;
			sub_state = other.GetComponent<StateChanger>().sub_state;

			if (other.GetComponent<StateChanger>().ChangeRunningSpeed)
			{
				running_speed = other.GetComponent<StateChanger>().running_speed;
			}
		}

		// Clearing canStun opens the window in which CheckCorners accepts the turn swipe.
		if (other.tag == "90DegreeTurn")
		{
			canStun = false;

			tstate = other.GetComponent<Turn90Degrees>().tState;
			inTurn = true;
		}

		// Sets up the next level's content and sounds; music switches for any level but 1 and
		// leaves show only on level 3.
		if (other.tag == "LevelSwitch")
		{
			TrackPool.instance.SetupNewLevel();
			AudioSound.instance.LoadSound();

			if (TrackPool.instance.CurrentLevel != 1)
			{
				AudioMusic.instance.StartCoroutine("SwitchMusic");
			}

			if (TrackPool.instance.CurrentLevel == 3)
			{
				Player_Particles.instance.EnableLeaves();
			}
			else
			{
				Player_Particles.instance.DisableLeaves();
			}

			if (other.name == "LevelSwitch_Tutorial")
			{
				running_speed = 40.0f;
				canTrackSpeed = true;
			}
		}

		// Toggles jumping: the first entry blocks it; a later entry keeps it blocked if airborne,
		// or re-enables it if grounded. Exit always restores it and the normal camera.
		if (other.tag == "JumpTrigger")
		{
			if(canJump)
			{
				canJump = false;
			}
			else if(!canJump)
			{
				if(!character_controller.isGrounded)
				{
					canDisableJump = true;
				}
				else
				{
					canDisableJump = false;
					canJump = true;
				}
			}

			caveTrigger = 1;
			StartCoroutine("CaveCamera");

			// Stops the slide camera coroutine, so the camera height stays where the coroutine
			// left it.
			if (sub_state == "Slide")
			{
				StopCoroutine("Slide");
			}
		}

		// Walls and enemies apply only outside a turn (tstate none or postTurn); during a turn
		// only the cliff branch below applies.
		if (other.tag == "DeathObstacle")
		{
			if (tstate == TriggerState.none || tstate == TriggerState.postTurn)
			{
				if (other.GetComponent<DeathObstacle>().dot == DeathObstacleType.Wall)
				{
					// A hit halts forward motion and ignores a layer pair for 3 seconds (4 in the
					// tutorial); lifeCount is read before PlayerHit, so more than one life left
					// means Stunned, otherwise Dead.
					if (!protection && !invincible && !revive)
					{
						stunned_multiplyer = 0;
						fall_off_cliff = false;

						if (GameManager.instance.activePlayer == "Sting")
						{
							AudioSound.instance.audio.PlayOneShot(AudioSound.instance.playerStumble);
						}
						else if (GameManager.instance.activePlayer == "Lioness")
						{
							AudioSound.instance.audio.PlayOneShot(AudioSound.instance.lionessHit);
						}

						if (TrackPool.instance.RealLevel != 5)
						{
							Physics.IgnoreLayerCollision(9, 10, true);
						}
						else
						{
							// Level 5 picks the ignored layer pair by hitCount;
							// ResetLayerCollision runs the same switch, so the matching pair is
							// restored if hitCount is unchanged by then.
							switch (NimusBattleManager.instance.hitCount)
							{
							case 0:
								Physics.IgnoreLayerCollision(9, 10, true);
								break;

							case 1:
								Physics.IgnoreLayerCollision(9, 14, true);
								break;

							case 2:
								Physics.IgnoreLayerCollision(9, 10, true);
								break;
							}
						}

						if (!GameManager.instance.tutorial)
						{
							StartCoroutine(ResetLayerCollision(3));
						}
						else
						{
							StartCoroutine(ResetLayerCollision(4));
						}

						meleeWeaponTrail.Emit = false;

						if (GameManager.instance.activePlayer == "Lioness")
						{
							meleeWeaponTrail2.Emit = false;
						}

						if (Player_Life.instance.lifeCount > 1)
						{
							state = "Stunned";
						}
						else 
						{
							state = "Dead";
						}

						Player_Life.instance.PlayerHit();
					}
					else if (protection)
					{
						RageManager.instance.StopCoroutine("ActivateAbility");
						Player_Particles.instance.DisableProtection();
						RageManager.instance.ResetRage();
					}

					// Disables the wall trigger whether or not the hit landed, so it cannot fire
					// again.
					other.enabled = false;
				}

				// Cliff (or a dot of 0) freezes the track, kills the player and starts OnDeath;
				// the intro obstacle keeps its collider.
				if (other.GetComponent<DeathObstacle>().dot == DeathObstacleType.Cliff || other.GetComponent<DeathObstacle>().dot == 0)
				{
					TrackPool.instance.Frozen = true;
					fall_off_cliff = true;
					state = "Dead";

					foreach (GameObject g in UIManager.instance.pauseButtons)
					{
						g.SetActive(false);
					}

					if (GameManager.instance.activePlayer == "Sting")
					{
						AudioSound.instance.audio.PlayOneShot(AudioSound.instance.playerFall);
					}
					else if (GameManager.instance.activePlayer == "Lioness")
					{
						AudioSound.instance.audio.PlayOneShot(AudioSound.instance.lionessFall);
					}

					Player_Life.instance.StartCoroutine("OnDeath");

					// Hides and disables the invincibility collider on every active section of the
					// current level.
					foreach (PiecePrefab p in TrackPool.instance.Levels[TrackPool.instance.RealLevel].Sections)
					{
						if (p.gameObject.activeSelf)
						{
							if (p.GetComponent<SpawnAssets>() != null)
							{
								if (p.GetComponent<SpawnAssets>().invincibleCollider != null)
								{
									p.GetComponent<SpawnAssets>().StopCoroutine("FadeCollider");
									p.GetComponent<SpawnAssets>().invincibleCollider.renderer.enabled = false;
									p.GetComponent<SpawnAssets>().invincibleCollider.collider.enabled = false;
								}
							}
						}
					}

					if (other.gameObject.name != "DeathObstacle_Intro")
					{
						other.enabled = false;
					}
				}

				if (other.GetComponent<DeathObstacle>().dot == DeathObstacleType.Enemy)
				{
					// An enemy only hurts a player who is not attacking, jump-attacking, in
					// frenzy, invincible or reviving; the enemy plays its attack even if
					// protection absorbs it.
					if (sub_state != "Attack" && !jumpAttack && !frenziedBlade && !invincible && !revive)
					{
						fall_off_cliff = false;

						other.transform.parent.GetComponent<Enemy>().playSound = true;
						other.transform.parent.GetComponent<Enemy>().Attack();

						if (!protection)
						{
							stunned_multiplyer = 0;

							if (GameManager.instance.activePlayer == "Sting")
							{
								AudioSound.instance.audio.PlayOneShot(AudioSound.instance.playerGotHit);
							}
							else if (GameManager.instance.activePlayer == "Lioness")
							{
								AudioSound.instance.audio.PlayOneShot(AudioSound.instance.lionessHit);
							}
							
							AudioSound.instance.audio.PlayOneShot(AudioSound.instance.playerDazed);

							Player_Particles.instance.EnableStars();

							// With more than one life the player is Dazed and passes through for a
							// while; in the tutorial the trigger stays enabled and collisions
							// return after 4 seconds instead of 3.
							if (Player_Life.instance.lifeCount > 1)
							{
								state = "Dazed";

								Player_Life.instance.PlayerHit();

								Physics.IgnoreLayerCollision(9, 10, true);
								
								if(!GameManager.instance.tutorial)
									{
								StartCoroutine(ResetLayerCollision(3));
								other.enabled = false;
								}
								else
								{
								StartCoroutine(ResetLayerCollision(4));
								other.enabled = true;
								}
								// Keeps the stars on for one second before turning them off.
								yield return new WaitForSeconds(1);

								Player_Particles.instance.DisableStars();
							}
							else
							{
								Player_Life.instance.StartCoroutine("OnDeath");
								other.enabled = false;
							}
						}
						else
						{
							RageManager.instance.StopCoroutine("ActivateAbility");
							Player_Particles.instance.DisableProtection();
							RageManager.instance.ResetRage();
							other.enabled = false;
						}
					}
					else if (invincible || revive)
					{
						// Invincible or reviving players only stop colliding with this enemy; no
						// life is lost.
						if (other.collider.enabled && collider.enabled)
						{
							Physics.IgnoreCollision(collider, other, true);
						}
					}
				}
			}
			else
			{
				// During a turn a cliff still kills, but this branch does not freeze the track and
				// always disables the trigger.
				if (other.GetComponent<DeathObstacle>().dot == DeathObstacleType.Cliff || other.GetComponent<DeathObstacle>().dot == 0)
				{
					fall_off_cliff = true;
					state = "Dead";

					foreach (GameObject g in UIManager.instance.pauseButtons)
					{
						g.SetActive(false);
					}

					if (GameManager.instance.activePlayer == "Sting")
					{
						AudioSound.instance.audio.PlayOneShot(AudioSound.instance.playerFall);
					}
					else if (GameManager.instance.activePlayer == "Lioness")
					{
						AudioSound.instance.audio.PlayOneShot(AudioSound.instance.lionessFall);
					}

					Player_Life.instance.StartCoroutine("OnDeath");

					foreach (PiecePrefab p in TrackPool.instance.Levels[TrackPool.instance.RealLevel].Sections)
					{
						if (p.gameObject.activeSelf)
						{
							if (p.GetComponent<SpawnAssets>() != null)
							{
								if (p.GetComponent<SpawnAssets>().invincibleCollider != null)
								{
									p.GetComponent<SpawnAssets>().StopCoroutine("FadeCollider");
									p.GetComponent<SpawnAssets>().invincibleCollider.renderer.enabled = false;
									p.GetComponent<SpawnAssets>().invincibleCollider.collider.enabled = false;
								}
							}
						}
					}

					other.enabled = false;
				}
			}
		}
	}

	/// <summary>
	/// Coroutine so the turn exit can wait before re-arming canStun.
	/// </summary>
	IEnumerator OnTriggerExit(Collider other)
	{
		if (other.tag == "90DegreeTurn")
		{
			EnableTap();

			canSlide = true;
			inTurn = false;

			// When invincible or reviving, canStun stays false after the exit.
			if (!invincible && !revive)
			{
				yield return new WaitForSeconds(0.5f);
				canStun = true;
			}
		}
		else if(other.tag == "JumpTrigger")
		{
			canJump = true;
			canDisableJump = false;

			caveTrigger = 2;
			StartCoroutine("CaveCamera");
		}
	}

	/// <summary>
	/// Runs every frame while overlapping; inside a turn it keeps slide and tap blocked until
	/// OnTriggerExit.
	/// </summary>
	void OnTriggerStay (Collider other)
	{
		if (other.tag == "90DegreeTurn")
		{
			canSlide = false;

			DisableTap();
		}

		if (other.tag == "KillTrigger")
		{
			// An attacking player kills when Player_Battle damage is at least the enemy level:
			// damage 3 against level 2 kills, damage 1 against level 2 is parried unless the enemy
			// is a Golem, which hits back.
			if ((sub_state == "Attack" && !frenziedBlade) || (jumpAttack && !frenziedBlade))
			{
				if (Player_Battle.instance.damage >= other.transform.parent.GetComponent<Enemy>().level)
				{
					CoinManager.instance.enemyLevel = other.transform.parent.GetComponent<Enemy>().level;

					other.transform.parent.GetComponent<Enemy>().playSound = true;
					other.transform.parent.GetComponent<Enemy>().Die();
					XPManager.instance.AddExperience();
					CoinManager.instance.AddEnemyCoins();

					Player_Particles.instance.EnableCoins();

					AudioSound.instance.audio.PlayOneShot(AudioSound.instance.coinsBattle);
					AudioSound.instance.audio.PlayOneShot(AudioSound.instance.enemyHit);
					Player_Particles.instance.Invoke("DisableCoins", 1);

					other.GetComponent<KillTrigger>().deathTrigger.enabled = false;
					other.enabled = false;
				}
				else if (other.transform.parent.name != "Golem")
				{
					// Parried halts forward motion; Update returns to Running once the multiplier
					// reaches 0.5.
					state = "Parried";
					stunned_multiplyer = 0;

					other.transform.parent.GetComponent<Enemy>().playSound = true;
					other.transform.parent.GetComponent<Enemy>().Parry();

					AudioSound.instance.audio.PlayOneShot(AudioSound.instance.enemyBlock);

					meleeWeaponTrail.Emit = false;

					if (GameManager.instance.activePlayer == "Lioness")
					{
						meleeWeaponTrail2.Emit = false;
					}

					Player_Particles.instance.EnableParry();
					Player_Particles.instance.Invoke("DisableParry", 0.3f);

					other.GetComponent<KillTrigger>().deathTrigger.enabled = false;
					other.enabled = false;
				}
				else if(!protection && !invincible && !revive)
				{
					stunned_multiplyer = 0;
					
					if (GameManager.instance.activePlayer == "Sting")
					{
						AudioSound.instance.audio.PlayOneShot(AudioSound.instance.playerGotHit);
					}
					else if (GameManager.instance.activePlayer == "Lioness")
					{
						AudioSound.instance.audio.PlayOneShot(AudioSound.instance.lionessHit);
					}
					
					AudioSound.instance.audio.PlayOneShot(AudioSound.instance.playerDazed);

					Player_Particles.instance.EnableStars();

					fall_off_cliff = false;
					state = "Dazed";
					Player_Life.instance.StartCoroutine("PlayerHit");
					Physics.IgnoreLayerCollision(9, 10, true);
					StartCoroutine(ResetLayerCollision(3));
					Player_Particles.instance.Invoke("DisableStars", 1.0f);

					other.GetComponent<KillTrigger>().deathTrigger.enabled = false;
					other.enabled = false;
				}
			}
			else if (frenziedBlade)
			{
				CoinManager.instance.enemyLevel = other.transform.parent.GetComponent<Enemy>().level;

				other.transform.parent.GetComponent<Enemy>().playSound = true;
				other.transform.parent.GetComponent<Enemy>().Die();
				XPManager.instance.AddExperience();
				CoinManager.instance.AddEnemyCoins();
				
				Player_Particles.instance.EnableCoins();
				
				AudioSound.instance.audio.PlayOneShot(AudioSound.instance.coinsBattle);
				AudioSound.instance.audio.PlayOneShot(AudioSound.instance.enemyHit);
				
				Player_Particles.instance.Invoke("DisableCoins", 1.0f);
				
				other.GetComponent<KillTrigger>().deathTrigger.enabled = false;
				other.enabled = false;
			}
			else if ((sub_state != "Attack" && !frenziedBlade) && (other.transform.parent.name == "Golem") || (!jumpAttack && !frenziedBlade) && (other.transform.parent.name == "Golem"))
			{
				if(!protection && !invincible && !revive)
				{
					stunned_multiplyer = 0;
					
					if (GameManager.instance.activePlayer == "Sting")
					{
						AudioSound.instance.audio.PlayOneShot(AudioSound.instance.playerGotHit);
					}
					else if (GameManager.instance.activePlayer == "Lioness")
					{
						AudioSound.instance.audio.PlayOneShot(AudioSound.instance.lionessHit);
					}
					
					AudioSound.instance.audio.PlayOneShot(AudioSound.instance.playerDazed);

					Player_Particles.instance.EnableStars();

					fall_off_cliff = false;
					state = "Dazed";
					Player_Life.instance.StartCoroutine("PlayerHit");
					Physics.IgnoreLayerCollision(9, 10, true);
					StartCoroutine(ResetLayerCollision(3));
					Player_Particles.instance.Invoke("DisableStars", 1.0f);

					other.GetComponent<KillTrigger>().deathTrigger.enabled = false;
					other.enabled = false;
				}
			}
		}
	}

	/// <summary>
	/// Hitting a DeathWall while Running forces lifeCount to 1 before PlayerHit, cancels an attack
	/// and its trails, and sets Stunned.
	/// </summary>
	void OnControllerColliderHit(ControllerColliderHit hit)
	{
		if (hit.gameObject.tag == "DeathWall" && state == "Running")
		{
			stunned_multiplyer = 0;
			fall_off_cliff = false;
			
			if (GameManager.instance.activePlayer == "Sting")
			{
				AudioSound.instance.audio.PlayOneShot(AudioSound.instance.playerStumble);
			}
			else if (GameManager.instance.activePlayer == "Lioness")
			{
				AudioSound.instance.audio.PlayOneShot(AudioSound.instance.lionessHit);
			}

			Player_Life.instance.lifeCount = 1;
			Player_Life.instance.StartCoroutine("PlayerHit");

			if (sub_state == "Attack")
			{
				sub_state = "Grounded";

				meleeWeaponTrail.Emit = false;

				if (GameManager.instance.activePlayer == "Lioness")
				{
					meleeWeaponTrail2.Emit = false;
				}
			}

			state = "Stunned";
		}
	}

	/// <summary>
	/// Restores the ignored layer pair after the delay only while lives remain; after death the
	/// pair stays ignored.
	/// </summary>
	IEnumerator ResetLayerCollision(float time)
	{
		yield return new WaitForSeconds(time);

		if (Player_Life.instance.lifeCount > 0)
		{
			if (TrackPool.instance.RealLevel != 5)
			{
				Physics.IgnoreLayerCollision(9, 10, false);
			}
			else
			{
				switch (NimusBattleManager.instance.hitCount)
				{
				case 0:
					Physics.IgnoreLayerCollision(9, 10, false);
					break;
					
				case 1:
					Physics.IgnoreLayerCollision(9, 14, false);
					break;
					
				case 2:
					Physics.IgnoreLayerCollision(9, 10, false);
					break;
				}
			}
		}
	}

	/// <summary>
	/// Plays the stomp and landing particles, hides them after time, and re-arms the gate after
	/// another time, so 0.5 gives a one-second cycle.
	/// </summary>
	IEnumerator ResetStomp(float time)
	{
		AudioSound.instance.audio.PlayOneShot(AudioSound.instance.playerStomp);

		Player_Particles.instance.EnableLand();
		
		yield return new WaitForSeconds(time);
		
		Player_Particles.instance.DisableLand();
		
		yield return new WaitForSeconds(time);
		
		resetStomp = true;
	}

	/// <summary>
	/// Drops the camera for a slide, holds, then lerps height back to 1; the tutorial uses -7, a
	/// 1-second hold and a 0.9-second return.
	/// </summary>
	IEnumerator Slide()
	{
		if (GameManager.instance.tutorial)
		{
			Camera_FollowPlayer.instance.height = -7;
			yield return new WaitForSeconds(1);

			// t grows after the yield, so the first frame uses exactly the start height.
			float t = 0.0f;
			while (t < 0.9f)
			{
				Camera_FollowPlayer.instance.height = Mathf.Lerp(-7, 1, t / 0.9f);

				yield return null;
				t += Time.deltaTime;
			}

			Camera_FollowPlayer.instance.height = 1;
		}
		else
		{
			if (!invincible)
			{
				Camera_FollowPlayer.instance.height = -6;
			}
			else
			{
				Camera_FollowPlayer.instance.height = -3;
			}

			// Faster runs hold shorter: speed 47 holds 0.45 seconds; a speed above
			// running_speed_cap matches no branch and skips the hold.
			if (running_speed < 45.0f)
			{
				yield return new WaitForSeconds(0.5f);
			}
			else if (running_speed >= 45.0f && running_speed < 50.0f)
			{
				yield return new WaitForSeconds(0.45f);
			}
			else if (running_speed >= 50.0f && running_speed < 55.0f)
			{
				yield return new WaitForSeconds(0.4f);
			}
			else if (running_speed >= 55.0f && running_speed < running_speed_cap)
			{
				yield return new WaitForSeconds(0.35f);
			}
			else if (running_speed == running_speed_cap)
			{
				yield return new WaitForSeconds(0.275f);
			}

			float t = 0.0f;
			while (t < 0.5f)
			{
				if (!invincible)
				{
					Camera_FollowPlayer.instance.height = Mathf.Lerp(-6, 1, t / 0.5f);
				}
				else
				{
					Camera_FollowPlayer.instance.height = Mathf.Lerp(-3, 1, t / 0.5f);
				}

				yield return null;
				t += Time.deltaTime;
			}

			Camera_FollowPlayer.instance.height = 1;
		}
	}

	/// <summary>
	/// Fixed slide length; the Slide sub-state ends once this clears isSliding and no tap is
	/// pending.
	/// </summary>
	IEnumerator EndSlide()
	{
		yield return new WaitForSeconds(0.9f);
		isSliding = false;
	}

	/// <summary>
	/// Blends the camera target and distance over 2 seconds, then snaps to the final values;
	/// caveTrigger is read every frame, so a later trigger redirects a running blend.
	/// </summary>
	IEnumerator CaveCamera()
	{
		Transform target = Camera_FollowPlayer.instance.target;

		float t = 0.0f;
		while(t < 2.0f)
		{
			if(caveTrigger == 1)
			{
				// Lerps from the current value with a growing fraction, so it closes in faster
				// than linear and reaches the goal at t = 2.
				target.localPosition = Vector3.Lerp(target.localPosition, new Vector3(0, 2, -1), t / 2.0f);
				Camera_FollowPlayer.instance.distance = Mathf.Lerp(Camera_FollowPlayer.instance.distance, 10.0f, t / 2.0f);
			}
			else if(caveTrigger == 2)
			{
				target.localPosition = Vector3.Lerp(target.localPosition, new Vector3(0, 4, -1), t / 2.0f);
				Camera_FollowPlayer.instance.distance = Mathf.Lerp(Camera_FollowPlayer.instance.distance, 20.0f, t / 2.0f);
			}

			yield return null;
			t += Time.deltaTime;
		}

		if(caveTrigger == 1)
		{
			target.localPosition = new Vector3(0, 2, -1);
			Camera_FollowPlayer.instance.distance = 10.0f;
		}
		else if(caveTrigger == 2)
		{
			target.localPosition = new Vector3(0, 4, -1);
			Camera_FollowPlayer.instance.distance = 20.0f;
		}
	}

	/// <summary>
	/// Plays the slam sound after the delay only if the player is still running on the ground or
	/// attacking.
	/// </summary>
	IEnumerator GroundSlam(float time)
	{
		yield return new WaitForSeconds(time);

		if (state == "Running")
		{
			if (sub_state == "Attack" || sub_state == "Grounded")
			{
				AudioSound.instance.audio.PlayOneShot(AudioSound.instance.groundSlam);
			}
		}
	}

	/// <summary>
	/// Completes a pending turn when the matching swipe arrives, or at once when invincible or
	/// reviving, but only while canStun is false or the player is Stunned; completion recentres by
	/// zeroing offsetx.
	/// </summary>
	void CheckCorners()
	{
		didturn = false;

		if (current_piece.type != TriggerState.turnLeftOrRight)
		{
			if (tstate == TriggerState.turnRight)
			{
				if ((swipped_right && !invincible && !revive) || invincible || revive)
				{
					if (!canStun || state == "Stunned")
					{
						offsetx = 0.0f;
						tstate = TriggerState.none;
						didturn = true;
					}
				}
			}
			else if (tstate == TriggerState.turnLeft)
			{
				if ((swipped_left && !invincible && !revive) || invincible || revive)
				{
					if (!canStun || state == "Stunned")
					{
						offsetx = 0.0f;
						tstate = TriggerState.none;
						didturn = true;
					}
				}
			}
		}

		// At a fork a left swipe keeps the straight path and hides four pieces of the right
		// branch; a right swipe only marks the turn, and the switch to the right branch waits for
		// the next node advance in Update.
		if (current_piece.type == TriggerState.turnLeftOrRight && tstate == TriggerState.turnLeftOrRight)
		{
			if ((swipped_left && !invincible && !revive) || invincible || revive)
			{
				if (!canStun || state == "Stunned")
				{
					offsetx = 0.0f;
					tstate = TriggerState.none;
					didturn = true;
				}

				PiecePrefab track = current_piece.NextPathRight.GetComponent<PiecePrefab>();

				// If a piece has no NextPath, the same piece is deactivated on the remaining
				// iterations.
				for (int i = 0; i < 4; i++)
				{
					track.gameObject.SetActive(false);

					if (track.NextPath != null)
					{
						track = track.NextPath.GetComponent<PiecePrefab>();
					}
				}
			}

			if (swipped_right && !invincible && !revive)
			{
				if (!canStun || state == "Stunned")
				{
					offsetx = 0.0f;
					tstate = TriggerState.none;
					didturn = true;
				}

				isTurningRight = true;
				node = 1;
			}
		}
	}

	/// <summary>
	/// A frozen track handles only the Dead fall; a null piece rebuilds the track; otherwise the
	/// order is speed ramp, state machine and Move, steering, node or piece advance, then clearing
	/// gestures.
	/// </summary>
	void Update ()
	{
		if (!TrackPool.instance.Frozen)
		{
			if (current_piece != null)
			{
				if (canTrackSpeed)
				{
					if (!GameManager.instance.nightmareMode)
					{
						if (running_speed < running_speed_cap)
						{
							// Adds 0.15 per second: at 60 fps about 0.0025 per frame; once at or
							// past the cap it is set to the cap.
							running_speed += Time.deltaTime * 0.15f;
						}
						else
						{
							running_speed = running_speed_cap;
						}
					}
					else
					{
						running_speed = running_speed_cap;
					}
				}

				if (state == "Running")
				{
					if (sub_state == "Grounded")
					{
						// Corners are checked before input so didturn can block a jump or slide in
						// the frame a turn is taken.
						CheckCorners();

						stunned_multiplyer = 1.0f;

						if (!frenziedBlade)
						{
							if (GameManager.instance.activePlayer == "Sting")
							{
								sting.CrossFade("Run");
							}
							else if (GameManager.instance.activePlayer == "Lioness")
							{
								lioness.CrossFade("L_Run");

								if (lioness.gameObject.name == "Lioness1")
								{
									lionessShadow.CrossFade("L_Run");
								}
							}
						}
						else
						{
							if (GameManager.instance.activePlayer == "Sting")
							{
								sting.Play("Super360Attack");
							}
							else if (GameManager.instance.activePlayer == "Lioness")
							{
								lioness.Play("L_SuperAttack");
								
								if (lioness.gameObject.name == "Lioness1")
								{
									lionessShadow.Play("L_SuperAttack");
								}
							}
							
							meleeWeaponTrail.Emit = true;
							meleeWeaponTrail._colors = new Color[] {Color.red};
							
							if (GameManager.instance.activePlayer == "Lioness")
							{
								meleeWeaponTrail2.Emit = true;
								meleeWeaponTrail2._colors = new Color[] {Color.red};
							}
						}

						// Jump, slide and tap attack are exclusive; jump wins when several flags
						// are set in one frame.
						if (swipped_up && character_controller.isGrounded && !didturn && canJump)
						{
							jump_speed = jump_base;

							if (!frenziedBlade)
							{
								if (GameManager.instance.activePlayer == "Sting")
								{
									sting.Play("Jump");
								}
								else if (GameManager.instance.activePlayer == "Lioness")
								{
									lioness.Play("L_Jump");
									
									if (lioness.gameObject.name == "Lioness1")
									{
										lionessShadow.Play("L_Jump");
									}
								}
							}
							else
							{
								if (GameManager.instance.activePlayer == "Sting")
								{
									sting.Play("Super360Attack");
								}
								else if (GameManager.instance.activePlayer == "Lioness")
								{
									lioness.Play("L_SuperAttack");
									
									if (lioness.gameObject.name == "Lioness1")
									{
										lionessShadow.Play("L_SuperAttack");
									}
								}
							}

							if (GameManager.instance.activePlayer == "Sting")
							{
								AudioSound.instance.audio.PlayOneShot(AudioSound.instance.jumpSound);
							}
							else if (GameManager.instance.activePlayer == "Lioness")
							{
								AudioSound.instance.audio.PlayOneShot(AudioSound.instance.lionessJump);
							}

							sub_state = "Jump";
						}
						else if (swipped_down && character_controller.isGrounded && !didturn && canSlide)
						{
							isSliding = true;
							// Halves the capsule to height 1, centred at 0.5, so it passes under
							// low obstacles; every way out of Slide restores height 2 centred at
							// 1.
							character_controller.height = 1;
							character_controller.center = new Vector3(0, 0.5f, 0);

							if (GameManager.instance.activePlayer == "Sting")
							{
								sting.Play("Slide");
							}
							else if (GameManager.instance.activePlayer == "Lioness")
							{
								lioness.Play("L_Slide");

								if (lioness.gameObject.name == "Lioness1")
								{
									lionessShadow.Play("L_Slide");
								}
							}

							AudioSound.instance.audio.PlayOneShot(AudioSound.instance.slide);

							StartCoroutine(EndSlide());

							sub_state = "Slide";
						}
						else if (didtap && !isSliding && !swipped_up && !frenziedBlade)
						{
							if (kingOfThieves)
							{
								if (GameManager.instance.activePlayer == "Sting")
								{
									sting.Play("KingOfThieves");
									StartCoroutine(GroundSlam(0.5f));
								}

								if (GameManager.instance.activePlayer == "Lioness")
								{
									lioness.Play("L_KingOfThieves");

									if (lioness.gameObject.name == "Lioness1")
									{
										lionessShadow.Play("L_KingOfThieves");
									}
								}
							}
							else
							{
								// Integer Random.Range excludes the upper bound, so one of three
								// attack clips is chosen.
								int rand = Random.Range(0, 3);

								switch (rand)
								{
								case 0:
									if (GameManager.instance.activePlayer == "Sting")
									{
										sting.Play("AttackLeft");
									}
									else if (GameManager.instance.activePlayer == "Lioness")
									{
										lioness.Play("L_Attack1");
										
										if (lioness.gameObject.name == "Lioness1")
										{
											lionessShadow.Play("L_Attack1");
										}
									}
									break;

								case 1:
									if (GameManager.instance.activePlayer == "Sting")
									{
										sting.Play("Attack");
									}
									else if (GameManager.instance.activePlayer == "Lioness")
									{
										lioness.Play("L_Attack2");
										
										if (lioness.gameObject.name == "Lioness1")
										{
											lionessShadow.Play("L_Attack2");
										}
									}
									break;

								case 2:
									if (GameManager.instance.activePlayer == "Sting")
									{
										sting.Play("360Attack");
									}
									else if (GameManager.instance.activePlayer == "Lioness")
									{
										lioness.Play("L_Attack3");
										
										if (lioness.gameObject.name == "Lioness1")
										{
											lionessShadow.Play("L_Attack3");
										}
									}
									break;
								}
							}

							AudioSound.instance.audio.PlayOneShot(AudioSound.instance.weaponSwoosh);

							sub_state = "Attack";
						}
					}
					else if (sub_state == "Attack")
					{
						// Clearing didtap stops taps made during an attack from queueing another.
						didtap = false;
						CheckCorners();

						if (!CoinManager.instance.thief)
						{
							meleeWeaponTrail._colors = new Color[] {Color.white};
							
							if (GameManager.instance.activePlayer == "Lioness")
							{
								meleeWeaponTrail2._colors = new Color[] {Color.white};
							}
						}
						
						meleeWeaponTrail.Emit = true;
						
						if (GameManager.instance.activePlayer == "Lioness")
						{
							meleeWeaponTrail2.Emit = true;
						}

						// Attack clips play once, so the attack ends when the animation stops.
						if (GameManager.instance.activePlayer == "Sting")
						{
							if (!sting.isPlaying)
							{
								meleeWeaponTrail.Emit = false;

								sub_state = "Grounded";
							}
						}
						else if (GameManager.instance.activePlayer == "Lioness")
						{
							if (!lioness.isPlaying)
							{
								meleeWeaponTrail.Emit = false;
								meleeWeaponTrail2.Emit = false;

								sub_state = "Grounded";
							}
						}

						// Jump and slide are tested separately here, so either can cut an attack
						// short and turn off its trail.
						if (swipped_up && character_controller.isGrounded && !didturn && canJump)
						{
							jump_speed = jump_base;

							if (!frenziedBlade)
							{
								if (GameManager.instance.activePlayer == "Sting")
								{
									sting.Play("Jump");
								}
								else if (GameManager.instance.activePlayer == "Lioness")
								{
									lioness.Play("L_Jump");
									
									if (lioness.gameObject.name == "Lioness1")
									{
										lionessShadow.Play("L_Jump");
									}
								}
							}
							else
							{
								if (GameManager.instance.activePlayer == "Sting")
								{
									sting.Play("Super360Attack");
								}
								else if (GameManager.instance.activePlayer == "Lioness")
								{
									lioness.Play("L_SuperAttack");
									
									if (lioness.gameObject.name == "Lioness1")
									{
										lionessShadow.Play("L_SuperAttack");
									}
								}
							}

							meleeWeaponTrail.Emit = false;

							if (GameManager.instance.activePlayer == "Sting")
							{
								AudioSound.instance.audio.PlayOneShot(AudioSound.instance.jumpSound);
							}
							else if (GameManager.instance.activePlayer == "Lioness")
							{
								AudioSound.instance.audio.PlayOneShot(AudioSound.instance.lionessJump);
								meleeWeaponTrail2.Emit = false;
							}

							sub_state = "Jump";
						}

						if (swipped_down && character_controller.isGrounded && !didturn && canSlide)
						{
							isSliding = true;
							character_controller.height = 1;
							character_controller.center = new Vector3(0, 0.5f, 0);

							meleeWeaponTrail.Emit = false;

							if (GameManager.instance.activePlayer == "Sting")
							{
								sting.Play("Slide");
							}
							else if (GameManager.instance.activePlayer == "Lioness")
							{
								meleeWeaponTrail2.Emit = false;
								lioness.Play("L_Slide");
								
								if (lioness.gameObject.name == "Lioness1")
								{
									lionessShadow.Play("L_Slide");
								}
							}

							AudioSound.instance.audio.PlayOneShot(AudioSound.instance.slide);

							StartCoroutine(EndSlide());

							sub_state = "Slide";
						}
					}
					else if (sub_state == "Jump")
					{
						if (!character_controller.isGrounded)
						{
							// Jumping stays blocked while airborne; a jump attack needs more than
							// 0.1 seconds of airtime and a tap.
							canJump = false;
							
							stunned_multiplyer = 1.0f;

							CheckCorners();

							if (canAttackJump)
							{
								attackTimer += Time.deltaTime;
							}

							if (attackTimer > 0.1f && didtap && !swipped_up && !frenziedBlade)
							{
								if (GameManager.instance.activePlayer == "Sting")
								{
									sting.Play("360Attack");
								}
								else if (GameManager.instance.activePlayer == "Lioness")
								{
									lioness.Play("L_Attack3");
									
									if (lioness.gameObject.name == "Lioness1")
									{
										lionessShadow.Play("L_Attack3");
									}

									meleeWeaponTrail2.Emit = true;
								}

								meleeWeaponTrail.Emit = true;

								jumpAttack = true;
								attackTimer = 0;
								canAttackJump = false;
								didtap = false;
							}
						}
						else
						{
							// Landing: the stomp effect, zeroed jump speed, and canJump restored
							// unless a JumpTrigger holds it off.
							if(resetStomp)
							{
								StartCoroutine(ResetStomp(0.5f));
								resetStomp = false;
							}

							jump_speed = 0.0f;

							if(!canDisableJump)
							{
								canJump = true;
							}

							// Without an air attack the player is Grounded at once; with one, that
							// waits for the attack clip to finish.
							if(!jumpAttack)
							{
								sub_state = "Grounded";
							}
							else
							{
								if ((GameManager.instance.activePlayer == "Sting" && jumpAttack && !sting.isPlaying) || (GameManager.instance.activePlayer == "Lioness" && jumpAttack && !lioness.isPlaying))
								{
									canAttackJump = true;
									meleeWeaponTrail.Emit = false;

									if (GameManager.instance.activePlayer == "Lioness")
									{
										meleeWeaponTrail2.Emit = false;
									}

									jumpAttack = false;

									sub_state = "Grounded";
								}
							}
						}

						// Runs every Jump frame, landing frame included, so jump_speed ends
						// slightly below zero after a landing.
						jump_speed -= Time.deltaTime * gravity;
					}
					else if (sub_state == "Slide")
					{
						stunned_multiplyer = 1.0f;

						// A jump from a slide restores the full capsule before switching to Jump.
						if (isSliding && swipped_up && character_controller.isGrounded && !didturn && canJump)
						{
							jump_speed = jump_base;

							if (!frenziedBlade)
							{
								if (GameManager.instance.activePlayer == "Sting")
								{
									sting.Play("Jump");
								}
								else if (GameManager.instance.activePlayer == "Lioness")
								{
									lioness.Play("L_Jump");
									
									if (lioness.gameObject.name == "Lioness1")
									{
										lionessShadow.Play("L_Jump");
									}
								}
							}
							else
							{
								if (GameManager.instance.activePlayer == "Sting")
								{
									sting.Play("Super360Attack");
								}
								else if (GameManager.instance.activePlayer == "Lioness")
								{
									lioness.Play("L_SuperAttack");
									
									if (lioness.gameObject.name == "Lioness1")
									{
										lionessShadow.Play("L_SuperAttack");
									}
								}
							}

							if (GameManager.instance.activePlayer == "Sting")
							{
								AudioSound.instance.audio.PlayOneShot(AudioSound.instance.jumpSound);
							}
							else if (GameManager.instance.activePlayer == "Lioness")
							{
								AudioSound.instance.audio.PlayOneShot(AudioSound.instance.lionessJump);
							}

							character_controller.height = 2;
							character_controller.center = new Vector3(0, 1, 0);

							sub_state = "Jump";
						}

						CheckCorners();

						// After EndSlide the slide ends; a tap during it turns into a spin attack
						// with the full capsule.
						if (!isSliding && !didtap)
						{
							character_controller.height = 2;
							character_controller.center = new Vector3(0, 1, 0);

							sub_state = "Grounded";
						}
						else if (didtap)
						{
							isSliding = false;

							if (GameManager.instance.activePlayer == "Sting")
							{
								sting.Play("360Attack");
							}
							else if (GameManager.instance.activePlayer == "Lioness")
							{
								lioness.Play("L_Attack3");
								
								if (lioness.gameObject.name == "Lioness1")
								{
									lionessShadow.Play("L_Attack3");
								}
							}

							AudioSound.instance.audio.PlayOneShot(AudioSound.instance.weaponSwoosh);

							character_controller.height = 2;
							character_controller.center = new Vector3(0, 1, 0);

							sub_state = "Attack";
						}
					}

					// Per frame the player moves forward speed×dt×multiplier, down gravity×dt and
					// up jump_speed×dt: at speed 30 and dt 0.02 that is 0.6 units forward.
					// Invincibility ignores the multiplier until endInvincible is set.
					if (invincible && !endInvincible)
					{
						character_controller.Move(_transform.forward * running_speed * Time.deltaTime + -_transform.up * gravity * Time.deltaTime + _transform.up * jump_speed * Time.deltaTime);
					}
					else
					{
						character_controller.Move(_transform.forward * running_speed * Time.deltaTime * stunned_multiplyer + -_transform.up * gravity * Time.deltaTime + _transform.up * jump_speed * Time.deltaTime);
					}

					// Tilt steering is allowed only outside turns.
					if (!inTurn)
					{
						canTilt = true;
					}
					else
					{
						canTilt = false;
					}
				}
				else if (state == "Idle")
				{
					// Idle plays the idle clip, drops any pending turn and does not move the
					// character.
					canTilt = false;

					if (GameManager.instance.activePlayer == "Sting")
					{
						sting.CrossFade("Idle", 0.1f);
					}
					else if (GameManager.instance.activePlayer == "Lioness")
					{
						lioness.CrossFade("L_BattleIdle", 0.1f);
						
						if (lioness.gameObject.name == "Lioness1")
						{
							lionessShadow.CrossFade("L_BattleIdle");
						}
					}

					tstate = TriggerState.none;
				}
				else if (state == "IntroForward")
				{
					canTilt = false;

					if (GameManager.instance.activePlayer == "Sting")
					{
						sting.CrossFade("Run");
					}
					else if (GameManager.instance.activePlayer == "Lioness")
					{
						lioness.CrossFade("L_Run");
						
						if (lioness.gameObject.name == "Lioness1")
						{
							lionessShadow.CrossFade("L_Run");
						}
					}

					// Moves forward with gravity but no jump term or input handling.
					character_controller.Move(_transform.forward * running_speed * Time.deltaTime + -_transform.up * gravity * Time.deltaTime);
				}
				else if (state == "Stunned")
				{
					canTilt = false;

					DisableTap();

					CheckCorners();

					// With lives left the smash clip speed follows the multiplier as it climbs
					// from 0 to 1; without lives it plays at half speed.
					if (Player_Life.instance.lifeCount >= 1)
					{
						if (GameManager.instance.activePlayer == "Sting")
						{
							sting["WallSmash"].speed = stunned_multiplyer;
						}
						else if (GameManager.instance.activePlayer == "Lioness")
						{
							lioness["L_SmashIntoWall"].speed = stunned_multiplyer;
							
							if (lioness.gameObject.name == "Lioness1")
							{
								lionessShadow["L_SmashIntoWall"].speed = stunned_multiplyer;
							}
						}
					}
					else
					{
						if (GameManager.instance.activePlayer == "Sting")
						{
							sting["WallSmash"].speed = 0.5f;
						}
						else if (GameManager.instance.activePlayer == "Lioness")
						{
							lioness["L_SmashIntoWall"].speed = 0.5f;
							
							if (lioness.gameObject.name == "Lioness1")
							{
								lionessShadow["L_SmashIntoWall"].speed = 0.5f;
							}
						}
					}

					if (GameManager.instance.activePlayer == "Sting")
					{
						sting.Play("WallSmash");
					}
					else if (GameManager.instance.activePlayer == "Lioness")
					{
						lioness.Play("L_SmashIntoWall");
						
						if (lioness.gameObject.name == "Lioness1")
						{
							lionessShadow.Play("L_SmashIntoWall");
						}
					}

					stunned_multiplyer += Time.deltaTime;

					// After one second of recovery, from 0 to 1, Running resumes; an airborne stun
					// keeps Jump but drops the air attack.
					if (stunned_multiplyer >= 1.0f && Player_Life.instance.lifeCount >= 1)
					{
						EnableTap();

						if (sub_state != "Jump")
						{
							sub_state = "Grounded";
						}
						else
						{
							jumpAttack = false;
						}

						state = "Running";
					}

					// Multiplying by 0 leaves only gravity, so a stunned player does not advance.
					character_controller.Move(_transform.forward * running_speed * Time.deltaTime * 0 + -_transform.up * gravity * Time.deltaTime);
				}
				else if (state == "Dazed")
				{
					// Dazed makes no Move call, so the character holds position until the
					// multiplier reaches 1.
					canTilt = false;

					DisableTap();

					if (GameManager.instance.activePlayer == "Sting")
					{
						sting.Play("Stunned");
					}
					else if (GameManager.instance.activePlayer == "Lioness")
					{
						lioness.Play("L_Stunned");
						
						if (lioness.gameObject.name == "Lioness1")
						{
							lionessShadow.Play("L_Stunned");
						}
					}

					stunned_multiplyer += Time.deltaTime;

					if (stunned_multiplyer >= 1.0f && Player_Life.instance.lifeCount >= 1)
					{
						EnableTap();

						state = "Running";
					}
				}
				else if (state == "Parried")
				{
					canTilt = false;
					
					DisableTap();

					stunned_multiplyer += Time.deltaTime;

					// Recovers after half a second, returning to Jump if still airborne.
					if (stunned_multiplyer >= 0.5f && Player_Life.instance.lifeCount >= 1)
					{
						if (character_controller.isGrounded)
						{
							EnableTap();

							state = "Running";
							sub_state = "Grounded";
						}
						else
						{
							jumpAttack = false;

							EnableTap();
							
							sub_state = "Jump";
							state = "Running";
						}
					}
				}
				else if (state == "RopeSwing")
				{
					canTilt = false;
				}
				else if (state == "Hub")
				{
					canTilt = false;

					// Hub uses a fixed speed of 30 instead of running_speed.
					character_controller.Move(_transform.forward * 30.0f * Time.deltaTime * stunned_multiplyer + -_transform.up * gravity * Time.deltaTime + _transform.up * jump_speed * Time.deltaTime);
				}

				// While points remain on this piece, steer toward PathCurvedFinal[node]; otherwise
				// move on to the next piece.
				if (current_piece.PathCurvedFinal.Count > node)
				{
					// Removes the tilt offset so steering measures from the path centre; it is
					// added back after rotation.
					_transform.position -= _transform.right * offsetx;

					if (state != "Dead" && canTilt)
					{
						if (TrackPool.instance.RealLevel != 6)
						{
							// Offset grows by tilt×dt×sensitivity×60: tilt 0.5, dt 0.02 and
							// sensitivity 0.4 add 0.24 per frame. Level 5 allows ±3; level 6
							// inverts tilt with ±3 until the boss is defeated.
							offsetx = offsetx + Input.acceleration.x * Time.deltaTime * (sensitivity * 2 * 30);

							if (TrackPool.instance.RealLevel != 5)
							{
								offsetx = Mathf.Clamp(offsetx, -2.0f, 2.0f);
							}
							else
							{
								offsetx = Mathf.Clamp(offsetx, -3.0f, 3.0f);
							}
						}
						else if (!NimusBattleManager.instance.nimusDefeated)
						{
							offsetx = offsetx - Input.acceleration.x * Time.deltaTime * (sensitivity * 2 * 30);
							offsetx = Mathf.Clamp(offsetx, -3.0f, 3.0f);
						}
						else
						{
							offsetx = offsetx + Input.acceleration.x * Time.deltaTime * (sensitivity * 2 * 30);
							offsetx = Mathf.Clamp(offsetx, -2.0f, 2.0f);
						}
					}

					// Normal running turns smoothly toward the target point at the player's own
					// height; rope swings and taken turns snap with LookAt; a turn awaiting its
					// swipe is not rotated.
					if ((state == "Running" && tstate == TriggerState.none && !inTurn) || (state == "Hub") || (state == "Running" && tstate == TriggerState.postTurn && !inTurn) || (state == "Stunned" && tstate == TriggerState.none) || (state == "Stunned" && tstate == TriggerState.postTurn))
					{
						Vector3 dir = new Vector3(current_piece.PathCurvedFinal[node].x, _transform.position.y, current_piece.PathCurvedFinal[node].z) - _transform.position;
						Quaternion rot = Quaternion.LookRotation(dir);
						_transform.rotation = Quaternion.Lerp(_transform.rotation, rot, rotation_speed * Time.deltaTime);
					}
					else if (state == "RopeSwing")
					{
						_transform.LookAt(new Vector3(current_piece.PathCurvedFinal[node].x, _transform.position.y, current_piece.PathCurvedFinal[node].z));
					}
					else if (state == "Running" && inTurn && tstate == TriggerState.none)
					{
						_transform.LookAt(new Vector3(current_piece.PathCurvedFinal[node].x, _transform.position.y, current_piece.PathCurvedFinal[node].z));
					}

					_transform.position += _transform.right * offsetx;
					
					if (state == "Running" || state == "Stunned" || state == "IntroForward" || state == "Hub")
					{
						// Compares squared horizontal distance with radius²×dt×speed: radius 5,
						// speed 30 and dt 0.02 give 15, about 3.9 units; inside a turn 2×30×0.02 =
						// 1.2, about 1.1 units.
						float distance = (new Vector2(_transform.position.x, _transform.position.z) - new Vector2(current_piece.PathCurvedFinal[node].x, current_piece.PathCurvedFinal[node].z)).sqrMagnitude;

						if ((distance < path_point_radius * path_point_radius * Time.deltaTime * running_speed && !inTurn) || (distance < 2f * running_speed * Time.deltaTime && inTurn))
						{
							node += 1;

							// Takes the right branch: hides four pieces of the straight path,
							// switches to NextPathRight and syncs CurrentLevel and its timer to
							// RealLevel.
							if (isTurningRight)
							{
								node = 0;

								PiecePrefab track = current_piece.NextPath.GetComponent<PiecePrefab>();

								for (int i = 0; i < 4; i++)
								{
									track.gameObject.SetActive(false);

									if (track.NextPath != null)
									{
										track = track.NextPath.GetComponent<PiecePrefab>();
									}
								}

								current_piece = current_piece.NextPathRight.GetComponent<PiecePrefab>();

								if(TrackPool.instance.CurrentLevel != TrackPool.instance.RealLevel)
								{
									TrackPool.instance.CurrentLevel = TrackPool.instance.RealLevel;
									TrackPool.instance.CurrentTime = TrackPool.instance.Levels[TrackPool.instance.CurrentLevel].TimeLength;
								}

								isTurningRight = false;
							}
						}
					}
				}
				else
				{
					// Past the last point: start at node 0 of the next piece, fetching it from
					// TrackPool if unlinked, then link 3 pieces ahead (5 on level 5).
					node = 0;

					if (current_piece.NextPath == null)
					{
						current_piece = TrackPool.instance.GetNextPiece(current_piece, false);
						current_piece.NextPath = TrackPool.instance.GetNextPiece(current_piece, false).transform;
					}
					else
					{
						current_piece = current_piece.NextPath.GetComponent<PiecePrefab>();

						PiecePrefab track = current_piece;

						if (TrackPool.instance.CurrentLevel != 5)
						{
							for (int i = 0; i < 3; i++)
							{
								if (track.NextPath == null)
								{
									PiecePrefab nxt = TrackPool.instance.GetNextPiece(track, false);

									if (nxt != null)
									{
										track.NextPath = nxt.transform;
									}
								}

								if (track.NextPath != null)
								{
									track = track.NextPath.GetComponent<PiecePrefab>();
								}
							}
						}
						else
						{
							for (int i = 0; i < 5; i++)
							{
								if (track.NextPath == null)
								{
									PiecePrefab nxt = TrackPool.instance.GetNextPiece(track, false);

									if (nxt != null)
									{
										track.NextPath = nxt.transform;
									}
								}

								if (track.NextPath != null)
								{
									track = track.NextPath.GetComponent<PiecePrefab>();
								}
							}
						}
					}
				}

				// Gestures are one-frame events: whatever Update did not use this frame is
				// dropped.
				swipped_right = false;
				swipped_left = false;
				swipped_up = false;
				swipped_down = false;
				didtap = false;
			}
			else
			{
				// Rebuild: resets the pool, cancels this component's coroutines (pending layer
				// restores and camera blends too), places the player one unit above the start node
				// and links three pieces ahead.
				TrackPool.instance.Reset();
				StopAllCoroutines();
				
				tstate = TriggerState.none;

				offsetx = 0.0f;
				jump_speed = 0.0f;

				current_piece = TrackPool.instance.GetStartPiece(new Vector3(0, 2, -125));

				_transform.position = current_piece.StartNode.transform.position + Vector3.up;
				_transform.rotation = Quaternion.identity;

				current_piece.NextPath = TrackPool.instance.GetNextPiece(current_piece, false).transform;
				
				PiecePrefab track = current_piece;
				
				for (int i = 0; i < 3; i++)
				{
					if (track.NextPath == null)
					{
						track.NextPath = TrackPool.instance.GetNextPiece(track, false).transform;
					}

					track = track.NextPath.GetComponent<PiecePrefab>();
				}
			}
		}
		else
		{
			// While frozen only Dead is handled: a cliff fall keeps moving forward at running
			// speed and down at 25 per second.
			if (state == "Dead")
			{
				canTilt = false;

				if (fall_off_cliff)
				{
					character_controller.Move(_transform.forward * running_speed * Time.deltaTime + -_transform.up * 25.0f * Time.deltaTime);
				}

				tstate = TriggerState.none;
				jump_speed = 0.0f;
			}
		}
	}
}
