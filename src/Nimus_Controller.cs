using UnityEngine;
using System.Collections;

/// <summary>
/// Moves the character along a piece's curved path nodes with a CharacterController, chaining onto
/// the next piece when nodes run out.
/// </summary>
public class Nimus_Controller : MonoBehaviour 
{	
	Transform _transform;
	
	// Movement
	Vector3 moveDirection = Vector3.zero;
	public float speed;
	float speedMultiplier = 1;
	
	// player's transform
	Transform player;
	
	// nimus particles
	Nimus_Particles nimusParticles;
	
	// jump
	bool canJump;
	public bool isJumping;
	
	// cheer!
	public bool isCheering;
	
	// rotate towards path
	public float rotation_speed = 8;
	
	// canRun
	public bool canRun = true;
	
	// character controller
	CharacterController controller;
	
	// spawn point
	Vector3 spawnPoint;
	
	// current piece
	public PiecePrefab current_piece;
	
	// node
	public int node;
	
	// state
	public string state;
	
	bool isTurningRight;
	
	// boss fight state
	public bool bossFight;
	
	// nimus vulnerable state
	public bool vulnerable;
	
	// nimus reset timer
	public float nimusResetTimer;
	
	// nimus inFrontOfPlayer
	public bool inFrontOfPlayer = true;
	
	// nimus speed trigger
	public bool speedTrigger;
	
	// nimus hit
	public bool nimusHit;
	
	// nimus can reset position
	public bool canResetPosition = true;
	
#region Gravity
	// gravity
	protected Vector3 gravity = Vector3.zero;
	
	// jump height
	public float jumpHeight = 1;
#endregion Gravity

	// path node look at and turn point's radius
	public float path_point_radius = 10;
	
	void Start()
	{
		_transform = transform;
		
		spawnPoint = _transform.localPosition;
	
		controller = GetComponent<CharacterController>();
		
		player = GameObject.FindWithTag("Player").transform;
		speed = Player_Controller.instance.running_speed;
		nimusParticles = gameObject.GetComponent<Nimus_Particles>();
		
		SwitchLayerCollisions();
		state = null;
	}

	/// <summary>
	/// Switches collisions between layers 10 and 12 off; an instance that finds them off leaves
	/// them off, so any number of instances keep them ignored.
	/// </summary>
	void SwitchLayerCollisions()
	{
		if(Physics.GetIgnoreLayerCollision(10, 12))
		{
			Physics.IgnoreLayerCollision(10, 12, true);
		}
		else
		{
			Physics.IgnoreLayerCollision(10, 12);
		}
	}
	
	void OnTriggerEnter(Collider collider)
	{
		if(collider.tag == "90DegreeTurn")
		{
			// A small radius near sharp turns makes the character reach each node before turning.
			path_point_radius = 1;
		}
	}
	
	void OnTriggerExit(Collider collider)
	{
		if(collider.tag == "90DegreeTurn")
		{
			path_point_radius = 10;
		}
	}
	
