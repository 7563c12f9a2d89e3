/*
 * Plays the golem footstep clip through the shared AudioSound source.
 */
using UnityEngine;

public class GolemFootsteps : MonoBehaviour {

	public void PlayFootstep () {
		AudioSound.instance.audio.PlayOneShot(AudioSound.instance.golemFootstep);
	}
}
