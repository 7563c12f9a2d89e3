/*
 * Applies store purchase results. On success it records the item in PlayerPrefs, updates the coin,
 * gem, XP or character managers, disables the matching buy button and fills a result panel;
 * failure and cancellation only show a message. Gem and coin packs add to the baselines oldG and
 * oldC, which CachePrefs reads from PlayerPrefs, so CachePrefs must run before a purchase
 * completes. The count-up coroutines animate the menu labels toward the new total and then call
 * CachePrefs again to refresh those baselines. Each result appears either in the store view or,
 * while UIPanels[1] is active, in the game-over panels.
 */
using UnityEngine;
using System.Collections;

public class IAP_Manager : MonoBehaviour {

	//Initialize instance
	public static IAP_Manager instance;

	//Store camera
	public Transform storeViewCam;

	//Gold prices
	int g, c, oldG, oldC;

	//Objects
	public Collider[] buttons;
	/// <summary>
	/// buttons and purchaseLabels share indices per product: a bought product's button is disabled
	/// and its label set to store62. menuLabels[0] shows coins and menuLabels[1] shows gems.
	/// </summary>
	public UILabel[] purchaseLabels;
	public UILabel[] menuLabels;
	/// <summary>
	/// This collider is switched off while a count-up animation runs and back on when the animation
	/// finishes.
	/// </summary>
	public Collider buttonBack;


	void Awake () {

		//Assign the instance
		instance = this;

	}
	
	/// <summary>
	/// Snapshots the stored totals as baselines for the next gem or coin pack; a missing key reads
	/// as 0.
	/// </summary>
	public void CachePrefs () {

		//Initialize variables
		oldC = PlayerPrefs.GetInt("CoinTotal");
		oldG = PlayerPrefs.GetInt("GemTotal");

	}

