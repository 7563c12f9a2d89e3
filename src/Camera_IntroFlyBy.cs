/*
 * Runs the title intro. The camera flies a 10 second path while always facing the player, and the
 * dragon flies and breathes fire. The two logo assets fade in, then the menu UI appears. Any key
 * press before the intro ends jumps straight to the same final state.
 */
using UnityEngine;
using System.Collections;

public class Camera_IntroFlyBy: MonoBehaviour
{
	public DragonController dragon;
	private bool canEndIntro=true;

	private void Start()
	{
		// The rigidbody and trigger collider exist only during the intro; both are destroyed when
		// it ends or is skipped.
		gameObject.AddComponent<Rigidbody>();
		rigidbody.useGravity=false;
		gameObject.AddComponent<BoxCollider>();
		collider.isTrigger=true;
		
		// Deactivates every main UI asset except indices 2 and 4. Those two only have their
		// texture and sprite hidden, so FadeIn can reveal them later.
		foreach (GameObject ui in UIManager.instance.mainUIAssets)
		{
			if (ui!=UIManager.instance.mainUIAssets[2] && ui!=UIManager.instance.mainUIAssets[4])
				ui.SetActive(false);
		}
		
		UIManager.instance.mainUIAssets[2].GetComponent<UITexture>().enabled=false;
		UIManager.instance.mainUIAssets[4].GetComponent<UISprite>().enabled=false;
		
		StartCoroutine("Intro");
	}
	
	private IEnumerator Intro()
	{
		iTween.MoveTo(gameObject, iTween.Hash("path", iTweenPath.GetPath("CameraIntro"), "time", 10, "easeType", iTween.EaseType.easeInOutSine));
		dragon.DragonIntro();
		
		// Timeline: dragon fire at 4 s, logos start their 5 s fade at 5 s, and at 10 s the camera
		// path ends and the menu is set up.
		yield return new WaitForSeconds(4);
		
		dragon.StartCoroutine("Fire");
		
		yield return new WaitForSeconds(1);
		
		UIManager.instance.mainUIAssets[2].GetComponent<UITexture>().enabled=true;
		UIManager.instance.mainUIAssets[4].GetComponent<UISprite>().enabled=true;
		
		StartCoroutine("FadeIn");
		
		yield return new WaitForSeconds(5);
		
		dragon.ResetPosition();
		UIManager.instance.mainUIAssets[5].SetActive(true);
		Destroy(rigidbody);
		Destroy(collider);
		
		// If either saved key exists, every asset except index 3 is activated; if neither exists,
		// only index 3 is shown.
		if (PlayerPrefs.HasKey("Sting") || PlayerPrefs.HasKey("Lioness"))
		{
			foreach (GameObject ui in UIManager.instance.mainUIAssets)
			{
				if (ui!=UIManager.instance.mainUIAssets[3])
					ui.SetActive(true);
			}
		}
		
		else if (!PlayerPrefs.HasKey("Sting") && !PlayerPrefs.HasKey("Lioness"))
		{
			UIManager.instance.mainUIAssets[3].SetActive(true);
		}
		
		Camera.main.farClipPlane=55;
		GameCenterAchievements.instance.SubmitAchievements();
		// Cleared so that a key press after the intro no longer triggers the skip branch in
		// LateUpdate.
		canEndIntro=false;
	}

	private void LateUpdate()
	{
		transform.LookAt(Player_Controller.instance.transform);
		
		// A skip stops Intro and FadeIn together with all iTween motion. It then snaps the camera
		// to its end position and repeats Intro's final steps. Colours are set to white because
		// the fade may not have finished.
		if (Input.anyKeyDown && canEndIntro)
		{
			StopAllCoroutines();
			iTween.Stop();
			
			gameObject.transform.position=new Vector3(0,7.634f,-60.77f);
			
			Destroy(rigidbody);
			Destroy(collider);

			if (!PlayerPrefs.HasKey("Sting") && !PlayerPrefs.HasKey("Lioness"))
			{
				UIManager.instance.mainUIAssets[3].SetActive(true);
			}
			
			else if (PlayerPrefs.HasKey("Sting") || PlayerPrefs.HasKey("Lioness"))
			{
				foreach (GameObject ui in UIManager.instance.mainUIAssets)
				{
					if (ui!=UIManager.instance.mainUIAssets[3])
						ui.SetActive(true);
				}
			}
			
			Camera.main.farClipPlane=55;
			dragon.ResetPosition();
			
			UIManager.instance.mainUIAssets[2].GetComponent<UITexture>().enabled=true;
			UIManager.instance.mainUIAssets[2].GetComponent<UITexture>().color=Color.white;
			UIManager.instance.mainUIAssets[4].GetComponent<UISprite>().enabled=true;
			UIManager.instance.mainUIAssets[4].GetComponent<UISprite>().color=Color.white;
			UIManager.instance.mainUIAssets[5].SetActive(true);
			GameCenterAchievements.instance.SubmitAchievements();
			canEndIntro=false;
		}

	}
	
	private IEnumerator FadeIn()
	{
		Color logoStartColor=Color.clear;
		Color logoEndColor=Color.white;
		
		float t=0.0f;
		
		// Blends from clear to white over 5 seconds of scaled time; for example, at t = 2.5 both
		// logos are half opaque.
		while (t<5)
		{
			UIManager.instance.mainUIAssets[2].GetComponent<UITexture>().color=Color.Lerp(logoStartColor, logoEndColor, t/5);
			UIManager.instance.mainUIAssets[4].GetComponent<UISprite>().color=Color.Lerp(logoStartColor, logoEndColor, t/5);

			yield return null;
			t+=Time.deltaTime;
		}
		
		UIManager.instance.mainUIAssets[2].GetComponent<UITexture>().color=logoEndColor;
		UIManager.instance.mainUIAssets[4].GetComponent<UISprite>().color=logoEndColor;

	}
}
