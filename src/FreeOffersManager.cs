/*
 * On resuming the app, grants 50 coins for each social reward flag that is set, records it under
 * its PlayerPrefs key, disables the matching button, shows localized messages and moves the store
 * camera. If both flags are set, RewardCoin runs twice: each run adds 50 coins, and the first run
 * handles and clears both flags.
 */
using UnityEngine;
using System.Collections;

public class FreeOffersManager : MonoBehaviour {

	public static FreeOffersManager instance;
	
	public UILabel coinLabel;
	
	public bool rewardFacebook;
	public bool rewardTwitter;
	
	public Transform[] socialButtons;

	
	void Awake(){
		instance = this;	
	}
	
	/// <summary>
	/// Unity calls this with paused false when the app returns to the foreground.
	/// </summary>
	void OnApplicationPause(bool paused){
		if ( paused == false ){ // we are back in the game
			
			if ( rewardFacebook == true ){
				PlayerPrefs.SetString("fb1101", "fb1101");
						
				StartCoroutine("RewardCoin");
			}
			
			if ( rewardTwitter == true ){
				PlayerPrefs.SetString("twitter1101", "twitter1101");
				
				StartCoroutine("RewardCoin");
			}
			
		}
	}
	
	private IEnumerator RewardCoin(){
		// The new total is saved before the in-memory total changes, so both hold the same value.
		PlayerPrefs.SetInt("CoinTotal", CoinManager.instance.coinTotal + 50);
		
		CoinManager.instance.coinTotal += 50; // Update
		
		yield return new WaitForSeconds(0.1f);
				
		coinLabel.text = CoinManager.instance.coinTotal.ToString();
		
		// The flag check lets each button be handled only once, because the flag is cleared here.
		if ( PlayerPrefs.HasKey("fb1101") && rewardFacebook==true ){
			socialButtons[0].collider.enabled = false;
			socialButtons[0].GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("store61");
			UIManager.instance.purchaseMessage[0].text = Localization.instance.Get("store64");
			
			rewardFacebook = false; // Done rewarding
		}
		
		if ( PlayerPrefs.HasKey("twitter1101") && rewardTwitter==true ){
			socialButtons[1].collider.enabled = false;
			socialButtons[1].GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("store61");
			UIManager.instance.purchaseMessage[0].text = Localization.instance.Get("store65");
			
			rewardTwitter = false; // Done rewarding
		}

		// The store camera's height depends on which resolution flag is set; for any other
		// resolution it stays where it is.
		if ( UIManager.instance.is1136x640 || UIManager.instance.is600x1024 || 
		   UIManager.instance.is1200x1920 || UIManager.instance.is480x800 || 
		   UIManager.instance.is720x1280 ){
			IAP_Manager.instance.storeViewCam.localPosition = new Vector3(IAP_Manager.instance.storeViewCam.localPosition.x, 4398, 
			                                                       IAP_Manager.instance.storeViewCam.localPosition.z);
		} else if ( UIManager.instance.is1024x768 || UIManager.instance.is960x640 ){
			IAP_Manager.instance.storeViewCam.localPosition = new Vector3(IAP_Manager.instance.storeViewCam.localPosition.x, 4407, 
			                                                       IAP_Manager.instance.storeViewCam.localPosition.z);
		}
		
		UIManager.instance.purchaseTitle[0].text = Localization.instance.Get("store63");
		UIManager.instance.storeAssets[2].gameObject.SetActive(true);
		UIManager.instance.storeAssets[1].gameObject.SetActive(false);
	
	}
	
}
