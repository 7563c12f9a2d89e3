/*
 * Offers a paid revive after a death. Enabling it hides the pause buttons, drains gemSlider from 1
 * to 0 over five seconds and shows the gem price for Player_Life.deathCount. A click deducts that
 * price from CoinManager.gemCount and starts GameManager's RevivePlayer, or opens game over when
 * too few gems are held; once the slider reaches zero, Update starts the music fade and
 * ShowGameOverUI.
 */
using UnityEngine;
using System.Collections;

public class Button_GemRevive : MonoBehaviour {

	public UISlider gemSlider;
	public UILabel gemLabel;

	void OnEnable() {
		foreach(GameObject g in UIManager.instance.pauseButtons) {
			g.SetActive(false);
		}

		StartCoroutine("DrainSlider");

		// Seven or more deaths cost a flat 30 gems; counts 1 to 6 cost 1, 2, 3, 5, 10 and 20, and
		// any other count leaves the label unchanged.
		if(Player_Life.instance.deathCount >= 7) {
			gemLabel.text = "x30";
		}
		else {
			switch(Player_Life.instance.deathCount) {
			case 1:
				gemLabel.text = "x1";
				break;
				
			case 2:
				gemLabel.text = "x2";
				break;
				
			case 3:
				gemLabel.text = "x3";
				break;
				
			case 4:
				gemLabel.text = "x5";
				break;
				
			case 5:
				gemLabel.text = "x10";
				break;
				
			case 6:
				gemLabel.text = "x20";
				break;
			}
		}
	}

	IEnumerator DrainSlider() {
		gemSlider.sliderValue = 1f;
		
		float t = 0f;
		while(t < 5f) {
			gemSlider.sliderValue = Mathf.Lerp(1f, 0f, t / 5f);
			
			yield return null;
			t += Time.deltaTime;
		}

		// The loop stops short of 0, so this exact assignment is what makes the equality test in
		// Update true.
		gemSlider.sliderValue = 0f;
	}

	void OnClick() {

		if(Player_Life.instance.deathCount >= 7) {
			if(CoinManager.instance.gemCount >= 30) {
				CoinManager.instance.gemCount -= 30;
				Revive();
			}
			else Die ();

		}
		else {
			// A deathCount below 1 matches no case, so a click neither charges nor revives.
			switch(Player_Life.instance.deathCount) {
			case 1:
				if(CoinManager.instance.gemCount >= 1) {
					CoinManager.instance.gemCount -= 1;
					Revive();
				}
				else Die ();
				break;
				
			case 2:
				if(CoinManager.instance.gemCount >= 2) {
					CoinManager.instance.gemCount -= 2;
					Revive();
				}
				else Die ();
				break;
				
			case 3:
				if(CoinManager.instance.gemCount >= 3) {
					CoinManager.instance.gemCount -= 3;
					Revive();
				}
				else Die ();
				break;
				
			case 4:
				if(CoinManager.instance.gemCount >= 5) {
					CoinManager.instance.gemCount -= 5;
					Revive();
				}
				else Die ();
				break;
				
			case 5:
				if(CoinManager.instance.gemCount >= 10) {
					CoinManager.instance.gemCount -= 10;
					Revive();
				}
				else Die ();
				break;
				
			case 6:
				if(CoinManager.instance.gemCount >= 20) {
					CoinManager.instance.gemCount -= 20;
					Revive();
				}
				else Die ();
				break;
			}
		}
	}

	void Revive() {
		// Saves the reduced count, since OnClick only changes CoinManager.gemCount.
		PlayerPrefs.SetInt("GemTotal", CoinManager.instance.gemCount);
		GameManager.instance.StartCoroutine("RevivePlayer");
	}

	void Die() {
		UIManager.instance.canGetGem = true;
		UIManager.instance.EnableGameOverUI();
	}

	void Update() {

		if(gemSlider.sliderValue == 0) {
			AudioMusic.instance.StartCoroutine("FadeMusic");
			GameManager.instance.StartCoroutine("ShowGameOverUI");
		}
	}
}
