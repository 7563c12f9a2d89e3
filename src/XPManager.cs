using UnityEngine;
using System.Collections;

public class XPManager : MonoBehaviour { // This script keeps the active hero's level and experience
	
	public static XPManager instance;
	
	[System.NonSerialized] public int level; // The active hero's level, 1 to 10
	[System.NonSerialized] public bool levelUp; // Set when the hero levels up during a run, cleared when the game resets
	private int xpMultiplier; // Bought experience boost, 1 when none is bought
	
	void Awake () {
		instance = this;
	}
	
	// Use this for initialization
	void Start () {
		CachePlayerLevel();
		XPMod();
	}
	
	// Retrieve the level of the active hero, a hero without a saved level is level 1
	public void CachePlayerLevel(){
		if ( PlayerPrefs.HasKey("Level_" + GameManager.instance.activePlayer) ){
			level = PlayerPrefs.GetInt("Level_" + GameManager.instance.activePlayer);
		} else {
			level = 1;
		}
	}
	
	/// <summary>
	/// Only key presence is checked, and the biggest boost bought wins.
	/// </summary>
	public void XPMod(){
		if ( PlayerPrefs.HasKey("XPMod10") ){
			xpMultiplier = 10;
		} else if ( PlayerPrefs.HasKey("XPMod5") ){
			xpMultiplier = 5;
		} else if ( PlayerPrefs.HasKey("XPMod3") ){
			xpMultiplier = 3;
		} else if ( PlayerPrefs.HasKey("XPMod2") ){
			xpMultiplier = 2;
		} else {
			xpMultiplier = 1;
		}
	}
	
	/// <summary>
	/// Called for each kill, after CoinManager.enemyLevel is set to the enemy's level. A kill gives
	/// 1% of a level per enemy level, times the boost: a level 3 enemy with XPMod2 gives 6%.
	/// Experience is saved at once as the fraction of the next level, counted in whole percents; at
	/// 100% the hero levels up and keeps the rest. Level 10 is the highest and keeps no experience.
	/// </summary>
	public void AddExperience(){
		if ( level >= 10 ){
			return;
		}
		
		int percent = Mathf.RoundToInt(PlayerPrefs.GetFloat("Experience_" + GameManager.instance.activePlayer) * 100) + CoinManager.instance.enemyLevel * xpMultiplier;
		
		if ( percent >= 100 ){
			percent -= 100;
			level += 1;
			
			if ( level == 10 ){
				percent = 0;
			}
			
			PlayerPrefs.SetInt("Level_" + GameManager.instance.activePlayer, level);
			levelUp = true;
			
			Player_Particles.instance.EnableLevelUp();
			Player_Particles.instance.Invoke("DisableLevelUp", 2.0f);
		}
		
		PlayerPrefs.SetFloat("Experience_" + GameManager.instance.activePlayer, percent / 100f);
	}
}
