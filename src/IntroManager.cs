/*
 * Plays the intro story before the first game scene loads. Awake loads three cutscene textures
 * and, when no language is saved, pops in the language panel. Either Start or CloseLanguage then
 * runs BeginCutscene. BeginCutscene shows the first image; Cutscene2 and Cutscene3 each shrink the
 * shared background and frame, swap the texture and text, and grow them back over half a second.
 * LoadGame closes the story and loads scene 1; this class starts none of those last three itself.
 */
using UnityEngine;
using System.Collections;

public class IntroManager : MonoBehaviour {
	
	/// <summary>
	/// Set in Awake so other scripts can start these coroutines; a later Awake would replace it.
	/// </summary>
	public static IntroManager	instance;
	
	public	GameObject[]	panels;
	
	/// <summary>
	/// Awake fills this from Resources, replacing anything assigned in the Inspector; indexes 0 to
	/// 2 follow the three story steps.
	/// </summary>
	public	Texture2D[]		images;
	public	UITexture		textureImage;
	
	public 	UILabel			story;
	public	UILabel			loading;
	
	public	Transform		imageFrame;
	public	Transform		storyBG;
	
	public AudioClip		nimusLaugh;
	public AudioClip		weaponSwoosh;
	
	public Transform 		continueLabel;
	
	/// <summary>
	/// Awake sets this to true and nothing here changes it, so every scale branch below takes the
	/// 450-wide background.
	/// </summary>
	private	bool			isiPhone5;
	
	void	Awake () {
		instance = this;
		
		isiPhone5	=	true;

		images = new Texture2D[3];
		
		images[0] = (Texture2D) Resources.Load("Cutscene/Image1");
		images[1] = (Texture2D) Resources.Load("Cutscene/Image2");
		images[2] = (Texture2D) Resources.Load("Cutscene/Image3");
		
		// Without a saved language the picker opens first, and the story waits until CloseLanguage
		// runs.
		if (!PlayerPrefs.HasKey("Language"))
			StartCoroutine(SetLanguage());

	}
	
	// With a language already saved the story starts at once; otherwise CloseLanguage starts it.
	void	Start () {
		if (PlayerPrefs.HasKey("Language"))
			StartCoroutine(BeginCutscene());
	}
	
	/// <summary>
	/// Waits a second, then shows the language panel at zero scale and grows it evenly to full size
	/// over half a second.
	/// </summary>
	IEnumerator SetLanguage () {
		
		yield return new WaitForSeconds (1f);
		
		panels[0].SetActive(true);
		
		panels[0].transform.localScale = Vector3.zero;
		
		audio.PlayOneShot(weaponSwoosh);
		
		float t = 0;
		
		// t / 0.5 turns elapsed time into a 0 to 1 fraction, so at t = 0.25 the scale is 0.5. The
		// loop exits before a frame with t at 0.5, so the line after it snaps to full size.
		while (t < 0.5) {
			
			panels[0].transform.localScale = Vector3.Lerp (Vector3.zero, new Vector3(1,1,1), t / 0.5f);
			
			yield return null;
			
			t += Time.deltaTime;
		}
		
		panels[0].transform.localScale = new Vector3(1,1,1);
	}
	
	/// <summary>
	/// Each frame lerps from the current scale, not a fixed start, so the shrink eases out and may
	/// not reach zero before the panel is hidden. The story starts after that.
	/// </summary>
	public IEnumerator CloseLanguage () {
		
		audio.PlayOneShot(weaponSwoosh);
		
		float t = 0;
		
		while (t < 0.5) {
			
			panels[0].transform.localScale = Vector3.Lerp (panels[0].transform.localScale, Vector3.zero, t / 0.5f);
			
			yield return null;
			
			t += Time.deltaTime;
		}
		
		panels[0].SetActive (false);
		
		StartCoroutine(BeginCutscene());

	}
	
	public	IEnumerator BeginCutscene () {
		
		// For any language outside these six, the continue label moves to a fixed position.
		if (Localization.instance.currentLanguage != "English"
			&& Localization.instance.currentLanguage != "Spanish"
			&& Localization.instance.currentLanguage != "Mexico"
			&& Localization.instance.currentLanguage != "French"
			&& Localization.instance.currentLanguage != "German"
			&& Localization.instance.currentLanguage != "Italian")
			continueLabel.localPosition	=	new Vector3 (0, -2, -1);

		// Text is cleared and both frames start at zero scale, so the first image grows from
		// nothing.
		panels[1].SetActive(true);
		
		storyBG.localScale = Vector3.zero;
		
		imageFrame.localScale = Vector3.zero;
		
		loading.text	=	null;
		story.text				=	null;
		
		textureImage.mainTexture = images[0];
		
		float t = 0;
		
		while (t < 0.5) {
			
			if (!isiPhone5)
				storyBG.localScale 		= 	Vector3.Lerp (Vector3.zero, new Vector3(508, 196, 1), t / 0.5f);
			
			else
				storyBG.localScale 		= 	Vector3.Lerp (Vector3.zero, new Vector3(450, 196, 1), t / 0.5f);
			
			imageFrame.localScale	=	Vector3.Lerp (Vector3.zero, new Vector3(0.8f, 0.8f, 0.8f), t / 0.5f);
			
			yield return null;
			
			t += Time.deltaTime;
		}
		
		if (!isiPhone5)
			storyBG.localScale	=	new Vector3(508, 196, 1);
		else
			storyBG.localScale	=	new Vector3(450, 196, 1);
		
		imageFrame.localScale	=	new Vector3(0.8f, 0.8f, 0.8f);

		// Uses the same language test as above: other languages get the story label lowered to y =
		// -120, with x and z kept.
		if (Localization.instance.currentLanguage != "English"
			&& Localization.instance.currentLanguage != "Spanish"
			&& Localization.instance.currentLanguage != "Mexico"
			&& Localization.instance.currentLanguage != "French"
			&& Localization.instance.currentLanguage != "German"
			&& Localization.instance.currentLanguage != "Italian")
			story.transform.localPosition	=	new Vector3 (story.transform.localPosition.x, -120, story.transform.localPosition.z);
			
		story.text =	Localization.instance.Get ("cutscene2");
	}
	
