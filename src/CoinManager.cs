using UnityEngine;
using System.Collections;

public class CoinManager : MonoBehaviour { // This script controls all of the coins and gems in the game

	
	public static CoinManager instance;
	
	[System.NonSerialized] public int coinTotal; // Amount of coins at the start of the game
	[System.NonSerialized] public int coinCount; // Current amount of coins, which these don't get added to your total amount of coins until you collect them
	private int enemyCoins; // The amount of coins rewarded from enemies
	[System.NonSerialized] public int thievery; // This rewards a bonus amount of coins based on a perk
	public UILabel coinLabel; // The label that holds your amount of coins
	public UILabel coinLabelGameOverTotal; // The Game Over label that holds your total amount of coins
	
	[System.NonSerialized] public int gemCount; // The total amount of gems after you collect them, this also gets saved
	[System.NonSerialized] public int enemyLevel; // The game level that will determine how many coins are rewarded, set from the enemy scripts
	[System.NonSerialized] public bool thief; // If you have the Coin Snatcher perk, it gives you a big bonus from enemy rewards
	[System.NonSerialized] public int multiplier; // This multiplies the enemy rewards if you have a purchased 2x or 3x power up
	[System.NonSerialized] public bool coinPenalty; // This reduces the enemy rewards dramatically if this is turned on
	
	/// <summary>
	/// Awake runs before any Start, so the saved totals are loaded before other scripts' Start
	/// methods read coinTotal or gemCount.
	/// </summary>
	void Awake () {
		instance = this;
		StartRun();
	}
	
	
	// Use this for initialization
	void Start () {
		// Any other activePlayer value leaves thievery at its field default of 0.
		if ( GameManager.instance.activePlayer == "Sting" ){
			if ( PlayerPrefs.HasKey("Thievery_Sting") ){
					thievery = PlayerPrefs.GetInt("Thievery_Sting");
				} else{
					thievery = 0;
				}
		} else if ( GameManager.instance.activePlayer == "Lioness" ){
			if ( PlayerPrefs.HasKey("Thievery_Lioness") ){
					thievery = PlayerPrefs.GetInt("Thievery_Lioness");
				} else{
					thievery = 0;
				}
		}
		
		CacheMultiplier();
		// The penalty is on from Start, so enemy rewards use the fixed low amounts until other
		// code clears coinPenalty.
		coinPenalty = true;
	}
	
	
	/// <summary>
	/// TripleCoins wins whenever both keys exist; only key presence is checked, not the stored
	/// value.
	/// </summary>
	public void CacheMultiplier(){
		if ( PlayerPrefs.HasKey ("TripleCoins")  ) { // the TripleCoins store item is equipped
			multiplier = 3;
		} else if ( PlayerPrefs.HasKey("DoubleCoins") && !PlayerPrefs.HasKey ("TripleCoins")  ) { // the DoubleCoins store item is equipped and not the TripleCoins
			multiplier = 2;
		} else { // Neither double or triple coins is purchased
			multiplier = 1;
		}
	}
	
	
	
	// StartRun resets the amount of coins at the start of a new run, but also retrieves how much gems you have
	void StartRun(){
		coinCount = 0; // start a run with 0 coins
		
		// Retrieve how much coins that you have saved
		if ( PlayerPrefs.HasKey("CoinTotal") ){
			coinTotal = PlayerPrefs.GetInt("CoinTotal");
		} else {
			coinTotal = 0; // obviously we don't have any coins if this is active
			PlayerPrefs.SetInt("CoinTotal", 0);
		}
		
		// Retrieve how much gems you have saved
		if ( PlayerPrefs.HasKey("GemTotal") ){
			gemCount = PlayerPrefs.GetInt("GemTotal");
		} else {
			gemCount = 5; // start the game with 5 gems
			PlayerPrefs.SetInt("GemTotal", 5);
		}
		
	}
	
	
	/// <summary>
	/// Random.Range with ints excludes the upper bound, so level 1 rolls 1 to 3 and level 5 rolls
	/// 10 or 11. Example: level 2, no penalty, roll 4, thievery 1, multiplier 2 gives (4 + 1) * 2 =
	/// 10.
	/// </summary>
	public void AddEnemyCoins(){
		// An enemyLevel outside 1 to 5 leaves enemyCoins at the value from the previous call,
		// which is then added again.
		switch (enemyLevel) {
			case 1:
					if ( coinPenalty == false ){
						enemyCoins = ( UnityEngine.Random.Range(1,4) + thievery ) * multiplier;
					} else {
						enemyCoins = ( 1 + thievery ) * multiplier;
					}
				break;
			case 2:
					if ( coinPenalty == false ){
						enemyCoins = ( UnityEngine.Random.Range(4,6) + thievery ) * multiplier;
					} else {
						enemyCoins = ( 2 + thievery ) * multiplier;
					}
				break;
			case 3:
					if ( coinPenalty == false ){
						enemyCoins = ( UnityEngine.Random.Range(6,8) + thievery ) * multiplier;
					}  else {
						enemyCoins = ( 3 + thievery ) * multiplier;
					}
				break;
			case 4:
					if ( coinPenalty == false ){
						enemyCoins = ( UnityEngine.Random.Range(8,10) + thievery ) * multiplier;
					} else {
						enemyCoins = ( 4 + thievery ) * multiplier;
					}
				break;
			case 5:
					if ( coinPenalty == false ){
						enemyCoins = ( UnityEngine.Random.Range(10,12) + thievery) * multiplier;
					} else {
						enemyCoins = ( 5 + thievery ) * multiplier;
					}
				break;
			default:
				break;
		}
		
			
		// The coin snatcher bonus triples after the multiplier. Example: 10 becomes 30, so with
		// TripleCoins one enemy is worth 9 times the base plus thievery.
		if ( thief == false ){ // They may or may not have the coin snatcher bonus
			coinCount += enemyCoins; // Add normal coins without the coin bonus
			// coinTotal is only changed in memory here and is saved to PlayerPrefs at game over.
			coinTotal += enemyCoins; // Add normal coins without the coin bonus
		} else { // Triple the coins
			coinCount += enemyCoins * 3;
			coinTotal += enemyCoins * 3;
		}
		
		coinLabel.text = coinCount.ToString(); // Update the text for the current amount of coins
	}
	
