/*
 * Plays background music through this object's AudioSource and publishes itself as the static
 * instance. Awake loads and plays the menu clip at the saved MusicVolume. SwitchMusic and
 * FadeMusic are coroutines: each fades out over two seconds, swaps the clip, unloads clips no
 * longer needed, then restores the saved volume and plays.
 */
using UnityEngine;
using System.Collections;

public class AudioMusic : MonoBehaviour
{
	public static AudioMusic instance;
	
	public AudioClip menu;
	public AudioClip castle;
	public AudioClip swamp;
	public AudioClip clockland;
	public AudioClip factory;
	
	void Awake()
	{
		instance = this;
		
		menu = (AudioClip)Resources.Load("Music/Menu");
		
		audio.clip = menu;
		
		// On first run the saved volume defaults to full (1), so every later GetFloat reads a
		// stored value.
		if(!PlayerPrefs.HasKey("MusicVolume"))
		{
			PlayerPrefs.SetFloat("MusicVolume", 1);
		}
		
		audio.volume = PlayerPrefs.GetFloat("MusicVolume");
		audio.Play();
	}
	
	public IEnumerator SwitchMusic()
	{
		// fade out
		float musicVolume = PlayerPrefs.GetFloat("MusicVolume");
		float t = 0;
		// Volume lerps from the saved level to 0 by t/2; a saved 0.8 at t = 1 gives 0.4, and the
		// loop stops once t reaches 2.
		while(t < 2)
		{
			audio.volume = Mathf.Lerp(musicVolume, 0f, t / 2);
			yield return null;
			t += Time.deltaTime;
		}
		
		// Each level loads its own theme and unloads the previous level's clip, so one level clip
		// stays loaded; level 2 also drops the menu and factory clips. Any other number keeps the
		// current clip, which still restarts below.
		switch(TrackPool.instance.CurrentLevel)
		{
			case 2: // castle theme
				castle = (AudioClip)Resources.Load("Music/Castle");
				audio.clip = castle;
				
				if (factory != null)
				{
					Resources.UnloadAsset(factory);
					factory = null;
				}
				
				if (menu != null)
				{
					Resources.UnloadAsset(menu);
					menu = null;
				}
				
				break;
			case 3: // swamp theme
				swamp = (AudioClip)Resources.Load("Music/Swamp");
				audio.clip = swamp;
				
				if (castle != null)
				{
					Resources.UnloadAsset(castle);
					castle = null;
				}
				
				break;
			case 4: // clockland theme
				clockland = (AudioClip)Resources.Load("Music/Clockland");
				audio.clip = clockland;
				
				if (swamp != null)
				{
					Resources.UnloadAsset(swamp);
					swamp = null;
				}
				
				break;
			case 5: // factory theme
				factory = (AudioClip)Resources.Load("Music/Factory");
				audio.clip = factory;
				
				if (clockland != null)
				{
					Resources.UnloadAsset(clockland);
					clockland = null;
				}
				
				break;
		}
		
		// fade in
		audio.volume = musicVolume;
		audio.Play();
	}
	
	public IEnumerator FadeMusic()
	{
		// fade out
		float musicVolume = PlayerPrefs.GetFloat("MusicVolume");
		float t = 0;
		while(t < 2)
		{
			audio.volume = Mathf.Lerp(musicVolume, 0f, t / 2);
			yield return null;
			t += Time.deltaTime;
		}
		
		// unload sounds that aren't used
		if (factory != null)
		{
			Resources.UnloadAsset(factory);
			factory = null;
		}
		
		if (castle != null)
		{
			Resources.UnloadAsset(castle);
			castle = null;
		}
		
		if (swamp != null)
		{
			Resources.UnloadAsset(swamp);
			swamp = null;
		}
		
		if (clockland != null)
		{
			Resources.UnloadAsset(clockland);
			clockland = null;
		}
		
		// set main menu audio
		menu = (AudioClip)Resources.Load("Music/Menu");
		audio.clip = menu;
		
		// fade back in
		audio.volume = musicVolume;
		audio.Play();
	}
}
