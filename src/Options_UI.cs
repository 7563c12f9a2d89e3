/*
 * Applies the options screen. A click on the tutorial checkbox copies its state into the
 * GameManager and Player_RageManager flags. A click on the graphics checkbox sets particleFX and
 * saves it as ParticleFX 1 or 0; only this choice is written to PlayerPrefs here. Every frame, the
 * three option sliders overwrite control sensitivity, music volume and sound volume.
 */
using UnityEngine;

public class Options_UI : MonoBehaviour
{
	private void OnClick()
	{
		if (gameObject.name == "Checkbox_Tutorial")
		{
			if (GetComponent<UICheckbox>().isChecked)
			{
				GameManager.instance.tutorial = true;
				Player_RageManager.instance.tutorial = true;
			}
			else
			{
				GameManager.instance.tutorial = false;
				Player_RageManager.instance.tutorial = false;
			}
		}
		if (gameObject.name == "Checkbox_Graphics")
		{
			if (GetComponent<UICheckbox>().isChecked)
			{
				GameManager.instance.particleFX = true;
				PlayerPrefs.SetInt("ParticleFX", 1);
			}
			else
			{
				GameManager.instance.particleFX = false;
				PlayerPrefs.SetInt("ParticleFX", 0);
			}
		}
	}

	private void Update()
	{
		Player_Controller.instance.sensitivity = UIManager.instance.optionSliders[0].sliderValue;
		AudioMusic.instance.audio.volume = UIManager.instance.optionSliders[1].sliderValue;
		AudioSound.instance.audio.volume = UIManager.instance.optionSliders[2].sliderValue;
	}
}