	/// <summary>
	/// Handles a completed purchase for billingId. An id with no case changes no data but still
	/// shows the success title and plays the level-up sound.
	/// </summary>
	void PurchaseSuccessful (int billingId, string data) {
	
		switch (billingId) {
		case 0:
			// Cases 0 to 3 differ only in flag key, message key and button index; the flag is
			// written before XPMod runs.
			PlayerPrefs.SetString("XPMod2","XPMod2");
			UIManager.instance.purchaseMessage[0].text = Localization.instance.Get("store70");
			XPManager.instance.XPMod();
			buttons[0].enabled = false;
			// store62 replaces the price text on bought one-time items, while gem and coin packs
			// leave their buttons enabled.
			purchaseLabels[0].text = Localization.instance.Get("store62");
			break;
		case 1:
			PlayerPrefs.SetString("XPMod3","XPMod3");
			UIManager.instance.purchaseMessage[0].text = Localization.instance.Get("store71");
			XPManager.instance.XPMod();
			buttons[1].enabled = false;
			purchaseLabels[1].text = Localization.instance.Get("store62");
			break;
		case 2:
			PlayerPrefs.SetString("XPMod5","XPMod5");
			UIManager.instance.purchaseMessage[0].text = Localization.instance.Get("store72");
			XPManager.instance.XPMod();
			buttons[2].enabled = false;
			purchaseLabels[2].text = Localization.instance.Get("store62");
			break;
		case 3:
			PlayerPrefs.SetString("XPMod10","XPMod10");
			UIManager.instance.purchaseMessage[0].text = Localization.instance.Get("store73");
			XPManager.instance.XPMod();
			buttons[3].enabled = false;
			purchaseLabels[3].text = Localization.instance.Get("store62");
			break;
		case 4:
			// Gem packs add to the cached baseline, not the live count: with oldG at 40 this
			// stores 45 even if GemTotal changed after CachePrefs last ran.
			g = oldG + 5;
			PlayerPrefs.SetInt("GemTotal",g);
			CoinManager.instance.gemCount = PlayerPrefs.GetInt("GemTotal");
			// Outside the game-over view the new total is also counted up on menuLabels[1]; in the
			// game-over view only the message text is set.
			if (!UIManager.instance.UIPanels[1].activeSelf) {
				UIManager.instance.purchaseMessage[0].text = Localization.instance.Get("store74") + " " + PlayerPrefs.GetInt("GemTotal") + " " + Localization.instance.Get("store75");
				// The coroutine is started by name with g as its argument, and it ends by calling
				// CachePrefs, so oldG then equals the saved total.
				StartCoroutine("IncreaseGem",g);
			}
			else {
				UIManager.instance.purchaseMessage[1].text = Localization.instance.Get("store74") + " " + PlayerPrefs.GetInt("GemTotal") + " " + Localization.instance.Get("store75");
			}
			break;
		case 5:
			g = oldG + 20;
			PlayerPrefs.SetInt("GemTotal",g);
			CoinManager.instance.gemCount = PlayerPrefs.GetInt("GemTotal");
			if (!UIManager.instance.UIPanels[1].activeSelf) {
				UIManager.instance.purchaseMessage[0].text = Localization.instance.Get("store74") + " " + PlayerPrefs.GetInt("GemTotal") + " " + Localization.instance.Get("store75");
				StartCoroutine("IncreaseGem",g);
			}
			else {
				UIManager.instance.purchaseMessage[1].text = Localization.instance.Get("store74") + " " + PlayerPrefs.GetInt("GemTotal") + " " + Localization.instance.Get("store75");
			}
			break;
		case 6:
			g = oldG + 100;
			PlayerPrefs.SetInt("GemTotal",g);
			CoinManager.instance.gemCount = PlayerPrefs.GetInt("GemTotal");
			if (!UIManager.instance.UIPanels[1].activeSelf) {
				UIManager.instance.purchaseMessage[0].text = Localization.instance.Get("store74") + " " + PlayerPrefs.GetInt("GemTotal") + " " + Localization.instance.Get("store75");
				StartCoroutine("IncreaseGem",g);
			}
			else {
				UIManager.instance.purchaseMessage[1].text = Localization.instance.Get("store74") + " " + PlayerPrefs.GetInt("GemTotal") + " " + Localization.instance.Get("store75");
			}
			break;
		case 7:
			g = oldG + 500;
			PlayerPrefs.SetInt("GemTotal",g);
			CoinManager.instance.gemCount = PlayerPrefs.GetInt("GemTotal");
			if (!UIManager.instance.UIPanels[1].activeSelf) {
				UIManager.instance.purchaseMessage[0].text = Localization.instance.Get("store74") + " " + PlayerPrefs.GetInt("GemTotal") + " " + Localization.instance.Get("store75");
				StartCoroutine("IncreaseGem",g);
			}
			else {
				UIManager.instance.purchaseMessage[1].text = Localization.instance.Get("store74") + " " + PlayerPrefs.GetInt("GemTotal") + " " + Localization.instance.Get("store75");
			}
			break;
		case 8:
			// Coin packs follow the gem pattern from oldC, but they always write
			// purchaseMessage[0] and always start IncreaseCoin, whichever panel is active.
			c = oldC + 250;
			PlayerPrefs.SetInt("CoinTotal",c);
			CoinManager.instance.coinTotal = PlayerPrefs.GetInt("CoinTotal");
			UIManager.instance.purchaseMessage[0].text = Localization.instance.Get("store74") + " " + PlayerPrefs.GetInt("CoinTotal") + " " + Localization.instance.Get("store76");
			StartCoroutine("IncreaseCoin",c);
			break;
		case 9:
			c = oldC + 750;
			PlayerPrefs.SetInt("CoinTotal",c);
			CoinManager.instance.coinTotal = PlayerPrefs.GetInt("CoinTotal");
			UIManager.instance.purchaseMessage[0].text = Localization.instance.Get("store74") + " " + PlayerPrefs.GetInt("CoinTotal") + " " + Localization.instance.Get("store76");
			StartCoroutine("IncreaseCoin",c);
			break;
		case 10:
			c = oldC + 2500;
			PlayerPrefs.SetInt("CoinTotal",c);
			CoinManager.instance.coinTotal = PlayerPrefs.GetInt("CoinTotal");
			UIManager.instance.purchaseMessage[0].text = Localization.instance.Get("store74") +" " + PlayerPrefs.GetInt("CoinTotal") + " " + Localization.instance.Get("store76");
			StartCoroutine("IncreaseCoin",c);
			break;
		case 11:
			c = oldC + 7500;
			PlayerPrefs.SetInt("CoinTotal",c);
			CoinManager.instance.coinTotal = PlayerPrefs.GetInt("CoinTotal");
			UIManager.instance.purchaseMessage[0].text = Localization.instance.Get("store74") + " " + PlayerPrefs.GetInt("CoinTotal") + " " + Localization.instance.Get("store76");
			StartCoroutine("IncreaseCoin",c);
			break;
		case 12:
			c = oldC + 20000;
			PlayerPrefs.SetInt("CoinTotal",c);
			CoinManager.instance.coinTotal = PlayerPrefs.GetInt("CoinTotal");
			UIManager.instance.purchaseMessage[0].text = Localization.instance.Get("store74") + " " + PlayerPrefs.GetInt("CoinTotal") + " " + Localization.instance.Get("store76");
			StartCoroutine("IncreaseCoin",c);
			break;
		case 13:
			// Cases 13 and 14 write separate keys with the values 2 and 3, and CacheMultiplier is
			// called only after the write.
			PlayerPrefs.SetInt("DoubleCoins",2);
			UIManager.instance.purchaseMessage[0].text = Localization.instance.Get("store77");
			CoinManager.instance.CacheMultiplier();
			buttons[4].enabled = false;
			purchaseLabels[4].text = Localization.instance.Get("store62");
			break;
		case 14:
			PlayerPrefs.SetInt("TripleCoins",3);
			UIManager.instance.purchaseMessage[0].text = Localization.instance.Get("store78");
			CoinManager.instance.CacheMultiplier();
			buttons[5].enabled = false;
			purchaseLabels[5].text = Localization.instance.Get("store62");
			break;
		case 15:
			// Unlock cases 15 and 16 set the ownership flag and start the level at 1.
			PlayerPrefs.SetInt("Lioness",1);
			PlayerPrefs.SetInt("Level_Lioness",1);
			UIManager.instance.purchaseMessage[0].text = Localization.instance.Get("store79");
			buttons[6].enabled = false;
			purchaseLabels[6].text = Localization.instance.Get("store62");
			break;
		case 16:
			PlayerPrefs.SetInt("Sting",1);
			PlayerPrefs.SetInt("Level_Sting",1);
			UIManager.instance.purchaseMessage[0].text = Localization.instance.Get("store80");
			buttons[7].enabled = false;
			purchaseLabels[7].text = Localization.instance.Get("store62");
			break;
		case 17:
			// Sets the character owned at level 10 with experience 0, grants the shared string
			// flags plus both armors and five weapons, and runs CachePlayerLevel after all writes.
			// Button 6 is disabled too, because this purchase also covers the case 15 unlock.
			PlayerPrefs.SetString("MaxLioness","MaxLioness");
			PlayerPrefs.SetInt("Lioness",1);
			PlayerPrefs.SetInt("Level_Lioness",10);
			PlayerPrefs.SetString("FrenziedBlade","FrenziedBlade");
			PlayerPrefs.SetString("SwiftRunner","SwiftRunner");
			PlayerPrefs.SetString("KingOfThieves","KingOfThieves");
			PlayerPrefs.SetString("FavorOfGods","FavorOfGods");
			PlayerPrefs.SetString("Faedora","Faedora");
			PlayerPrefs.SetInt("Armor_Lioness1",1);
			PlayerPrefs.SetInt("Armor_Lioness2",1);
			PlayerPrefs.SetInt("Weapon1_Lioness",1);
			PlayerPrefs.SetInt("Weapon2_Lioness",1);
			PlayerPrefs.SetInt("Weapon3_Lioness",1);
			PlayerPrefs.SetInt("Weapon4_Lioness",1);
			PlayerPrefs.SetInt("Weapon5_Lioness",1);
			PlayerPrefs.SetFloat("Experience_Lioness",0f);
			XPManager.instance.CachePlayerLevel();
			UIManager.instance.purchaseMessage[0].text = Localization.instance.Get("store81");
			buttons[6].enabled = false;
			buttons[8].enabled = false;
			purchaseLabels[6].text = Localization.instance.Get("store62");
			purchaseLabels[8].text = Localization.instance.Get("store62");
			break;
		case 18:
			PlayerPrefs.SetString("MaxSting","MaxSting");
			PlayerPrefs.SetInt("Sting",1);
			PlayerPrefs.SetInt("Level_Sting",10);
			PlayerPrefs.SetString("FrenziedBlade","FrenziedBlade");
			PlayerPrefs.SetString("SwiftRunner","SwiftRunner");
			PlayerPrefs.SetString("KingOfThieves","KingOfThieves");
			PlayerPrefs.SetString("FavorOfGods","FavorOfGods");
			PlayerPrefs.SetString("Faedora","Faedora");
			PlayerPrefs.SetInt("Armor_Sting1",1);
			PlayerPrefs.SetInt("Armor_Sting2",1);
			PlayerPrefs.SetInt("Weapon1_Sting",1);
			PlayerPrefs.SetInt("Weapon2_Sting",1);
			PlayerPrefs.SetInt("Weapon3_Sting",1);
			PlayerPrefs.SetInt("Weapon4_Sting",1);
			PlayerPrefs.SetInt("Weapon5_Sting",1);
			PlayerPrefs.SetFloat("Experience_Sting",0f);
			XPManager.instance.CachePlayerLevel();
			UIManager.instance.purchaseMessage[0].text = Localization.instance.Get("store82");
			buttons[7].enabled = false;
			buttons[9].enabled = false;
			purchaseLabels[7].text = Localization.instance.Get("store62");
			purchaseLabels[9].text = Localization.instance.Get("store62");
			break;
		case 19:
			// Case 19 writes both characters' maxed data as cases 17 and 18 do, except the
			// MaxLioness and MaxSting flags. It disables both unlock buttons and its own, but not
			// buttons 8 and 9.
			PlayerPrefs.SetString("EpicRunner","EpicRunner");
			PlayerPrefs.SetInt("Sting",1);
			PlayerPrefs.SetInt("Level_Sting",10);
			PlayerPrefs.SetInt("Lioness",1);
			PlayerPrefs.SetInt("Level_Lioness",10);
			PlayerPrefs.SetString("FrenziedBlade","FrenziedBlade");
			PlayerPrefs.SetString("SwiftRunner","SwiftRunner");
			PlayerPrefs.SetString("KingOfThieves","KingOfThieves");
			PlayerPrefs.SetString("FavorOfGods","FavorOfGods");
			PlayerPrefs.SetString("Faedora","Faedora");
			PlayerPrefs.SetInt("Armor_Sting1",1);
			PlayerPrefs.SetInt("Armor_Sting2",1);
			PlayerPrefs.SetInt("Armor_Lioness1",1);
			PlayerPrefs.SetInt("Armor_Lioness2",1);
			PlayerPrefs.SetInt("Weapon1_Sting",1);
			PlayerPrefs.SetInt("Weapon2_Sting",1);
			PlayerPrefs.SetInt("Weapon3_Sting",1);
			PlayerPrefs.SetInt("Weapon4_Sting",1);
			PlayerPrefs.SetInt("Weapon5_Sting",1);
			PlayerPrefs.SetInt("Weapon1_Lioness",1);
			PlayerPrefs.SetInt("Weapon2_Lioness",1);
			PlayerPrefs.SetInt("Weapon3_Lioness",1);
			PlayerPrefs.SetInt("Weapon4_Lioness",1);
			PlayerPrefs.SetInt("Weapon5_Lioness",1);
			PlayerPrefs.SetFloat("Experience_Sting",0f);
			PlayerPrefs.SetFloat("Experience_Lioness",0f);
			XPManager.instance.CachePlayerLevel();
			UIManager.instance.purchaseMessage[0].text = Localization.instance.Get("store83");
			buttons[6].enabled = false;
			buttons[7].enabled = false;
			buttons[10].enabled = false;
			purchaseLabels[6].text = Localization.instance.Get("store62");
			purchaseLabels[7].text = Localization.instance.Get("store62");
			purchaseLabels[10].text = Localization.instance.Get("store62");
			break;
		case 20:
			PlayerPrefs.SetString("ProVersion","ProVersion");
			// This message is a fixed English string rather than a Localization key, and no button
			// is disabled for this product.
			UIManager.instance.purchaseMessage[0].text = "Ads will no longer display and you will gain coin and XP at a faster rate!";
			break;
		}
		// Shared tail for every id: choose the store view or the game-over panels, then swap in
		// the result screen.
		if (!UIManager.instance.UIPanels[1].activeSelf)
		{
			// The camera y depends on which resolution flag is set; if none is set, the camera
			// keeps its position.
			if (UIManager.instance.is1136x640 || UIManager.instance.is600x1024 || UIManager.instance.is1200x1920
				|| UIManager.instance.is480x800 || UIManager.instance.is720x1280)
				storeViewCam.localPosition = new Vector3(storeViewCam.localPosition.x,4398f,storeViewCam.localPosition.z);
			else if (UIManager.instance.is1024x768 || UIManager.instance.is960x640)
				storeViewCam.localPosition = new Vector3(storeViewCam.localPosition.x,4407f,storeViewCam.localPosition.z);
			// storeAssets[2] replaces storeAssets[0] here, while in the game-over view
			// gameOverPanels[4] replaces [3].
			UIManager.instance.storeAssets[2].gameObject.SetActive(true);
			UIManager.instance.storeAssets[0].gameObject.SetActive(false);
			UIManager.instance.purchaseTitle[0].text = Localization.instance.Get("store84");
		}
		else {
			UIManager.instance.gameOverPanels[4].SetActive(true);
			UIManager.instance.gameOverPanels[3].SetActive(false);
			UIManager.instance.purchaseTitle[1].text = Localization.instance.Get("store84");
		}
		// The level-up sound plays after the panel swap for every billing id.
		AudioSound.instance.audio.PlayOneShot(AudioSound.instance.levelUp);
	}

