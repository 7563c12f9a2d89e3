/*
 * A click on the object named Button_NewGame opens character selection and hides the main UI; any
 * other button resets the game, fades the logo, shows gameUI and hides mainButtons.
 */
using UnityEngine;

public class Button_Play : MonoBehaviour {

	public GameObject gameUI;
	public GameObject[] mainButtons;

	void OnClick() {
		if(gameObject.name != "Button_NewGame") {
			GameManager.instance.StartCoroutine("ResetGame");
			GameManager.instance.StartCoroutine("FadeLogo");
			gameUI.SetActive(true);

			foreach(GameObject g in mainButtons) {
				g.SetActive(false);
			}
		}
		else {
			UIManager.instance.StartCoroutine("ChooseCharacter");
			UIManager.instance.DisableMainUI();
		}
	}
}
