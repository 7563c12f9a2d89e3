using UnityEngine;

public class FlapWings : MonoBehaviour {

	private void OnEnable () {
		// Only the intro dragon gets wing sounds.
		if(transform.parent.name == "DragonIntro"){
			WingFlap();
		}
	}

	private void WingFlap(){
		AnimationEvent evt = new AnimationEvent();
		evt.functionName = "WingSound";
		evt.time = 0f;
		// The event is added again on each enable, so the same clip can collect repeated events.
		animation["Fly"].clip.AddEvent(evt);
	}

	private void WingSound(){
		AudioSound.instance.audio.PlayOneShot(AudioSound.instance.dragonFly);
	}
}
