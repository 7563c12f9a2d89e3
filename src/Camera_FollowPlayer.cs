/*
 * Follow camera that places itself each LateUpdate behind the target at distance and above it at
 * height, using a smoothed copy of the target's yaw. On level 6 it watches from bossPosition until
 * the boss is defeated, then follows normally.
 */
using UnityEngine;

public class Camera_FollowPlayer: MonoBehaviour
{
	public static Camera_FollowPlayer instance;
	public Transform target;
	private Transform _transform;
	public Transform bossPosition;
	private float _velocity;
	private float _velocityY;
	public float yVelocity;
	public float distance=20.0f;
	public float height=1.0f;
	public float smooth=0.15f;
	
	private void Awake()
	{
		instance=this;
		_transform=transform;
	}


	private void LateUpdate()
	{
		if (TrackPool.instance.RealLevel!=6)
		{

			// Smooths only the yaw toward the target's yaw; yVelocity carries the damping state
			// between frames.
			float wantedAngle=Mathf.SmoothDampAngle(_transform.eulerAngles.y, target.eulerAngles.y, ref yVelocity, smooth);
			
			Vector3 wantedPosition=target.position;		
			// With the defaults (height 1, distance 20) and a yaw of 90 degrees, the offset
			// (0,1,-20) becomes (-20,1,0), so the camera sits 20 units along the target's negative
			// x and 1 above.
			wantedPosition+=Quaternion.Euler(0,wantedAngle,0)*new Vector3(0, height, -distance);
			
			_transform.position=wantedPosition;

			if (TrackPool.instance.RealLevel==0)
			{
				
				
				// Aims at the target's position taken at the camera's own height, so this rotation
				// has no pitch toward the target.
				Quaternion rotate=Quaternion.LookRotation(new Vector3(target.position.x, _transform.position.y, target.position.z) - _transform.position);
				Vector3 targetEuler=rotate.eulerAngles;
				Vector3 currentEuler=_transform.rotation.eulerAngles;
				
				// Each angle keeps its own velocity between frames.
				_transform.rotation=Quaternion.Euler(Mathf.SmoothDampAngle(currentEuler.x, targetEuler.x, ref _velocity, 0.1f, 100.0f), Mathf.SmoothDampAngle(currentEuler.y, targetEuler.y, ref _velocityY, 0.01f, 1000.0f), currentEuler.z);
			}
			
			else
			{
				_transform.LookAt(target);
			}
		}

		else
		{
			if (!NimusBattleManager.instance.nimusDefeated)
			{
				_transform.position=bossPosition.position;
				// Aims at the target's parent rather than the target itself.
				_transform.LookAt(target.parent);
			}

			else
			{
				float wantedAngle=Mathf.SmoothDampAngle(_transform.eulerAngles.y, target.eulerAngles.y, ref yVelocity, smooth);
				
				Vector3 wantedPosition=target.position;		
				wantedPosition+=Quaternion.Euler(0,wantedAngle,0)*new Vector3(0, height, -distance);
				
				_transform.position=wantedPosition;
				_transform.LookAt(target);
			}
		}

		
	}
}
