using UnityEngine;
using System.Reflection;

/// <summary>
/// Holds every sound effect clip; callers play them through AudioSound.instance.audio.PlayOneShot.
/// Each clip is loaded from Resources/Sounds by its field name.
/// </summary>
[RequireComponent(typeof(AudioSource))]
public class AudioSound : MonoBehaviour
{
	public static AudioSound instance;
	
	// hero
	public AudioClip jumpSound, slide, frontFlip, playerDazed, playerFall, playerGotHit, playerStomp, playerStumble;
	public AudioClip stingAttack1, stingAttack2, weaponSwoosh, groundSlam;
	public AudioClip lionessAttack, lionessBackflip, lionessFall, lionessHit, lionessJump, lionessSwipe1, lionessSwipe2, lionessSwipe3;
	
	// pickups, abilities and menus
	public AudioClip coinsBattle, coinsMenu, powerCollect, powerUpFull, gemPowerup, levelUp, equipSound, weaponSelect, needMoreCoin;
	public AudioClip protection, favorGods, frenziedBlade;
	
	// enemies
	public AudioClip enemyBlock, enemyHit, bombExplode, horseYell;
	public AudioClip goblinAttack1, goblinAttack2, goblinAttack3, goblinCharge1, goblinCharge2, goblinCharge3, goblinHit1, goblinHit2, goblinParry1, goblinParry2;
	public AudioClip knightAttack1, knightAttack2, knightCharge1, knightCharge2, knightHit;
	public AudioClip spiderActivate, spiderAttack, spiderHit;
	public AudioClip carnivorePlantAttack, carnivorePlantDie, carnivorePlantSpawn;
	public AudioClip clockGnomes, clockGnomeCharge1, clockGnomeCharge2, clockGnomeDie;
	public AudioClip golemFootstep, hydraSpawn, dragonFire, dragonFly;
	
	// Nimus
	public AudioClip nimusEnough, nimusHit1, nimusHit2, nimusIgnite, nimusLaugh, nimusNo;
	public AudioClip vanish, nightmare, ghost, thiefButARat, preciousStone, youGotLucky;
	public AudioClip nimus_BreatheHeavy, nimus_CatchMe, nimus_Punt, nimus_ShadowsComing, nimus_StopMe, nimus_TheEnd;
	
	void Awake()
	{
		instance = this;
		
		LoadSound();
		
		// Volume defaults to 1 until the options screen saves it.
		if(PlayerPrefs.HasKey("SoundVolume"))
		{
			audio.volume = PlayerPrefs.GetFloat("SoundVolume");
		}
		else
		{
			audio.volume = 1f;
		}
	}
	
	/// <summary>
	/// Loads every clip that is not loaded yet. Called on each level switch.
	/// </summary>
	public void LoadSound()
	{
		foreach(FieldInfo field in GetType().GetFields())
		{
			if(field.FieldType == typeof(AudioClip) && (AudioClip)field.GetValue(this) == null)
			{
				field.SetValue(this, Resources.Load("Sounds/" + field.Name) as AudioClip);
			}
		}
	}
	
	/// <summary>
	/// Unloads every clip when a run is reset, then loads them again at once: the menus and the
	/// next run play them before any level switch.
	/// </summary>
	public void UnloadAllSound()
	{
		foreach(FieldInfo field in GetType().GetFields())
		{
			if(field.FieldType == typeof(AudioClip) && (AudioClip)field.GetValue(this) != null)
			{
				Resources.UnloadAsset((AudioClip)field.GetValue(this));
				field.SetValue(this, null);
			}
		}
		
		LoadSound();
	}
}
