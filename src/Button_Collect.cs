/*
 * Grants a challenge reward when the button is clicked and animates it. OnClick picks the amount
 * from the parent object's name and records the claim in PlayerPrefs. It stores the target total
 * in coin or gem and the label to animate in visibleLabel, then starts CountUpCoin or CountUpGem
 * by name. Each coroutine writes the new total to PlayerPrefs and CoinManager before its first
 * yield. It then shrinks visibleLabel to zero over half a second, counts the main coin or gem
 * label up over the next half second, restores the label's scale and calls
 * ChallengesManager.DisplayUpdates. visibleLabel must be assigned before the coroutine starts,
 * because the coroutine reads that field on its first frame.
 */
using UnityEngine;
using System.Collections;

public class Button_Collect : MonoBehaviour {

	/// <summary>
	/// Target totals for the pending reward, each the stored total plus the reward amount; only the
	/// one matching the reward kind is set on a click.
	/// </summary>
	int gem;
	int coin;

	/// <summary>
	/// Reward label of the clicked challenge, shrunk during the animation and put back to its
	/// original scale once the count-up ends.
	/// </summary>
	UILabel visibleLabel;

	void OnClick() {
		// The collider is turned off before the switch and nothing in this class turns it back on,
		// so the button cannot be clicked again while it stays off; a parent name with no case
		// leaves it off and grants nothing.
		collider.enabled = false;

		// Challenge N saves key ChallengeReward(N-1) and animates rewards[2N-1], e.g. Challenge7
		// uses ChallengeReward6 and rewards[13]. Coin rewards are 50, 100, 150, 250, 500, 1000 or
		// 10000; gem rewards are 5, or 10 for Challenge9.
		switch(transform.parent.name) {
		case "Challenge1":
			// The coin target is computed from the stored total now, and CountUpCoin saves it
			// before its first frame, so a reward claimed during the animation adds to it and
			// leaving the scene mid-animation keeps the coins.
			coin = PlayerPrefs.GetInt("CoinTotal") + 250;

			// TotalCoinsStat grows by the reward here, at click time, while CountUpCoin separately
			// adds the same difference to StatsManager.totalCoins.
			PlayerPrefs.SetInt("TotalCoinsStat", PlayerPrefs.GetInt("TotalCoinsStat") + 250);
			PlayerPrefs.SetString("ChallengeReward0", "ChallengeReward0");

			visibleLabel = ChallengesManager.instance.rewards[1].GetComponent<UILabel>();
		
			// The string form of StartCoroutine passes coin as its single argument and lets the
			// coroutine be stopped by name.
			StartCoroutine("CountUpCoin", coin);
			break;

		case "Challenge2":
			coin = PlayerPrefs.GetInt("CoinTotal") + 250;

			PlayerPrefs.SetInt("TotalCoinsStat", PlayerPrefs.GetInt("TotalCoinsStat") + 250);
			PlayerPrefs.SetString("ChallengeReward1", "ChallengeReward1");

			visibleLabel = ChallengesManager.instance.rewards[3].GetComponent<UILabel>();
			
			StartCoroutine("CountUpCoin", coin);
			break;

		case "Challenge3":
			// Gem cases change no stat; the new total reaches GemTotal and CoinManager only inside
			// CountUpGem.
			gem = PlayerPrefs.GetInt("GemTotal") + 5;
			PlayerPrefs.SetString("ChallengeReward2", "ChallengeReward2");

			visibleLabel = ChallengesManager.instance.rewards[5].GetComponent<UILabel>();
			
			StartCoroutine("CountUpGem", gem);
			break;

		case "Challenge4":
			gem = PlayerPrefs.GetInt("GemTotal") + 5;
			PlayerPrefs.SetString("ChallengeReward3", "ChallengeReward3");

			visibleLabel = ChallengesManager.instance.rewards[7].GetComponent<UILabel>();
			
			StartCoroutine("CountUpGem", gem);
			break;

		case "Challenge5":
			gem = PlayerPrefs.GetInt("GemTotal") + 5;
			PlayerPrefs.SetString("ChallengeReward4", "ChallengeReward4");

			visibleLabel = ChallengesManager.instance.rewards[9].GetComponent<UILabel>();
			
			StartCoroutine("CountUpGem", gem);
			break;

		case "Challenge6":
			gem = PlayerPrefs.GetInt("GemTotal") + 5;
			PlayerPrefs.SetString("ChallengeReward5", "ChallengeReward5");

			visibleLabel = ChallengesManager.instance.rewards[11].GetComponent<UILabel>();
			
			StartCoroutine("CountUpGem", gem);
			break;

		case "Challenge7":
			coin = PlayerPrefs.GetInt("CoinTotal") + 1000;

			PlayerPrefs.SetInt("TotalCoinsStat", PlayerPrefs.GetInt("TotalCoinsStat") + 1000);
			PlayerPrefs.SetString("ChallengeReward6", "ChallengeReward6");

			visibleLabel = ChallengesManager.instance.rewards[13].GetComponent<UILabel>();
			
			StartCoroutine("CountUpCoin", coin);
			break;

		case "Challenge8":
			gem = PlayerPrefs.GetInt("GemTotal") + 5;
			PlayerPrefs.SetString("ChallengeReward7", "ChallengeReward7");

			visibleLabel = ChallengesManager.instance.rewards[15].GetComponent<UILabel>();
			
			StartCoroutine("CountUpGem", gem);
			break;

		case "Challenge9":
			gem = PlayerPrefs.GetInt("GemTotal") + 10;
			PlayerPrefs.SetString("ChallengeReward8", "ChallengeReward8");

			visibleLabel = ChallengesManager.instance.rewards[17].GetComponent<UILabel>();
			
			StartCoroutine("CountUpGem", gem);
			break;

		case "Challenge10":
			coin = PlayerPrefs.GetInt("CoinTotal") + 500;

			PlayerPrefs.SetInt("TotalCoinsStat", PlayerPrefs.GetInt("TotalCoinsStat") + 500);
			PlayerPrefs.SetString("ChallengeReward9", "ChallengeReward9");

			visibleLabel = ChallengesManager.instance.rewards[19].GetComponent<UILabel>();
			
			StartCoroutine("CountUpCoin", coin);
			break;

		case "Challenge11":
			coin = PlayerPrefs.GetInt("CoinTotal") + 500;

			PlayerPrefs.SetInt("TotalCoinsStat", PlayerPrefs.GetInt("TotalCoinsStat") + 500);
			PlayerPrefs.SetString("ChallengeReward10", "ChallengeReward10");

			visibleLabel = ChallengesManager.instance.rewards[21].GetComponent<UILabel>();
			
			StartCoroutine("CountUpCoin", coin);
			break;

		case "Challenge12":
			coin = PlayerPrefs.GetInt("CoinTotal") + 50;

			PlayerPrefs.SetInt("TotalCoinsStat", PlayerPrefs.GetInt("TotalCoinsStat") + 50);
			PlayerPrefs.SetString("ChallengeReward11", "ChallengeReward11");

			visibleLabel = ChallengesManager.instance.rewards[23].GetComponent<UILabel>();
			
			StartCoroutine("CountUpCoin", coin);
			break;

		case "Challenge13":
			coin = PlayerPrefs.GetInt("CoinTotal") + 100;

			PlayerPrefs.SetInt("TotalCoinsStat", PlayerPrefs.GetInt("TotalCoinsStat") + 100);
			PlayerPrefs.SetString("ChallengeReward12", "ChallengeReward12");

			visibleLabel = ChallengesManager.instance.rewards[25].GetComponent<UILabel>();
			
			StartCoroutine("CountUpCoin", coin);
			break;

		case "Challenge14":
			coin = PlayerPrefs.GetInt("CoinTotal") + 100;

			PlayerPrefs.SetInt("TotalCoinsStat", PlayerPrefs.GetInt("TotalCoinsStat") + 100);
			PlayerPrefs.SetString("ChallengeReward13", "ChallengeReward13");

			visibleLabel = ChallengesManager.instance.rewards[27].GetComponent<UILabel>();
			
			StartCoroutine("CountUpCoin", coin);
			break;

		case "Challenge15":
			coin = PlayerPrefs.GetInt("CoinTotal") + 250;

			PlayerPrefs.SetInt("TotalCoinsStat", PlayerPrefs.GetInt("TotalCoinsStat") + 250);
			PlayerPrefs.SetString("ChallengeReward14", "ChallengeReward14");

			visibleLabel = ChallengesManager.instance.rewards[29].GetComponent<UILabel>();
			
			StartCoroutine("CountUpCoin", coin);
			break;

		case "Challenge16":
			coin = PlayerPrefs.GetInt("CoinTotal") + 150;

			PlayerPrefs.SetInt("TotalCoinsStat", PlayerPrefs.GetInt("TotalCoinsStat") + 150);
			PlayerPrefs.SetString("ChallengeReward15", "ChallengeReward15");

			visibleLabel = ChallengesManager.instance.rewards[31].GetComponent<UILabel>();
			
			StartCoroutine("CountUpCoin", coin);
			break;

		case "Challenge17":
			coin = PlayerPrefs.GetInt("CoinTotal") + 500;

			PlayerPrefs.SetInt("TotalCoinsStat", PlayerPrefs.GetInt("TotalCoinsStat") + 500);
			PlayerPrefs.SetString("ChallengeReward16", "ChallengeReward16");

			visibleLabel = ChallengesManager.instance.rewards[33].GetComponent<UILabel>();
			
			StartCoroutine("CountUpCoin", coin);
			break;

		case "Challenge18":
			coin = PlayerPrefs.GetInt("CoinTotal") + 10000;

			PlayerPrefs.SetInt("TotalCoinsStat", PlayerPrefs.GetInt("TotalCoinsStat") + 10000);
			PlayerPrefs.SetString("ChallengeReward17", "ChallengeReward17");

			visibleLabel = ChallengesManager.instance.rewards[35].GetComponent<UILabel>();

			StartCoroutine("CountUpCoin", coin);
			break;

		}
	}