	/// <summary>
	/// The background regrows from zero, but the image frame lerps from wherever the shrink left
	/// it. The lines after each loop snap both to their final sizes.
	/// </summary>
	public	IEnumerator Cutscene2 () {
		
		story.text			=	null;
		
		float t = 0;
		
		while (t < 0.5) {
			
			storyBG.localScale 		= 	Vector3.Lerp (storyBG.localScale, Vector3.zero, t / 0.5f);
			imageFrame.localScale	=	Vector3.Lerp (imageFrame.localScale, Vector3.zero, t / 0.5f);
			
			yield return null;
			
			t += Time.deltaTime;
		}
		
		textureImage.mainTexture = images[1];
		
		t	=	0;
		
		while (t < 0.5) {
			
			if (!isiPhone5)
				storyBG.localScale 		= 	Vector3.Lerp (Vector3.zero, new Vector3(508, 196, 1), t / 0.5f);
			
			else
				storyBG.localScale 		= 	Vector3.Lerp (Vector3.zero, new Vector3(450, 196, 1), t / 0.5f);
			
			imageFrame.localScale	=	Vector3.Lerp (imageFrame.localScale, new Vector3(0.8f, 0.8f, 0.8f), t / 0.5f);
			
			yield return null;
			
			t += Time.deltaTime;
		}
		
		if (!isiPhone5)
			storyBG.localScale	=	new Vector3(508, 196, 1);
		else
			storyBG.localScale	=	new Vector3(450, 196, 1);
		
		imageFrame.localScale	=	new Vector3(0.8f, 0.8f, 0.8f);

		story.text	=	 Localization.instance.Get ("cutscene3");

		audio.PlayOneShot(nimusLaugh);
	}
	
	public	IEnumerator Cutscene3 () {
		
		story.text		=	null;
		
		float t = 0;
		
		while (t < 0.5) {
			
			storyBG.localScale 		= 	Vector3.Lerp (storyBG.localScale, Vector3.zero, t / 0.5f);
			imageFrame.localScale	=	Vector3.Lerp (imageFrame.localScale, Vector3.zero, t / 0.5f);
			
			yield return null;
			
			t += Time.deltaTime;
		}
		
		textureImage.mainTexture = images[2];
		
		t	=	0;
		
		while (t < 0.5) {
			
			if (!isiPhone5)
				storyBG.localScale 		= 	Vector3.Lerp (Vector3.zero, new Vector3(508, 196, 1), t / 0.5f);
			
			else
				storyBG.localScale 		= 	Vector3.Lerp (Vector3.zero, new Vector3(450, 196, 1), t / 0.5f);
			
			imageFrame.localScale	=	Vector3.Lerp (imageFrame.localScale, new Vector3(0.8f, 0.8f, 0.8f), t / 0.5f);
			
			yield return null;
			
			t += Time.deltaTime;
		}
		
		if (!isiPhone5)
			storyBG.localScale	=	new Vector3(508, 196, 1);
		else
			storyBG.localScale	=	new Vector3(450, 196, 1);
		
		imageFrame.localScale	=	new Vector3(0.8f, 0.8f, 0.8f);

		story.text	=	 Localization.instance.Get ("cutscene4");
	}
	
	/// <summary>
	/// Shrinks and hides both frames, then clears the array's references to the cutscene textures
	/// before the scene change.
	/// </summary>
	public	IEnumerator LoadGame () {
		
		story.text		=	null;
		
		float t = 0;
		
		while (t < 0.5) {
			
			storyBG.localScale 		= 	Vector3.Lerp (storyBG.localScale, Vector3.zero, t / 0.5f);
			imageFrame.localScale	=	Vector3.Lerp (imageFrame.localScale, Vector3.zero, t / 0.5f);
			
			yield return null;
			
			t += Time.deltaTime;
		}
		
		storyBG.gameObject.SetActive	(false);
		imageFrame.gameObject.SetActive	(false);

		images[0]	=	null;
		images[1]	=	null;
		images[2]	=	null;

		// After a one-second pause the loading text appears and build scene index 1 loads.
		yield return new WaitForSeconds (1f);
		loading.text	=	Localization.instance.Get ("cutscene1");
		Application.LoadLevel(1);
	}
}
