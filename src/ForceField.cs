/*
 * Plays its own audio whenever the Player-tagged object is within 60 units on the x–z plane, at
 * half AudioSound's volume.
 */
using UnityEngine;

public class ForceField : MonoBehaviour 
{
	Transform player;
	
	Transform _transform;
	
	void Awake()
	{
		player = GameObject.FindWithTag("Player").transform;
		_transform = transform;
	}
	
	void Update()
	{
		float distance = Vector2.Distance(new Vector2(_transform.position.x, _transform.position.z), new Vector2(player.position.x, player.position.z));
		
		if(distance < 60)
		{
			if(!audio.isPlaying)
			{
				audio.Play();
			}
			audio.volume = AudioSound.instance.audio.volume/2;
		}
	}
}
