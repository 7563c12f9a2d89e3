/*
 * After every Update, cancels world rotation and pins the local height to yPos, keeping x and z.
 */
using UnityEngine;

public class SkyboxRotation : MonoBehaviour
{
	public float yPos = -100;
	
	Transform _transform;
	
	void Start()
	{
		_transform = transform;	
	}
	
	void LateUpdate()
	{
		_transform.rotation = Quaternion.identity;
		
		_transform.localPosition = new Vector3(_transform.localPosition.x, yPos, _transform.localPosition.z);
	}
}
