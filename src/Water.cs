using UnityEngine;

public class Water : MonoBehaviour
{
	public float yPos = 14;
	
	Transform _transform;
	Transform mainCam;
	
	void Awake()
	{
		_transform = transform;
		
		mainCam = Camera.main.transform;
	}
	
	/// <summary>
	/// Follows the main camera in x and z each frame, holding height at minus yPos.
	/// </summary>
	void LateUpdate()
	{
		_transform.position = new Vector3(mainCam.position.x, - yPos, mainCam.position.z);
	}
}