	public void AddGem(){
		gemCount += 1;
		PlayerPrefs.SetInt("GemTotal", gemCount); // Save the new amount of gems immediately for players safety
	}
	
	
	/// <summary>
	/// Coins add to coinCount and coinTotal but are not saved until GameOverAddCoin, while a gem is
	/// saved at once.
	/// </summary>
	public IEnumerator AddTreasure(){
		
		if ( GameManager.instance.tutorial ){
			Player_Particles.instance.EnableCoins();
			coinCount += 50;
			coinTotal += 50;
			
			AudioSound.instance.audio.PlayOneShot(AudioSound.instance.equipSound);
			AudioSound.instance.audio.PlayOneShot(AudioSound.instance.coinsBattle);
			coinLabel.text = coinCount.ToString();
			
			yield return new WaitForSeconds(1.0f);
			
			Player_Particles.instance.DisableCoins();
		} else {
			// Range(0,10) gives 0 to 9, so a gem drops one time in ten and coins nine times in
			// ten.
			int treasure = UnityEngine.Random.Range(0,10); // lower chance to collect a gem
			if ( treasure != 0 ){
				Player_Particles.instance.EnableCoins();
				// This check is always true inside this branch, because the tutorial case was
				// handled above.
				if ( GameManager.instance.tutorial == false ){
					// Coin treasure is 10 to 49, since the upper bound is excluded.
					int randomCoin = UnityEngine.Random.Range(10,50);
					coinCount += randomCoin;
					coinTotal += randomCoin;
					
					AudioSound.instance.audio.PlayOneShot(AudioSound.instance.equipSound);
					AudioSound.instance.audio.PlayOneShot(AudioSound.instance.coinsBattle);
					coinLabel.text = coinCount.ToString();
					
					yield return new WaitForSeconds(1.0f);
					
					Player_Particles.instance.DisableCoins();
				}
			} else { // Gem
				Player_Particles.instance.EnableGem();
				
				gemCount += 1;
				PlayerPrefs.SetInt("GemTotal", gemCount); //  We still want to save the gem count so the player doesn't kill their self before the run is over to try to re-roll

				AudioSound.instance.audio.PlayOneShot(AudioSound.instance.gemPowerup);
				
				yield return new WaitForSeconds(1.0f);
				
				Player_Particles.instance.DisableGem();
			}
		}
	}
	
	public IEnumerator AddNimusTreasure(){
		// Coins are 500 to 1999 and gems 1 to 4, because the upper bounds are excluded.
		int treasure = UnityEngine.Random.Range(500,2000);
		int gem = UnityEngine.Random.Range(1,5);
		
		Player_Particles.instance.EnableCoins();
			coinCount += treasure;
			coinTotal += treasure;
			
			AudioSound.instance.audio.PlayOneShot(AudioSound.instance.equipSound);
			AudioSound.instance.audio.PlayOneShot(AudioSound.instance.coinsBattle);
			coinLabel.text = coinCount.ToString();
				
				
		Player_Particles.instance.EnableGem();
				
			gemCount += gem;
			PlayerPrefs.SetInt("GemTotal", gemCount); //  We still want to save the gem count so the player doesn't kill their self before the run is over to try to re-roll
	
			AudioSound.instance.audio.PlayOneShot(AudioSound.instance.gemPowerup);
				
			yield return new WaitForSeconds(1.0f);
				
			Player_Particles.instance.DisableGem();
		Player_Particles.instance.DisableCoins();
	}
	
	/// <summary>
	/// Call this once per run. A second call would add coinCount to totalCoins again.
	/// </summary>
	public void GameOverAddCoin(){
		
		if ( StatsManager.instance.mostCoins < coinCount ){ // Make sure how many coins that we picked up is saved into a player stat
			StatsManager.instance.mostCoins = coinCount; // Beat the current number in the stat
			PlayerPrefs.SetInt("MostCoins", coinCount); // Update in save file
		}
		
		
		StatsManager.instance.totalCoins = StatsManager.instance.totalCoins + coinCount; // Add the coins we got this run into our historical total
		PlayerPrefs.SetInt("TotalCoinsStat", StatsManager.instance.totalCoins); // Save this new amount
		
		
		PlayerPrefs.SetInt("CoinTotal", coinTotal);
		coinLabelGameOverTotal.text = coinTotal.ToString();
		
	}
	
	/// <summary>
	/// Reloads the last saved total, which drops all coins gathered this run, because coinTotal was
	/// only saved at game over.
	/// </summary>
	public void ResetCoins(){ // Used for Continue in game over
		coinTotal = PlayerPrefs.GetInt("CoinTotal");
		coinCount = 0; // If one dies while trying to get more coins for the run, they should not get coins
		
		// Update the total
		coinLabel.text = coinCount.ToString();
	}
	
}