	/// <summary>
	/// Uses the same panel handling as the success tail, but with the store85 title and store69
	/// message and no data change.
	/// </summary>
	void PurchaseFailed (int billingId, string error) {
		if (!UIManager.instance.UIPanels[1].activeSelf)
		{
			if (UIManager.instance.is1136x640 || UIManager.instance.is600x1024 || UIManager.instance.is1200x1920
				|| UIManager.instance.is480x800 || UIManager.instance.is720x1280)
				storeViewCam.localPosition = new Vector3(storeViewCam.localPosition.x,4398f,storeViewCam.localPosition.z);
			else if (UIManager.instance.is1024x768 || UIManager.instance.is960x640)
				storeViewCam.localPosition = new Vector3(storeViewCam.localPosition.x,4407f,storeViewCam.localPosition.z);
			UIManager.instance.purchaseTitle[0].text = Localization.instance.Get("store85");
			UIManager.instance.purchaseMessage[0].text = Localization.instance.Get("store69");
			UIManager.instance.storeAssets[2].gameObject.SetActive(true);
			UIManager.instance.storeAssets[0].gameObject.SetActive(false);
		}
		else
		{
			UIManager.instance.gameOverPanels[4].SetActive(true);
			UIManager.instance.gameOverPanels[3].SetActive(false);
			UIManager.instance.purchaseTitle[1].text = Localization.instance.Get("store85");
			UIManager.instance.purchaseMessage[1].text = Localization.instance.Get("store69");
		}
	}