	/// <summary>
	/// c is the final coin total, not the amount added; the amount is recovered as c minus the
	/// stored total read next.
	/// </summary>
	IEnumerator CountUpCoin(int c) {
		UILabel mainCoin = ChallengesManager.instance.coinLabel;
		// Read before the write below, so it still holds the pre-reward total that the count-up
		// starts from.
		int startCoin = PlayerPrefs.GetInt("CoinTotal");
		PlayerPrefs.SetInt("CoinTotal", c);
		CoinManager.instance.coinTotal = c;
		// Only the difference goes to StatsManager, e.g. 800 stored and c = 1050 adds 250.
		StatsManager.instance.totalCoins += c - startCoin;

		Vector3 startScale = visibleLabel.transform.localScale;
		Vector3 endScale = Vector3.zero;

		AudioSound.instance.audio.PlayOneShot(AudioSound.instance.weaponSwoosh);

		float sizeTime = 0f;
		// Shrink phase: scale runs from 0 toward 1 over 0.5 seconds of frame time; deltaTime is
		// added after the yield, so the first frame shows the label at full size.
		while (sizeTime < 0.5f) {
			float scale = sizeTime / 0.5f;

			visibleLabel.transform.localScale = Vector3.Lerp(startScale, endScale, scale);

			yield return null;
			sizeTime += Time.deltaTime;
		}

		// The loop exits with scale just under 1, so the zero scale is set exactly here.
		visibleLabel.transform.localScale = endScale;
		AudioSound.instance.audio.PlayOneShot (AudioSound.instance.enemyBlock);

		sizeTime = 0f;
		// The count phase reuses sizeTime from zero, so it begins only after the shrink has
		// finished.
		while(sizeTime < 0.5f) {
			float scale = sizeTime / 0.5f;

			// Lerp starts from the CoinTotal stored before this reward; e.g. 1200 to 1450 at
			// scale 0.5 shows 1325.
			int coinCounter = (int)Mathf.Lerp(startCoin, c, scale);
			mainCoin.text = coinCounter.ToString();
			
			yield return null;
			sizeTime += Time.deltaTime;
		}

		// The cast truncates and the loop stops short of 1, so the exact total is written last.
		mainCoin.text = c.ToString();
		AudioSound.instance.audio.PlayOneShot(AudioSound.instance.coinsMenu);

		visibleLabel.transform.localScale = startScale;

		// Runs only after the whole animation, well after the totals were saved at the start.
		ChallengesManager.instance.DisplayUpdates();
	}

