/*
 * Keeps the first child's emitter off until a trigger hit turns it on with the ghost sound;
 * nothing fires while particle effects are disabled.
 */
using UnityEngine;

public class SkullParticle : MonoBehaviour
{
	void OnEnable()
	{
		transform.GetChild(0).GetComponent<ParticleEmitter>().emit = false;
	}
	
	void OnTriggerEnter(Collider collider)
	{
		if(GameManager.instance.particleFX)
		{
			// The camera triggers it except on level 2; the player triggers it unless this is the
			// intro skull.
			if (collider.tag == "MainCamera" && TrackPool.instance.RealLevel != 2)
			{
				transform.GetChild(0).GetComponent<ParticleEmitter>().emit = true;
				AudioSound.instance.audio.PlayOneShot(AudioSound.instance.ghost);
			}

			if (gameObject.name != "SkullParticle_Intro" && collider.tag == "Player")
			{
				transform.GetChild(0).GetComponent<ParticleEmitter>().emit = true;
				AudioSound.instance.audio.PlayOneShot(AudioSound.instance.ghost);
				
				if(gameObject.name == "Nightmare")
				{
					AudioSound.instance.audio.PlayOneShot(AudioSound.instance.nightmare);
				}
			}
		}
	}
}