	/// <summary>
	/// Cancellation mirrors failure with the store86 title, but its message key differs by view:
	/// store87 in the store and store88 on the game-over panels.
	/// </summary>
	void PurchaseCancelled (int billingId, string error) {
		if (!UIManager.instance.UIPanels[1].activeSelf)
		{
			if (UIManager.instance.is1136x640 || UIManager.instance.is600x1024 || UIManager.instance.is1200x1920
				|| UIManager.instance.is480x800 || UIManager.instance.is720x1280)
				storeViewCam.localPosition = new Vector3(storeViewCam.localPosition.x,4398f,storeViewCam.localPosition.z);
			else if (UIManager.instance.is1024x768 || UIManager.instance.is960x640)
				storeViewCam.localPosition = new Vector3(storeViewCam.localPosition.x,4407f,storeViewCam.localPosition.z);
			UIManager.instance.purchaseTitle[0].text = Localization.instance.Get("store86");
			UIManager.instance.purchaseMessage[0].text = Localization.instance.Get("store87");
			UIManager.instance.storeAssets[2].gameObject.SetActive(true);
			UIManager.instance.storeAssets[0].gameObject.SetActive(false);
		}
		else
		{
			UIManager.instance.gameOverPanels[4].SetActive(true);
			UIManager.instance.gameOverPanels[3].SetActive(false);
			UIManager.instance.purchaseTitle[1].text = Localization.instance.Get("store86");
			UIManager.instance.purchaseMessage[1].text = Localization.instance.Get("store88");
		}
	}

