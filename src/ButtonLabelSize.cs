/*
 * Adjusts a label's local position and scale on enable from Localization's current language and
 * the label's GameObject name, measuring from the layout captured in Awake. A language that
 * matches none of the listed groups leaves the transform untouched.
 */
using UnityEngine;

public class ButtonLabelSize : MonoBehaviour {

	Vector3 normalPos;
	Vector3 normalScale;

	/// <summary>
	/// Awake runs before the first OnEnable, so the editor-set layout is captured before any
	/// language override changes it.
	/// </summary>
	void Awake () {

		normalPos = transform.localPosition;
		normalScale = transform.localScale;

	}
	
	void OnEnable () {

		// These languages set only x to zero, centring the label while keeping the original y, z
		// and scale.
		if (Localization.instance.currentLanguage == "Chinese" || Localization.instance.currentLanguage == "HongKong" || Localization.instance.currentLanguage == "Taiwan"
		    || Localization.instance.currentLanguage == "Japanese") {
			
			transform.localPosition = new Vector3(0f, normalPos.y, normalPos.z);
			transform.localScale = normalScale;

		}
		else if (Localization.instance.currentLanguage == "English") {
			
			transform.localPosition = normalPos;
			transform.localScale = normalScale;
			
		}
		else if (Localization.instance.currentLanguage == "Spanish" || Localization.instance.currentLanguage == "Mexico" || Localization.instance.currentLanguage == "French" || Localization.instance.currentLanguage == "German" || Localization.instance.currentLanguage == "Italian") {
			
			// For these languages only the listed labels get a fixed x and scale. Any other name,
			// and RestartPause, Reward or Upgrade outside their listed languages, falls through to
			// the original layout.
			if (name == "Label_BuyMoreCoin") {
				
				transform.localPosition = new Vector3(-7f,normalPos.y, normalPos.z);
				transform.localScale = new Vector3(25f, 25f, 1f);
				
			}
			else if (name == "Label_RestorePurchases") {
				
				transform.localPosition = new Vector3(-8f, normalPos.y, normalPos.z);
				transform.localScale = new Vector3(30f, 30f, 1f);
				
			}
			else if (name == "Label_RunAgain") {
				
				// Only the scale changes here, so x stays wherever the editor or an earlier enable
				// left it.
				transform.localScale = new Vector3(30f, 30f, 1f);
				
			}
			else if (name == "Label_RestartPause" && Localization.instance.currentLanguage != "Italian" && Localization.instance.currentLanguage != "German") {
				
				transform.localScale = new Vector3(28f, 28f, 1f);
				transform.localPosition = new Vector3(-7f, transform.localPosition.y, transform.localPosition.z);
				
			}
			else if (name == "Label_Reward" && Localization.instance.currentLanguage == "French") {
				
				transform.localScale = new Vector3(25f, 25f, 1f);
				transform.localPosition = new Vector3(-5f, transform.localPosition.y, transform.localPosition.z);
				
			}
			else if ((name == "Label_Upgrade" && Localization.instance.currentLanguage == "Italian") || (name == "Label_Upgrade" && Localization.instance.currentLanguage == "German")) {
				
				transform.localScale = new Vector3(25f, 25f, 1f);
				transform.localPosition = new Vector3(-6f, transform.localPosition.y, transform.localPosition.z);
				
			}
			else {
				
				transform.localPosition = normalPos;
				transform.localScale = normalScale;
				
			}

		}

	}

}
