using UnityEngine;

public class FlapWings : MonoBehaviour {

	private void Start () {
		// Only the intro dragon gets wing sounds.
		if(transform.parent.name == "DragonIntro"){
			WingFlap();
		}
	}

	private void WingFlap(){
		AnimationEvent evt = new AnimationEvent();
		evt.functionName = "WingSound";
		evt.time = 0f;
		// The event is added once, when the dragon first starts, so the clip holds one event.
		animation["Fly"].clip.AddEvent(evt);
	}

	private void WingSound(){
		AudioSound.instance.audio.PlayOneShot(AudioSound.instance.dragonFly);
	}
}
