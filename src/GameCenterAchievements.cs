/*
 * Checks lifetime and per-run stats, scores and stored progress flags, and records each
 * achievement as a PlayerPrefs string key whose value is the key itself. Awake puts the component
 * in a static field, and SubmitAchievements reads the StatsManager, ScoreManager and
 * ChallengesManager singletons, so all of them must be set up before it is called. Every block
 * first tests HasKey on its own achievement key. An achievement is therefore written once and
 * skipped on later calls, and it is never cleared here even if the stat it came from drops. Blocks
 * are independent, so one call can award several tiers at once.
 */
using UnityEngine;

public class GameCenterAchievements : MonoBehaviour {
	
	/// <summary>
	/// Set in Awake; callers reach SubmitAchievements through it, so it is null until this
	/// component has woken.
	/// </summary>
	public static GameCenterAchievements instance;
	
	void Awake () {
		instance = this;
	}
	
	/// <summary>
	/// Reads shared state from other managers without changing it, apart from writing achievement
	/// keys. It can be called repeatedly, because each block's HasKey guard turns an earned
	/// achievement into a no-op.
	/// </summary>
	public void SubmitAchievements () {
		
		// Kills (Total) 10
		if (!PlayerPrefs.HasKey("Achievement_10Kills")) {
			// totalKills is the lifetime count, unlike killCount further down. Example: totalKills
			// 150 on the first call sets the 10 and 100 keys together, and the 1,000 key waits.
			if (StatsManager.instance.totalKills >= 10) {
				// Only this achievement is also sent through TaltetixFacade; the rest are stored
				// locally only.
				TaltetixFacade.Instance.UnlockAchievement("ACHIEVEMENT_ID_PLACEHOLDER");
				// Written after the unlock call; if this key were dropped, every later call would
				// send the unlock again.
				PlayerPrefs.SetString("Achievement_10Kills", "Achievement_10Kills");
			}
		}
		
		// Kills (Total) 100
		if (!PlayerPrefs.HasKey("Achievement_100Kills")) {
			if (StatsManager.instance.totalKills >= 100) {
				PlayerPrefs.SetString("Achievement_100Kills", "Achievement_100Kills");
			}
		}
		
		// Kills (Total) 1,000
		if (!PlayerPrefs.HasKey("Achievement_1000Kills")) {
			if (StatsManager.instance.totalKills >= 1000) {
				PlayerPrefs.SetString("Achievement_1000Kills", "Achievement_1000Kills");
			}
		}
		
		// Kills (Total) 10,000
		if (!PlayerPrefs.HasKey("Achievement_10000Kills")) {
			if (StatsManager.instance.totalKills >= 10000) {
				PlayerPrefs.SetString("Achievement_10000Kills", "Achievement_10000Kills");
			}
		}
		
		// Kills (Run) 10
		if (!PlayerPrefs.HasKey("Achievement_10Kills_1")) {
			// killCount is read for the current run only. A run of 30 kills sets the 10 and 25
			// keys, while 50 and 100 need a single run that reaches them, however many runs add
			// up.
			if (StatsManager.instance.killCount >= 10) {
				PlayerPrefs.SetString("Achievement_10Kills_1", "Achievement_10Kills_1");
			}
		}
		
		// Kills (Run) 25
		if (!PlayerPrefs.HasKey("Achievement_25Kills_1")) {
			if (StatsManager.instance.killCount >= 25) {
				 PlayerPrefs.SetString("Achievement_25Kills_1", "Achievement_25Kills_1");
			}
		}
		
		// Kills (Run) 50
		if (!PlayerPrefs.HasKey("Achievement_50Kills_1")) {
			if (StatsManager.instance.killCount >= 50) {
				PlayerPrefs.SetString("Achievement_50Kills_1", "Achievement_50Kills_1");
			}
		}
		
		// Kills (Run) 100
		if (!PlayerPrefs.HasKey("Achievement_100Kills_1")) {
			if (StatsManager.instance.killCount >= 100) {
				PlayerPrefs.SetString("Achievement_100Kills_1", "Achievement_100Kills_1");
			}
		}
		
		// 2 Players
		if (!PlayerPrefs.HasKey("Achievement_2Player")) {
			// Both character keys must be present; holding one character alone leaves this unset.
			if (PlayerPrefs.HasKey("Sting") && PlayerPrefs.HasKey("Lioness")) {
				PlayerPrefs.SetString("Achievement_2Player", "Achievement_2Player");
			}
		}
		
		// Unlocked Weapons
		if (!PlayerPrefs.HasKey("Achievement_Weapons1")) {
			// The two groups are joined with OR: all five weapon keys of either character are
			// enough.
			if ((PlayerPrefs.HasKey("Weapon1_Sting") && PlayerPrefs.HasKey("Weapon2_Sting") && PlayerPrefs.HasKey("Weapon3_Sting") && PlayerPrefs.HasKey("Weapon4_Sting") && PlayerPrefs.HasKey("Weapon5_Sting")) ||
				(PlayerPrefs.HasKey("Weapon1_Lioness") && PlayerPrefs.HasKey("Weapon2_Lioness") && PlayerPrefs.HasKey("Weapon3_Lioness") && PlayerPrefs.HasKey("Weapon4_Lioness") && PlayerPrefs.HasKey("Weapon5_Lioness"))) {
				PlayerPrefs.SetString("Achievement_Weapons1", "Achievement_Weapons1");
			}
		}
		
		if (!PlayerPrefs.HasKey("Achievement_Weapons2")) {
			// The same two groups are joined with AND, so all ten weapon keys are needed. Anyone
			// earning this also passes the block above in the same call.
			if ((PlayerPrefs.HasKey("Weapon1_Sting") && PlayerPrefs.HasKey("Weapon2_Sting") && PlayerPrefs.HasKey("Weapon3_Sting") && PlayerPrefs.HasKey("Weapon4_Sting") && PlayerPrefs.HasKey("Weapon5_Sting"))
					&& (PlayerPrefs.HasKey("Weapon1_Lioness") && PlayerPrefs.HasKey("Weapon2_Lioness") && PlayerPrefs.HasKey("Weapon3_Lioness") && PlayerPrefs.HasKey("Weapon4_Lioness") && PlayerPrefs.HasKey("Weapon5_Lioness"))) {
				PlayerPrefs.SetString("Achievement_Weapons2", "Achievement_Weapons2");
			}
		}
		
		// Character Level 2-10
		if (!PlayerPrefs.HasKey("Achievement_StingLevel2")) {
			// The HasKey test only skips the read; GetInt on a missing key returns 0, which is
			// below every threshold anyway. Example: Level_Sting 4 sets StingLevel2, 3 and 4 in
			// one call.
			if (PlayerPrefs.HasKey("Level_Sting")) {
				if (PlayerPrefs.GetInt("Level_Sting") >= 2) {
					PlayerPrefs.SetString("Achievement_StingLevel2", "Achievement_StingLevel2");
				}
			}
		}
			
		if (!PlayerPrefs.HasKey("Achievement_StingLevel3")) {
			if (PlayerPrefs.HasKey("Level_Sting")) {
				if (PlayerPrefs.GetInt("Level_Sting") >= 3) {
					PlayerPrefs.SetString("Achievement_StingLevel3", "Achievement_StingLevel3");
				}
			}
		}
		
		if (!PlayerPrefs.HasKey("Achievement_StingLevel4")) {
			if (PlayerPrefs.HasKey("Level_Sting")) {
				if (PlayerPrefs.GetInt("Level_Sting") >= 4) {
					PlayerPrefs.SetString("Achievement_StingLevel4", "Achievement_StingLevel4");
				}
			}
		}
		
		if (!PlayerPrefs.HasKey("Achievement_StingLevel5")) {
			if (PlayerPrefs.HasKey("Level_Sting")) {
				if (PlayerPrefs.GetInt("Level_Sting") >= 5) {
					PlayerPrefs.SetString("Achievement_StingLevel5", "Achievement_StingLevel5");
				}
			}
		}
		
		if (!PlayerPrefs.HasKey("Achievement_StingLevel6")) {
			if (PlayerPrefs.HasKey("Level_Sting")) {
				if (PlayerPrefs.GetInt("Level_Sting") >= 6) {
					PlayerPrefs.SetString("Achievement_StingLevel6", "Achievement_StingLevel6");
				}
			}
		}
		
		if (!PlayerPrefs.HasKey("Achievement_StingLevel7")) {
			if (PlayerPrefs.HasKey("Level_Sting")) {
				if (PlayerPrefs.GetInt("Level_Sting") >= 7) {
					PlayerPrefs.SetString("Achievement_StingLevel7", "Achievement_StingLevel7");
				}
			}
		}
		
		if (!PlayerPrefs.HasKey("Achievement_StingLevel8")) {
			if (PlayerPrefs.HasKey("Level_Sting")) {
				if (PlayerPrefs.GetInt("Level_Sting") >= 8) {
					PlayerPrefs.SetString("Achievement_StingLevel8", "Achievement_StingLevel8");
				}
			}
		}
		
		if (!PlayerPrefs.HasKey("Achievement_StingLevel9")) {
			if (PlayerPrefs.HasKey("Level_Sting")) {
				if (PlayerPrefs.GetInt("Level_Sting") >= 9) {
					PlayerPrefs.SetString("Achievement_StingLevel9", "Achievement_StingLevel9");
				}
			}
		}
		
		if (!PlayerPrefs.HasKey("Achievement_StingLevel10")) {
			if (PlayerPrefs.HasKey("Level_Sting")) {
				if (PlayerPrefs.GetInt("Level_Sting") >= 10) {
					PlayerPrefs.SetString("Achievement_StingLevel10", "Achievement_StingLevel10");
				}
			}
		}
		
		// Lioness Level 2-10
		if (!PlayerPrefs.HasKey("Achievement_LionessLevel2")) {
			// Mirrors the Sting ladder using Level_Lioness, with the same thresholds from 2 to 10.
			if (PlayerPrefs.HasKey("Level_Lioness")) {
				if (PlayerPrefs.GetInt("Level_Lioness") >= 2) {
					PlayerPrefs.SetString("Achievement_LionessLevel2", "Achievement_LionessLevel2");
				}
			}
		}
			
		if (!PlayerPrefs.HasKey("Achievement_LionessLevel3")) {
			if (PlayerPrefs.HasKey("Level_Lioness")) {
				if (PlayerPrefs.GetInt("Level_Lioness") >= 3) {
					PlayerPrefs.SetString("Achievement_LionessLevel3", "Achievement_LionessLevel3");
				}
			}
		}
		
		if (!PlayerPrefs.HasKey("Achievement_LionessLevel4")) {
			if (PlayerPrefs.HasKey("Level_Lioness")) {
				if (PlayerPrefs.GetInt("Level_Lioness") >= 4) {
					PlayerPrefs.SetString("Achievement_LionessLevel4", "Achievement_LionessLevel4");
				}
			}
		}
		
		if (!PlayerPrefs.HasKey("Achievement_LionessLevel5")) {
			if (PlayerPrefs.HasKey("Level_Lioness")) {
				if (PlayerPrefs.GetInt("Level_Lioness") >= 5) {
					PlayerPrefs.SetString("Achievement_LionessLevel5", "Achievement_LionessLevel5");
				}
			}
		}
		
		if (!PlayerPrefs.HasKey("Achievement_LionessLevel6")) {
			if (PlayerPrefs.HasKey("Level_Lioness")) {
				if (PlayerPrefs.GetInt("Level_Lioness") >= 6) {
					PlayerPrefs.SetString("Achievement_LionessLevel6", "Achievement_LionessLevel6");
				}
			}
		}
		
		if (!PlayerPrefs.HasKey("Achievement_LionessLevel7")) {
			if (PlayerPrefs.HasKey("Level_Lioness")) {
				if (PlayerPrefs.GetInt("Level_Lioness") >= 7) {
					PlayerPrefs.SetString("Achievement_LionessLevel7", "Achievement_LionessLevel7");
				}
			}
		}
		
		if (!PlayerPrefs.HasKey("Achievement_LionessLevel8")) {
			if (PlayerPrefs.HasKey("Level_Lioness")) {
				if (PlayerPrefs.GetInt("Level_Lioness") >= 8) {
					PlayerPrefs.SetString("Achievement_LionessLevel8", "Achievement_LionessLevel8");
				}
			}
		}
		
		if (!PlayerPrefs.HasKey("Achievement_LionessLevel9")) {
			if (PlayerPrefs.HasKey("Level_Lioness")) {
				if (PlayerPrefs.GetInt("Level_Lioness") >= 9) {
					PlayerPrefs.SetString("Achievement_LionessLevel9", "Achievement_LionessLevel9");
				}
			}
		}
		
		if (!PlayerPrefs.HasKey("Achievement_LionessLevel10")) {
			if (PlayerPrefs.HasKey("Level_Lioness")) {
				if (PlayerPrefs.GetInt("Level_Lioness") >= 10) {
					PlayerPrefs.SetString("Achievement_LionessLevel10", "Achievement_LionessLevel10");
				}
			}
		}
		
		// Points 25k
		if (!PlayerPrefs.HasKey("Achievement_points25k")) {
			// endScore is the score of the finished run. Example: 120000 sets the 25k and 100k
			// keys, and 500k and above stay open.
			if (ScoreManager.instance.endScore >= 25000) {
				PlayerPrefs.SetString("Achievement_points25k", "Achievement_points25k");
			}
		}
		
		// Points 100k
		if (!PlayerPrefs.HasKey("Achievement_points100k")) {
			if (ScoreManager.instance.endScore >= 100000) {
				PlayerPrefs.SetString("Achievement_points100k", "Achievement_points100k");
			}
		}
		
		// Points 500k
		if (!PlayerPrefs.HasKey("Achievement_points500k")) {
			if (ScoreManager.instance.endScore >= 500000) {
				PlayerPrefs.SetString("Achievement_points500k", "Achievement_points500k");
			}
		}
		
		// Points 1000k
		if (!PlayerPrefs.HasKey("Achievement_points1000k")) {
			if (ScoreManager.instance.endScore >= 1000000) {
				PlayerPrefs.SetString("Achievement_points1000k", "Achievement_points1000k");
			}
		}
		
		// Points 2000k
		if (!PlayerPrefs.HasKey("Achievement_points2000k")) {
			// From here the checks read the stored ChallengeScore, not endScore. GetInt returns 0
			// when the key is absent, so nothing is awarded until it has been saved. The highest
			// threshold, 100000000, still fits in an int.
			if (PlayerPrefs.GetInt("ChallengeScore") >= 2000000) {
				PlayerPrefs.SetString("Achievement_points2000k", "Achievement_points2000k");
			}
		}
		
		// Points 5000k
		if (!PlayerPrefs.HasKey("Achievement_points5000k")) {
			if (PlayerPrefs.GetInt("ChallengeScore") >= 5000000) {
				PlayerPrefs.SetString("Achievement_points5000k", "Achievement_points5000k");
			}
		}
		
		// Points 10000k
		if (!PlayerPrefs.HasKey("Achievement_points10000k")) {
			if (PlayerPrefs.GetInt("ChallengeScore") >= 10000000) {
				PlayerPrefs.SetString("Achievement_points10000k", "Achievement_points10000k");
			}
		}
		
		// Points 100000k
		if (!PlayerPrefs.HasKey("Achievement_points100000k")) {
			if (PlayerPrefs.GetInt("ChallengeScore") >= 100000000) {
				PlayerPrefs.SetString("Achievement_points100000k", "Achievement_points100000k");
			}
		}
		
		// Revives 1
		if (!PlayerPrefs.HasKey("Achievement_revive1")) {
			// reviveCount comes from ChallengesManager; a single revive is enough here.
			if (ChallengesManager.instance.reviveCount >= 1) {
				PlayerPrefs.SetString("Achievement_revive1", "Achievement_revive1");
			}
		}
		
		// Revives 4
		if (!PlayerPrefs.HasKey("Achievement_revive9")) {
			// This key must keep its exact text, since the HasKey guard looks it up. Renaming it
			// would award the achievement again to players who already have it.
			if (ChallengesManager.instance.reviveCount >= 4) {
				PlayerPrefs.SetString("Achievement_revive9", "Achievement_revive9");
			}
		}
		
		// Swings 10
		if (!PlayerPrefs.HasKey("Achievement_swing10")) {
			// swingCount from StatsManager; 60 swings sets the 10 and 50 keys but not 100.
			if (StatsManager.instance.swingCount >= 10) {
				PlayerPrefs.SetString("Achievement_swing10", "Achievement_swing10");
			}
		}
		
		// Swings 50
		if (!PlayerPrefs.HasKey("Achievement_swing50")) {
			if (StatsManager.instance.swingCount >= 50) {
				PlayerPrefs.SetString("Achievement_swing50", "Achievement_swing50");
			}
		}
		
		// Swings 100
		if (!PlayerPrefs.HasKey("Achievement_swing100")) {
			if (StatsManager.instance.swingCount >= 100) {
				PlayerPrefs.SetString("Achievement_swing100", "Achievement_swing100");
			}
		}
		
		// World 2
		if (!PlayerPrefs.HasKey("Achievement_world2")) {
			// Only the presence of the SwampRun key matters; its value is never read.
			if (PlayerPrefs.HasKey("SwampRun")) {
				PlayerPrefs.SetString("Achievement_world2", "Achievement_world2");
			}
		}
		
		// World 3
		if (!PlayerPrefs.HasKey("Achievement_world3")) {
			if (PlayerPrefs.HasKey("ClockRun")) {
				PlayerPrefs.SetString("Achievement_world3", "Achievement_world3");
			}
		}
		
		// World 4
		if (!PlayerPrefs.HasKey("Achievement_world4")) {
			if (PlayerPrefs.HasKey("FactoryRun")) {
				PlayerPrefs.SetString("Achievement_world4", "Achievement_world4");
			}
		}
		
		// Kill Nimus
		if (!PlayerPrefs.HasKey("Achievement_nimus")) {
			// Awarded as soon as the KillNimus key exists, whatever value it holds.
			if (PlayerPrefs.HasKey("KillNimus")) {
				PlayerPrefs.SetString("Achievement_nimus", "Achievement_nimus");
			}
		}
	}
}
