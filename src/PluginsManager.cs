/*
 * Keeps one persistent instance that drives the banner and interstitial ad calls, closes the
 * banner when scene 1 loads, and credits gems granted by free offers.
 */
using UnityEngine;

//Hit up the plugins
public class PluginsManager : MonoBehaviour {

	//Initialize instance
	public static PluginsManager instance;

	void Awake () {

		//Assign the instance
		instance = this;
		
		//Persist
		DontDestroyOnLoad(this);

	}

	void Start() {
		
		// Removing the handler before adding it keeps it from being registered twice for this
		// instance.
		FacadeListener.GetFreeGoldSuccessEvent -= new System.Action<int>(GetFreeCoin);
		FacadeListener.GetFreeGoldSuccessEvent += new System.Action<int>(GetFreeCoin);
		
	}
	
	void OnLevelWasLoaded (int level) {
		
		if (level == 1) {
			
			DisableBannerAds();
			        
		}

	}

	void GetFreeCoin(int gold)
	{
		// Zero or negative amounts are ignored; otherwise the gem count is saved and the menu
		// label and toast are updated.
		if (gold > 0) {
			CoinManager.instance.gemCount += gold;
			PlayerPrefs.SetInt ("GemTotal", CoinManager.instance.gemCount);
			IAP_Manager.instance.menuLabels[1].text = CoinManager.instance.gemCount.ToString();

			HualeFacade.Instance.Toast("You got " + gold + " free gems for completing an offer!", true);
		}
	}

	public void EnableBannerAds () {

		HualeFacade.Instance.ShowAd(AD_MODE.PN_BANNER, AD_POS.BAN_BOTTOM);

	}

	public void DisableBannerAds () {

		HualeFacade.Instance.CloseBanner();

	}

	public void ShowInterstitial () {

		HualeFacade.Instance.ShowAd(AD_MODE.PN_INTERSTITIAL, AD_POS.DEFAULT);

	}

}