	/// <summary>
	/// Same two-phase animation as CountUpCoin, with g as the final gem total, saved at once with
	/// CoinManager.gemCount.
	/// </summary>
	IEnumerator CountUpGem(int g) {
		UILabel mainGem = ChallengesManager.instance.gemLabel;
		int startGem = PlayerPrefs.GetInt("GemTotal");
		PlayerPrefs.SetInt("GemTotal", g);
		// Unlike CountUpCoin, no stats counter changes here.
		CoinManager.instance.gemCount = g;

		Vector3 startScale = visibleLabel.transform.localScale;
		Vector3 endScale = Vector3.zero;

		AudioSound.instance.audio.PlayOneShot(AudioSound.instance.weaponSwoosh);
		
		float sizeTime = 0f;
		while (sizeTime < 0.5f) {
			float scale = sizeTime / 0.5f;
			
			visibleLabel.transform.localScale = Vector3.Lerp(startScale, endScale, scale);
			
			yield return null;
			sizeTime += Time.deltaTime;
		}
		
		visibleLabel.transform.localScale = endScale;
		AudioSound.instance.audio.PlayOneShot (AudioSound.instance.enemyBlock);
		
		sizeTime = 0f;
		while(sizeTime < 0.5f) {
			float scale = sizeTime / 0.5f;
			
			// E.g. 12 to 17 at scale 0.5 gives 14.5, shown as 14 after truncation.
			int gemCounter = (int)Mathf.Lerp(startGem, g, scale);
			mainGem.text = gemCounter.ToString();
			
			yield return null;
			sizeTime += Time.deltaTime;
		}
		
		mainGem.text = g.ToString();
		AudioSound.instance.audio.PlayOneShot(AudioSound.instance.coinsMenu);
		
		visibleLabel.transform.localScale = startScale;

		ChallengesManager.instance.DisplayUpdates();
	}
}