	//Count up coins
	IEnumerator IncreaseCoin (int coin) {

		//Store button
		buttonBack.enabled = false;

		//Initialize timer
		float timer = 0f;
		
		//Loop through
		while (timer < 0.5f){
			
			//Find progress
			float progress = timer / 0.5f;
			
			//Lerp the count
			oldC = (int) Mathf.Lerp(oldC,coin,progress);
			// oldC is itself the Lerp start, so each frame closes a growing fraction of the
			// remaining gap. Going from 100 toward 350 at progress 0.2 gives 150, and the int cast
			// truncates.
			menuLabels[0].text = oldC.ToString();
			
			//Exit
			yield return null;
			// Time advances after the yield, so the first frame uses progress 0 and shows the
			// starting count.
			timer += Time.deltaTime;
			
		}
		
		// The sound marks the end of the count, just before the exact final value is shown.
		AudioSound.instance.audio.PlayOneShot(AudioSound.instance.enemyBlock);
		
		// The loop ends before progress reaches 1, so the exact total is set here.
		oldC = coin;
		menuLabels[0].text = coin.ToString();
		
		//Store button
		buttonBack.enabled = true;
		
		// Re-reads PlayerPrefs so both baselines match the saved totals before the next purchase.
		CachePrefs();
	}
	
	//Count up gems
	IEnumerator IncreaseGem (int gem) {
		
		//Store button
		buttonBack.enabled = false;
		
		//Initialize timer
		float timer = 0f;
		
		//Loop through
		while (timer < 0.5f){
			
			//Find progress
			float progress = timer / 0.5f;
			
			//Lerp the count
			oldG = (int) Mathf.Lerp(oldG,gem,progress);
			// Uses the same easing as the coin count: oldG is rewritten each frame and moves
			// toward gem by the current progress fraction of what remains.
			menuLabels[1].text = oldG.ToString();
			
			//Exit
			yield return null;
			timer += Time.deltaTime;
			
		}
		
		AudioSound.instance.audio.PlayOneShot(AudioSound.instance.enemyBlock);
		
		// Snaps to the exact target, which the truncating loop may not reach.
		oldG = gem;
		menuLabels[1].text = gem.ToString();
		
		//Store button
		buttonBack.enabled = true;
		
		// Refreshes both baselines from PlayerPrefs, including oldC.
		CachePrefs();
	}

}
