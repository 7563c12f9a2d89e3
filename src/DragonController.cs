/*
 * Controls a dragon that shows the fire animation while its breath particles play and the fly
 * animation otherwise. When a non-invincible player enters its trigger, it dives through the
 * pathPoint targets by setting its rigidbody velocity toward each one in turn. Once it reaches
 * index 2 it breathes fire once and, after 0.75 seconds, activates one of three fire obstacles at
 * random. An object named DragonIntro skips the enable setup, the collider reset and the obstacle
 * spawn.
 */
using UnityEngine;
using System.Collections;

public class DragonController : MonoBehaviour
{
	private float speed=75;
	private bool canShoot=true;
	
	private Transform _transform;
	public ParticleSystem fireBreathParticle;

	private Animation dragon;
	private Vector3 savedPosition;

	public Transform[] pathPoint;
	private int currentPathPoint;
	private bool canDive;
	private Vector3 target;
	private Vector3 velocity;
	private float moveAngle;

	public Transform spawnPoint;
	public GameObject[] fireObstacle;


	private void Awake()
	{
		_transform=transform;
	}
	
	private void Start()
	{
		savedPosition=_transform.position;

		dragon=transform.GetChild(0).animation;
		fireBreathParticle.Stop();
	}

	private void OnEnable()
	{
		if (gameObject.name!="DragonIntro")
		{
			// Slot 0 becomes the dragon itself, so the first target is already under 1 unit away
			// and the dive moves on to point 1 on the first Update.
			pathPoint[0]=_transform;
			canDive=false;
			canShoot=true;
			StartCoroutine(InitiateFire());
		}
	}

	private IEnumerator InitiateFire()
	{
		yield return new WaitForSeconds(1f);

		// Clears any fire obstacles left active, one second after the dragon is enabled.
		foreach (GameObject f in fireObstacle)
		{
			if (f!=null)
			{
				f.SetActive(false);
			}
		}
	}

	private void OnDisable()
	{
		if (gameObject.name!="DragonIntro")
		{
			collider.enabled=true;
		}

		if (spawnPoint!=null)
		{
			_transform.rotation=spawnPoint.rotation;
			_transform.localPosition=spawnPoint.localPosition;
		}
		
		if (rigidbody!=null)
		{
			rigidbody.isKinematic=true;
		}
	}

	private void OnTriggerEnter(Collider collider)
	{
		if (!Player_Controller.instance.invincible && collider.tag=="Player")
		{
			currentPathPoint=0;
			target=pathPoint[currentPathPoint].position;
			rigidbody.isKinematic=false;
			canDive=true;
			this.collider.enabled=false;
		}
	}

	public void DragonIntro()
	{
		iTween.MoveTo(gameObject, iTween.Hash("path", iTweenPath.GetPath("DragonIntro"), "time", 7, "easeType", iTween.EaseType.easeInOutSine, "orientToPath", true, "lookTime", 0.2f));
	}

	public IEnumerator Fire()
	{
		if (GameManager.instance.particleFX)
		{
			fireBreathParticle.Play();
		}

		AudioSound.instance.audio.PlayOneShot(AudioSound.instance.dragonFire);
		yield return new WaitForSeconds(0.75f);


		if (gameObject.name!="DragonIntro")
		{
			// The integer overload's upper bound is exclusive, so spawn is 0, 1 or 2.
			int spawn=Random.Range(0, 3);
			
			switch(spawn)
			{
				case 0:
				fireObstacle[0].SetActive(true);
				break;
				
				case 1:
				fireObstacle[1].SetActive(true);
				break;
				
				case 2:
				fireObstacle[2].SetActive(true);
				break;
			}
		}

		yield return new WaitForSeconds(2.25f);

		fireBreathParticle.Stop();
	}

	private void Update()
	{
		if (fireBreathParticle.isPlaying)
		{
			dragon.CrossFade("BreatheFire");
			dragon["BreatheFire"].speed=0.5f;
		}
		
		else
		{
			dragon.CrossFade("Fly");
		}
		
		if (canDive)
		{
			if (currentPathPoint<pathPoint.Length)
			{
				Vector3 dir=target-_transform.position;
				velocity=rigidbody.velocity;
				
				// A squared distance under 1 means within 1 unit; dir was taken before the target
				// advanced, so this frame still heads to the old point.
				if( dir.sqrMagnitude<1)
				{
					currentPathPoint++;
					
					if (currentPathPoint<pathPoint.Length)
					{
						target=pathPoint[currentPathPoint].position;
					}
				}
				
				if (currentPathPoint<pathPoint.Length)
				{
					_transform.LookAt(pathPoint[currentPathPoint]);
				}
	
				velocity=dir.normalized*speed;
			}
			
			// After the last point, velocity is no longer recomputed, so the last value keeps
			// being applied and the dragon flies on in that direction at speed 75.
			if (!rigidbody.isKinematic)
			{
				rigidbody.velocity=velocity;
			}
		}
		
		// canShoot is reset in OnEnable, so the fire attack happens once per activation.
		if (currentPathPoint==2 && canShoot)
		{
			StartCoroutine("Fire");
			canShoot=false;
		}
	}

	public void ResetPosition()
	{
		// Restores the position recorded in Start, then deactivates the dragon.
		_transform.position=savedPosition;
		gameObject.SetActive(false);
	}
}
