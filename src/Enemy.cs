/*
 * Runs one enemy whose behavior depends on its GameObject name and its EnemyType. It chases the
 * player, reacts to parries and attacks, and picks animation clips from a string state. Awake
 * saves the placed pose, OnEnable and Init reset the flags, and OnDisable restores the pose so a
 * pooled enemy can be reused. Each frame, Update first arms the enemy once the player's current
 * piece lists its parent as a next path. It then runs Charge or Stuck logic, or the death motion,
 * and finally maps the state to clips by name. Other code calls Parry, Attack and Die, and each
 * one clears Alive, which stops the chase.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Update branches only on Charge and Stuck; a Wander enemy gets only the death and animation
/// handling.
/// </summary>
public enum EnemyType{
	Charge = 1,
	Wander = 2,
	Stuck = 0,
}

public class Enemy : MonoBehaviour {

	public Transform _transform;
	/// <summary>
	/// This value is compared against the squared horizontal distance, so the default 60 starts
	/// aggro within 60 units (3600 squared).
	/// </summary>
	public float AggroRange = 60.0f;
	/// <summary>
	/// Alive gates the chase branch in Update; Parry, Attack and Die clear it, and only Init sets
	/// it again.
	/// </summary>
	public bool Alive = true;
	public EnemyType Type;
	/// <summary>
	/// When Dead is set, Update takes its death branch, and targeting and running are blocked; Init
	/// and OnDisable clear it.
	/// </summary>
	public bool Dead;
	public int level;
	public BoxCollider enemyTrigger;

	/// <summary>
	/// Written back in OnDisable, so a reused enemy reappears where it was placed rather than where
	/// it last chased to.
	/// </summary>
	public Quaternion savedRotation;
	public Vector3 LocalStart;
	private CharacterController charcont;
	/// <summary>
	/// Lets the target marker be shown only once per enable.
	/// </summary>
	private bool checkTarget=true;

	public float Speed = 10.0f;
	/// <summary>
	/// A marker shown once the player is within 100 units; every reaction hides it.
	/// </summary>
	public GameObject enemyTarget;

	public Animation enemy;

	/// <summary>
	/// Read by the name switch at the end of Update; the values used are "Idle", "Run", "Parry",
	/// "Attack", "Spawn", and Golem-only "Smash" and "Wander".
	/// </summary>
	public string state;
	/// <summary>
	/// Set on each enable and cleared after the first charge or death sound, so each of these plays
	/// once per life.
	/// </summary>
	public bool playSound;

	private bool canSpawn = true;
	private int randomSound;

	/// <summary>
	/// Only the Golem steers toward this transform instead of toward the player.
	/// </summary>
	public Transform lookAt;

	/// <summary>
	/// No Charge enemy moves until this is set, and it stays set until the next OnEnable.
	/// </summary>
	private bool initialize;

	private void Awake () {
		_transform = transform;
		LocalStart = _transform.localPosition;
		savedRotation = _transform.localRotation;
		
		// Plant clips: Appear clamps at its end at double speed, Roar loops as its idle, and
		// Disppear holds its last frame.
		if(name=="CarnivorePlant"){
			enemy["Appear"].wrapMode = WrapMode.Clamp;
			enemy["Appear"].speed = 2f;
			enemy["Roar"].wrapMode = WrapMode.Loop;
			enemy["Disppear"].wrapMode = WrapMode.ClampForever;
		}
	}
	
	/// <summary>
	/// Init runs first so the controller and trigger are live. The plant starts in "Spawn", which
	/// keeps it on Disppear until the player nears.
	/// </summary>
	void OnEnable () {
		Init();

		if(name!="CarnivorePlant"){
			state = "Idle";
		}else{
			canSpawn = true;
			state = "Spawn";
		}

		playSound = true;
		initialize = false;
	}
	
	/// <summary>
	/// The plant has no controller handling, hence the name check. This also undoes the
	/// player-collision ignore that Die set.
	/// </summary>
	void OnDisable(){
		_transform.localPosition = LocalStart;
		_transform.localRotation = savedRotation;

		if(name != "CarnivorePlant"){
			charcont.enabled = false;
		}

		Dead = false;
		enemy.Rewind();
		enemy.Stop();

		if(collider != null && collider.enabled){
			Physics.IgnoreCollision(collider, Player_Controller.instance.collider, false);
		}
	}
	
	/// <summary>
	/// Non-plant enemies move through a CharacterController, fetched and enabled here; both Charge
	/// movement and the death drift call Move on it.
	/// </summary>
	public void Init () {
		if(name != "CarnivorePlant"){
			charcont = GetComponent<CharacterController>();
			charcont.enabled = true;
		}

		Dead = false;
		Alive=true;
		checkTarget=true;
		enemyTrigger.enabled=true;
		enemyTarget.SetActive(false);
	}
	
	/// <summary>
	/// From the next frame, with Alive false and Dead true, Update takes the death branch. Player
	/// collision is switched off for the dying body.
	/// </summary>
	public void Die(){
		StatsManager.instance.killCount++;
		Alive = false;
		Dead = true;
		enemyTarget.SetActive(false);
		enemyTrigger.enabled = false;

		if(collider != null && collider.enabled){
			Physics.IgnoreCollision(collider, Player_Controller.instance.collider, true);
		}

		
		// A ClockGnome's effects are turned on when it starts charging; they are turned off here.
		if(name == "ClockGnome"){
			foreach(GameObject FX in GetComponent<EnemyFX>().enemyFX){
				FX.SetActive(false);
			}
		}
	}
	
	/// <summary>
	/// The "Parry" state holds until the clip stops playing, and then Update's animation switch
	/// returns the enemy to "Idle". A name without a case gets only the state change.
	/// </summary>
	public void Parry(){
		Alive = false;

		if(name != "CarnivorePlant"){
			charcont.enabled = false;
		}

		state = "Parry";
		enemyTrigger.enabled = false;
		enemyTarget.SetActive(false);
		
		switch(name){
		case "HorseParent":
			enemy.Play("HorseYell");
			AudioSound.instance.audio.PlayOneShot(AudioSound.instance.horseYell);
			break;
		case "Knight":
			enemy.Play("KnightParry");
			break;
		case "Goblin":
			// Integer Random.Range excludes the upper bound, so the result is 0 or 1.
			randomSound = Random.Range(0, 2);
			
			if(randomSound == 0){
				AudioSound.instance.audio.PlayOneShot(AudioSound.instance.goblinParry1);
			}else if(randomSound == 1){
				AudioSound.instance.audio.PlayOneShot(AudioSound.instance.goblinParry2);
			}
			break;
		case "CarnivorePlant":
			AudioSound.instance.audio.PlayOneShot(AudioSound.instance.carnivorePlantAttack);
			enemy.Play("Attack 1");
			break;
		case "Spider":
			AudioSound.instance.audio.PlayOneShot(AudioSound.instance.spiderHit);
			enemy.Play("SpiderParry");
			break;
		}
	}
	
	public void Attack(){
		state = "Attack";
		Alive = false;
		enemyTrigger.enabled = false;
		enemyTarget.SetActive(false);
		
		switch(name){
		case "HorseParent":
			enemy.Play("HorseAttack");
			break;
		case "Knight":
			// The speed is set before Play, so the attack clip runs at double rate.
			enemy["KnightAttack"].speed = 2f;
			enemy.Play("KnightAttack");
					
			randomSound = Random.Range(0, 2);
			
			switch(randomSound){
			case 0:
				AudioSound.instance.audio.PlayOneShot(AudioSound.instance.knightAttack1);
			break;
			case 1:
				AudioSound.instance.audio.PlayOneShot(AudioSound.instance.knightAttack2);
			break;
			}
			break;
		case "Goblin":
			enemy.Play("GoblinAttack");
			
			randomSound = Random.Range(0, 3);
			
			switch(randomSound){
			case 0:
				AudioSound.instance.audio.PlayOneShot(AudioSound.instance.goblinAttack1);
			break;
			case 1:
				AudioSound.instance.audio.PlayOneShot(AudioSound.instance.goblinAttack2);
			break;
			case 2:
				AudioSound.instance.audio.PlayOneShot(AudioSound.instance.goblinAttack3);
			break;
			}
			break;
		case "ClockGnome":
			enemy.Play("ClockAttack");
			AudioSound.instance.audio.PlayOneShot(AudioSound.instance.enemyBlock);
			break;
		case "CarnivorePlant":
			AudioSound.instance.audio.PlayOneShot(AudioSound.instance.carnivorePlantAttack);
			enemy.Play("Attack 1");
			break;
		case "Spider":
			AudioSound.instance.audio.PlayOneShot(AudioSound.instance.spiderAttack);
			enemy.Play("SpiderAttack");
			break;
		}
	}

void Update () {
		
		// This check runs every frame whatever the enemy's state.
		if(Player_Controller.instance.current_piece != null){
			if(Player_Controller.instance.current_piece.NextPath == _transform.parent || Player_Controller.instance.current_piece.NextPathRight == _transform.parent){
				initialize = true;
			}
		}

		Vector3 direction;
		Transform player;
		float playerDist;

		// If the player is "Dead" or "Idle", the next branch runs instead, so a dead enemy skips
		// its death motion while the player is in those states.
		if(Alive && Player_Controller.instance.state != "Dead" && Player_Controller.instance.state != "Idle"){
			if(Type == EnemyType.Charge){
				
				if(initialize){
					// While collisions between layers 9 and 10 are ignored, a Charge enemy stays
					// in "Idle".
					if(!Physics.GetIgnoreLayerCollision(9, 10)){
						player = Player_Controller.instance.transform;
						
						// Squared distance on the XZ plane only, so height is ignored and no
						// square root is taken.
						playerDist = (new Vector2(_transform.position.x, _transform.position.z) - new Vector2(player.position.x, player.position.z)).sqrMagnitude;

						// 10000 is 100 squared, so the marker appears at up to 100 units, beyond
						// the default 60-unit aggro range.
						if(playerDist < 10000 && state != "Parry" && state != "Attack" && !Dead && checkTarget){
							if(!enemyTarget.activeSelf){
								enemyTarget.SetActive(true);
							}
							checkTarget = false;
						}

						// Example: with AggroRange 60, a player 50 units away gives 2500 < 3600,
						// so the enemy runs.
						if(playerDist < (AggroRange*AggroRange) && state != "Parry" && state != "Attack" && !Dead){
							state = "Run";
							
							if(name != "Golem"){
								direction = (player.position - _transform.position).normalized;
							
								// 25 is 5 squared; within 5 units the enemy stops turning and
								// keeps its last heading.
								if(playerDist > 25){
									_transform.LookAt(player);
								}
							}else{
								direction = (lookAt.position - _transform.position).normalized;
								_transform.LookAt(lookAt);
							}

							// Vector3.down keeps the controller pressed downward each frame.
							charcont.Move(direction * Time.deltaTime * Speed + Vector3.down);
							// Only yaw is kept, so LookAt cannot tilt the enemy.
							_transform.rotation = Quaternion.Euler(new Vector3(0, transform.eulerAngles.y, 0));
						
							if(playSound){
								switch(name){
								case "Goblin":
									randomSound = Random.Range(0, 3);
				
									switch(randomSound){
									case 0:
										AudioSound.instance.audio.PlayOneShot(AudioSound.instance.goblinCharge1);
										break;
									case 1:
										AudioSound.instance.audio.PlayOneShot(AudioSound.instance.goblinCharge2);
										break;
									case 2:
										AudioSound.instance.audio.PlayOneShot(AudioSound.instance.goblinCharge3);
										break;
									}
									break;
								case "Knight":
									randomSound = Random.Range(0, 2);
					
									if(randomSound == 0){
										AudioSound.instance.audio.PlayOneShot(AudioSound.instance.knightCharge1);
									}else if(randomSound == 1){
										AudioSound.instance.audio.PlayOneShot(AudioSound.instance.knightCharge2);
									}
									break;
								case "ClockGnome":
									foreach(GameObject FX in GetComponent<EnemyFX>().enemyFX){
										FX.SetActive(true);
									}
					
									randomSound = Random.Range(0, 2);
					
									if(randomSound == 0){
										AudioSound.instance.audio.PlayOneShot(AudioSound.instance.clockGnomeCharge1);
									}else{
										AudioSound.instance.audio.PlayOneShot(AudioSound.instance.clockGnomeCharge2);
									}
									break;
								case "Spider":
									AudioSound.instance.audio.PlayOneShot(AudioSound.instance.spiderActivate);
									break;
								}
							
								playSound = false;
							}
						}
					}else{
						state = "Idle";
					}
				}
			}else if(Type == EnemyType.Stuck){
				player = Player_Controller.instance.transform;
				
				playerDist = (new Vector2(_transform.position.x, _transform.position.z) - new Vector2(player.position.x, player.position.z)).sqrMagnitude;
	
				if(playerDist < (AggroRange*AggroRange) && state != "Parry" && state != "Attack" && !Dead && canSpawn){
					// The coroutine waits half the Appear clip's length before setting "Idle".
					StartCoroutine(Spawn(enemy["Appear"].length/2));
					canSpawn = false;
				}
			}
		}else if(Player_Controller.instance.state == "Dead" || Player_Controller.instance.state == "Idle"){
			// Waits for the current clip to end, so a reaction is not cut off.
			if(!enemy.isPlaying){
				state = "Idle";
			}
		}else if(Dead){
			//Death
			if(Type != EnemyType.Stuck){
				// Each frame the body spins 10 degrees and drifts forward, up and left; a Stuck
				// enemy crossfades to Disppear instead.
				_transform.Rotate(Vector3.forward * 10);
				charcont.Move(Vector3.forward * Time.deltaTime * 50 + Vector3.up * Time.deltaTime * 20 + Vector3.left * Time.deltaTime * 30);
			}else{
				enemy.CrossFade("Disppear");
			}
			
			if(playSound){
				switch(name){
				case "Goblin":
					randomSound = Random.Range(0, 2);
					
					if(randomSound == 0){
						AudioSound.instance.audio.PlayOneShot(AudioSound.instance.goblinHit1);
					}else if(randomSound == 1){
						AudioSound.instance.audio.PlayOneShot(AudioSound.instance.goblinHit2);
					}
					break;
				case "Knight":
					AudioSound.instance.audio.PlayOneShot(AudioSound.instance.knightHit);
					break;
				case "ClockGnome":
					AudioSound.instance.audio.PlayOneShot(AudioSound.instance.clockGnomeDie);
					break;
				case "CarnivorePlant":
					AudioSound.instance.audio.PlayOneShot(AudioSound.instance.carnivorePlantDie);
					break;
				case "Spider":
					AudioSound.instance.audio.PlayOneShot(AudioSound.instance.spiderHit);
					break;
				}
				
				playSound = false;
			}
		}
		
		// "Parry" and "Attack" hold until the clip that Parry or Attack started has finished. A
		// state or name not listed starts no new clip.
		switch(name){
		case "HorseParent":
			switch(state){
			case "Idle":
				enemy.CrossFade("HorseIdle");
				break;
			case "Run":
				enemy.CrossFade("RideHorse");
				break;
			case "Parry":
				if(!enemy.isPlaying){
					state = "Idle";
				}
				break;
			case "Attack":
				if(!enemy.isPlaying){
					state = "Idle";
				}
				break;
			}
			break;
		case "Knight":
			switch(state){
			case "Idle":
				enemy.CrossFade("KnightIdle");
				break;
			case "Run":
				enemy.CrossFade("KnightRun");
				break;
			case "Parry":
				if(!enemy.isPlaying){
					state = "Idle";
				}
				break;
			case "Attack":
				if(!enemy.isPlaying){
					state = "Idle";
				}
				break;
			}
			break;
		case "Goblin":
			switch(state){
			case "Idle":
				enemy.CrossFade("GoblinIdle");
				break;
			case "Run":
				enemy.CrossFade("GoblinRun");
				break;
			case "Parry":
				if(!enemy.isPlaying){
					state = "Idle";
				}
				break;
			case "Attack":
				if(!enemy.isPlaying){
					state = "Idle";
				}
				break;
			}
			break;
		case "ClockGnome":
			switch(state){
			case "Idle":
				enemy.CrossFade("ClockIdle");
				break;
			case "Run":
				enemy.CrossFade("ClockRun");
				break;
			case "Parry":
				if(!enemy.isPlaying){
					state = "Idle";
				}
				break;
			case "Attack":
				if(!enemy.isPlaying){
					state = "Idle";
				}
				break;
			}
			break;
		case "CarnivorePlant":
			switch(state){
			case "Spawn":
				enemy.Play("Disppear");
				break;
			case "Idle":
				
				// Skipped once Dead, so the death branch's Disppear crossfade is not overridden by
				// Roar.
				if(!Dead){
					enemy.CrossFade("Roar");
				}
				break;
			case "Parry":
				if(!enemy.isPlaying){
					state = "Idle";
				}
				break;
			case "Attack":
				if(!enemy.isPlaying){
					state = "Idle";
				}
				break;
			}
			break;
		case "Golem":
			switch(state){
			case "Idle":
				if(!Dead){
					enemy.CrossFade("GolemIdle");
				}
				break;
			case "Run":
				enemy.CrossFade("GolemCharge");
				break;
			case "Smash":
				enemy.CrossFade("GolemSmash");
				break;
			case "Wander":
				enemy.CrossFade("GolemWalk");
				break;
			}
			break;
		case "Spider":
			switch(state){
			case "Idle":
				if(!Dead){
					// Idle and Run share SpiderWalk and differ only in playback speed.
					enemy["SpiderWalk"].speed = 1;
					enemy.CrossFade("SpiderWalk");
				}
				break;
			case "Run":
				enemy["SpiderWalk"].speed = 2;
				enemy.CrossFade("SpiderWalk");
				break;
			case "Parry":
				if(!enemy.isPlaying){
					state = "Idle";
				}
				break;
			case "Attack":
				if(!enemy.isPlaying){
					state = "Idle";
				}
				break;
			}
			break;
		}
	}

	/// <summary>
	/// A null state matches no case in the plant's switch, so Appear plays undisturbed until the
	/// wait ends.
	/// </summary>
	private IEnumerator Spawn(float time){
		state = null;
		enemy.Play("Appear");

		AudioSound.instance.audio.PlayOneShot(AudioSound.instance.carnivorePlantSpawn);
		yield return new WaitForSeconds(time);
		state = "Idle";
	}
}