	void Update()
	{
		if(current_piece != null)
		{	
			if(canRun)
			{
				// set default speed
				if(!bossFight)
				{
					// adjust nimus speed to keep his distance to the player
					if (gameObject.name == "Nimus2" || gameObject.name == "Nimus3")
					{
						// On these end pieces speed keeps a 30 to 35 unit gap to the player: a
						// third of player speed when far, double when close, equal in between.
						if (current_piece.gameObject.name == "Castle_End" || current_piece.gameObject.name ==  "Cavern_EndPiece")
						{
							float distance = Vector2.Distance(new Vector2(_transform.position.x, _transform.position.z), new Vector2(player.position.x, player.position.z));
							
							if(distance >= 35)
							{
								speed = Player_Controller.instance.running_speed / 3;
							}							
							else if(distance < 30)
							{
								speed = Player_Controller.instance.running_speed * 2;	
							}
							else
							{
								speed = Player_Controller.instance.running_speed;
							}
						}
						else
						{
							speed = Player_Controller.instance.running_speed * speedMultiplier;
						}
					}
					else
					{
						speed = Player_Controller.instance.running_speed * speedMultiplier;
					}
				}
				// else use boss logic
				else 
				{
					if(Player_Controller.instance.state != "Dead")
					{
						// Distance is measured on the horizontal plane only, so jumps do not
						// change it.
						float distance = Vector2.Distance(new Vector2(_transform.position.x, _transform.position.z), new Vector2(player.position.x, player.position.z));
						
						// nimus not vulnerable
						if(!vulnerable && inFrontOfPlayer)
						{
							if(distance >= 35)
							{
								speed = Player_Controller.instance.running_speed / 3;
							}							
							else if(distance < 30)
							{
								speed = Player_Controller.instance.running_speed * 2;	
							}
							else
							{
								speed = Player_Controller.instance.running_speed;
							}
						}
						// nimus vulnerable
						else if(vulnerable && inFrontOfPlayer)
						{
							// nimus reset speed
							if(!speedTrigger)
							{
								speed = Player_Controller.instance.running_speed / 1.5f;
							}
							// nimus as fast as player
							else
							{
								speed = Player_Controller.instance.running_speed;
							}
							
							// no hit timer completed
							if(nimusResetTimer >= 1 && !nimusHit)
							{
								speed = Player_Controller.instance.running_speed * 1.5f;
								
								AudioSound.instance.audio.PlayOneShot(AudioSound.instance.nimusLaugh);
								AudioSound.instance.audio.PlayOneShot(AudioSound.instance.vanish);
								
								nimusParticles.EnableVanishEffect();
								nimusParticles.Invoke("DisableVanishEffect", 1);
								
								NimusBattleManager.instance.bombTossCount = 0;
								NimusBattleManager.instance.StartCoroutine("InitiateBattle");
								vulnerable = false;
							}
							// hit
							else if(nimusHit)
							{
								vulnerable = false;
							}
						}
						// nimus out of view
						else if(!inFrontOfPlayer && canResetPosition)
						{
							speed = Player_Controller.instance.running_speed * 2;
							StartCoroutine(ResetBattlePosition(1));
							canResetPosition = false;
						}
					}
					else
					{
						// Once the player is dead the character stops moving until canRun is set
						// again.
						canRun = false;
					}
				}
			}
			
			
			// *** MOVEMENT ***
			// running
			if(state == "Running" && canRun)
			{
				// isn't jumping
				if(controller.isGrounded)
				{
					moveDirection = _transform.forward;
			
					// Horizontal velocity is only refreshed on the ground, so a jump keeps its
					// takeoff direction.
					moveDirection *= speed;
					
					isJumping = false;
				}
				
				if(!controller.isGrounded)
				{
					gravity += Physics.gravity * Time.deltaTime;
				}
				else
				{
					gravity = Vector3.zero;
					
					// if can jump, jump (changes the speed of gravity)
					if(canJump)
					{
						// Jump sets an upward velocity that gravity then wears down; with
						// jumpHeight 1 the climb is small.
						gravity.y = jumpHeight;
						isJumping = true;
						
						canJump = false;
					}
				}
				
				// apply moveDirection and gravity, whose velocity builds up on its own
				controller.Move((moveDirection + gravity)*Time.deltaTime);
			}
			// enter game
			else if(state == "Intro")
			{
				// isn't jumping
				if(controller.isGrounded)
				{
					moveDirection = _transform.forward;

					moveDirection *= speed;
					
					isJumping = false;
				}
				
				if (gameObject.name == "Nimus1")
				{
					// The first variant's intro keeps world x fixed, so it only moves along z.
					moveDirection.x = 0;
				}
				
				if(!controller.isGrounded)
				{
					gravity += Physics.gravity * Time.deltaTime;
				}
				else
				{
					gravity = Vector3.zero;
					
					// if can jump, jump (changes the speed of gravity)
					if(canJump)
					{
						gravity.y = jumpHeight;
						isJumping = true;
						
						canJump = false;
					}
				}
				
				// apply moveDirection and gravity, whose velocity builds up on its own
				controller.Move((moveDirection + gravity)*Time.deltaTime);
			}
			
			// while nodes remain on the current piece
			if(current_piece.PathCurvedFinal.Count > node)
			{
				
				// movement and rotation
				if(state == "Running" || state == "Intro")
				{
					// rotate towards the path
					_transform.LookAt(new Vector3(current_piece.PathCurvedFinal[node].x, _transform.position.y, current_piece.PathCurvedFinal[node].z));
				}
				
				// create the distance node's position
				float distance = ((new Vector2(_transform.position.x,_transform.position.z)) - new Vector2(current_piece.PathCurvedFinal[node].x,current_piece.PathCurvedFinal[node].z)).sqrMagnitude;
				
				// if nimus is near a node
				if (distance < path_point_radius * path_point_radius * (Time.deltaTime*speed)) 
				{
					// goto next node
					node++;
					
					if(isTurningRight)
					{
						isTurningRight = false;
						
						node = 0;
					}
				}
			}
			// if on end of piece's nodes
			else
			{
				// zero out for re-use
				node = 0; 

				// if there are still more paths, the nimus is set active - just go to the next path
				if(current_piece.NextPath != null)
				{
					current_piece = current_piece.NextPath.GetComponent<PiecePrefab>();

				}
				// else there are no paths, the nimus is set inactive
				else
				{
					state = null;
					speedMultiplier = 1;
					
					if(gameObject.name == "Nimus1")
					{
						_transform.position = spawnPoint;
					}
					
					if(gameObject.name == "Nimus2" || gameObject.name == "Nimus3")
					{
						GetComponent<NimusReset>().Reset();
					}
					
					gameObject.SetActive(false);
				}
			}
		}
		else
		{
			current_piece = Player_Controller.instance.current_piece;
		}
	}
	
