// Stands in for the screen fade effect: holds the overlay colour and fades it over time.
using UnityEngine;

public class CameraFade : MonoBehaviour {

	static CameraFade mInstance;

	//Made on first use when no scene holds one
	public static CameraFade instance {
		get {
			if (mInstance == null) new GameObject("CameraFade").AddComponent<CameraFade>();
			return mInstance;
		}
	}

	public Color currentScreenOverlayColor = new Color(0, 0, 0, 0);

	Color fadeFrom, fadeTo;
	float fadeTime, fadeElapsed;
	bool fading;

	void Awake () {
		mInstance = this;
	}

	public void SetScreenOverlayColor (Color color) {
		currentScreenOverlayColor = color;
		fading = false;
	}

	public void StartFade (Color target, float seconds) {
		fadeFrom = currentScreenOverlayColor;
		fadeTo = target;
		fadeTime = seconds;
		fadeElapsed = 0f;
		fading = true;
	}

	void Update () {
		if (!fading) return;
		fadeElapsed += Time.deltaTime;
		if (fadeElapsed >= fadeTime) {
			currentScreenOverlayColor = fadeTo;
			fading = false;
		}
		else {
			currentScreenOverlayColor = Color.Lerp(fadeFrom, fadeTo, fadeElapsed / fadeTime);
		}
	}

}
