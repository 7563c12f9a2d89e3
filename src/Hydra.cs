/*
 * Lifts a hydra into place and starts its fire attack when the running player comes near. Awake
 * saves the placed pose and sets clip modes. OnEnable resets it to "stand" with fire off, and
 * OnDisable restores the pose for reuse. Update arms it once the player's current piece lists its
 * parent as a next path. It then starts SpawnHydra at most once per enable, and that coroutine
 * lifts it for one second before calling ActivateFire.
 */
using UnityEngine;
using System.Collections;

public class Hydra: MonoBehaviour {

	public Animation animatedHydra;

	public ParticleSystem[] fire;
	public Collider fireCollider;

	private Transform _transform;
	public Vector3 LocalStart;
	private Quaternion savedRotation;

	public string state;
	private bool canSpawn = true;
	private bool initialize;

	private void Awake () {
		_transform = transform;
		LocalStart = _transform.localPosition;
		savedRotation = _transform.localRotation;

		animatedHydra["Fire3"].wrapMode = WrapMode.ClampForever;
		animatedHydra["Fire3"].speed = 1.25f;
		animatedHydra["stand"].wrapMode = WrapMode.Loop;
	}

	void OnEnable(){
		canSpawn = true;
		state = "Spawn";
		animatedHydra.Play("stand");

		fireCollider.enabled = false;
		fire[2].Stop();

		initialize = false;
	}

	void OnDisable(){
		_transform.localPosition = LocalStart;
		_transform.localRotation = savedRotation;

		animatedHydra.Rewind();
		animatedHydra.Stop();
	}

	void Update () {
		if(Player_Controller.instance.current_piece != null){
			if(Player_Controller.instance.current_piece.NextPath == _transform.parent || Player_Controller.instance.current_piece.NextPathRight == _transform.parent){
				initialize = true;
			}
		}

		if(initialize){
			// 100 squared is 10000, so the rise starts within 100 horizontal units, and only while
			// the player state is "Running".
			float AggroRange = 100f;
			Transform player = Player_Controller.instance.transform;
			float playerDist = (new Vector2(_transform.position.x, _transform.position.z) - new Vector2(player.position.x, player.position.z)).sqrMagnitude;

			if(playerDist < (AggroRange*AggroRange) && Player_Controller.instance.state == "Running" && canSpawn){
				StartCoroutine(SpawnHydra());
				canSpawn = false;
				// Only OnEnable sets canSpawn again, so the rise cannot restart within one enable.
				initialize = false;
			}
		}
	}

	private void ActivateFire(){
		//fire effects
		fireCollider.enabled = true;
		fire[2].Play();
		animatedHydra.CrossFade("Fire3");

		AudioSound.instance.audio.PlayOneShot(AudioSound.instance.dragonFire);
	}

	private IEnumerator SpawnHydra(){
		
		// Only Y changes, so the hydra rises to local Y 20 and keeps its X and Z.
		Vector3 endPos = new Vector3(LocalStart.x, 20, LocalStart.z);
		
		AudioSound.instance.audio.PlayOneShot(AudioSound.instance.hydraSpawn);
		
		float time = 0f;
		
		while (time < 1f){
			// Time advances by frame time, so the lift lasts about one second; because the last
			// step can fall short of 1, endPos is assigned after the loop.
			_transform.localPosition = Vector3.Lerp(LocalStart, endPos, time/1f);
			yield return null;
			time += Time.deltaTime;
		}

		_transform.localPosition = endPos;
		
		ActivateFire();
	}
}