	/// <summary>
	/// Only sets a flag; the jump happens on the next grounded frame in Update.
	/// </summary>
	public void NimusJump()
	{
		canJump = true;
		
		AudioSound.instance.audio.PlayOneShot(AudioSound.instance.frontFlip);
	}
	
	/// <summary>
	/// Cheer, speed up by 1.5x, then deactivate and reset after six seconds in total.
	/// </summary>
	public IEnumerator NimusCheer()
	{
		// running
		state = "Running";
		nimusParticles.EnableVanishEffect();
		
		// yes its cheering!
		isCheering = true;
		
		AudioSound.instance.audio.PlayOneShot(AudioSound.instance.nimusLaugh);
		AudioSound.instance.audio.PlayOneShot(AudioSound.instance.vanish);
		
		// fast movement
		speedMultiplier = 1.5f;
		
		// cheer for 1 second
		yield return new WaitForSeconds(1);
		
		// no it isn't cheering
		isCheering = false;
		
		// disable effects
		nimusParticles.DisableVanishEffect();
		
		// wait for 5 seconds
		yield return new WaitForSeconds(5);
		
		// de-activate state
		state = null;
		speedMultiplier = 1;
		
		if(gameObject.name == "Nimus1")
		{
			_transform.position = spawnPoint;
		}
		
		if(gameObject.name == "Nimus2" || gameObject.name == "Nimus3")
		{
			GetComponent<NimusReset>().Reset();
		}
		
		gameObject.SetActive(false);
	}
	
	public void ResetNimusController()
	{
		// Stops pending cheer and reset coroutines so they cannot disable or move the character
		// after reset.
		StopAllCoroutines();
		_transform.position = spawnPoint;
		_transform.rotation = Quaternion.identity;
		
		current_piece = null;
		node = 1;
		
		path_point_radius = 10;
		
		// reset speed
		speed = Player_Controller.instance.running_speed;
		speedMultiplier = 1;
		
		// un-activate controller state
		state = null;
	}
	
	/// <summary>
	/// After t seconds the character is back in front and can be reset again; after another t the
	/// battle sequence restarts.
	/// </summary>
	IEnumerator ResetBattlePosition(float t)
	{
		yield return new WaitForSeconds(t);
		inFrontOfPlayer = true;
		vulnerable = false;
		canResetPosition = true;
		
		yield return new WaitForSeconds(t);
		NimusBattleManager.instance.StartCoroutine("InitiateBattle");
	}
}
