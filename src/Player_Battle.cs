using UnityEngine;
using System.Collections;

public class Player_Battle : MonoBehaviour { // This script holds the damage of the equipped weapon
	
	public static Player_Battle instance;
	
	[System.NonSerialized] public int damage; // An enemy is killed when damage is at least its level, set by Button_WeaponIcon when a weapon is equipped
	
	void Awake () {
		instance = this;
	}
	
	// Use this for initialization
	void Start () {
		// The starting weapon does 1 damage
		if ( PlayerPrefs.HasKey("Damage_" + GameManager.instance.activePlayer) ){
			damage = PlayerPrefs.GetInt("Damage_" + GameManager.instance.activePlayer);
		} else {
			damage = 1;
		}
	}
}
