/*
 * Loads lifetime stats from PlayerPrefs into public fields in Awake, setting each missing key to
 * 0, and exposes the last awakened instance through a static field.
 */
using UnityEngine;

public class StatsManager : MonoBehaviour {

	public static StatsManager instance;

	public int mostCoins;
	public int totalCoins;
	public int mostKills;
	public int totalKills;
	public int killCount;
	public int totalGames;
	public int swingCount;

	void Awake () {

		instance = this;

		// Most Coins
		if (PlayerPrefs.HasKey ("MostCoins")) {
			mostCoins = PlayerPrefs.GetInt ("MostCoins");
		} else {
			mostCoins = 0;
		}

		// Total Coins
		if (PlayerPrefs.HasKey ("TotalCoinsStat")) {
			totalCoins = PlayerPrefs.GetInt ("TotalCoinsStat");
		} else {
			totalCoins = 0;
		}

		// Most Kills
		if (PlayerPrefs.HasKey ("MostKills")) {
			mostKills = PlayerPrefs.GetInt ("MostKills");
		} else {
			mostKills = 0;
		}

		// Total Kills
		if (PlayerPrefs.HasKey ("TotalKills")) {
			totalKills = PlayerPrefs.GetInt ("TotalKills");
		} else {
			totalKills = 0;
		}

		// Total Games Completed
		if (PlayerPrefs.HasKey ("TotalGames")) {
			totalGames = PlayerPrefs.GetInt ("TotalGames");
		} else {
			totalGames = 0;
		}

		// Total Times Sword Swung
		if (PlayerPrefs.HasKey ("TotalSwings")) {
			swingCount = PlayerPrefs.GetInt ("TotalSwings");
		} else {
			swingCount = 0;
		}

		// Unlike the stored totals, killCount starts at 0 on every load.
		killCount = 0;
	}

}
