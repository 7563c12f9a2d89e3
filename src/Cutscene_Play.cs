/*
 * Button handler that acts on its GameObject's name. Play hides the cutscene buttons, starts the
 * current scene's cutscene after one second and restores the buttons after 15 real seconds.
 * Restart, NextScene and PreviousScene reset the time scale to 1 and load a scene by index.
 */
using UnityEngine;
using System.Collections;

public class Cutscene_Play: MonoBehaviour
{
	public GameObject[] buttons;

	private void OnClick()
	{
		if (gameObject.name=="Play")
		{
			StartCoroutine("Wait");
			StartCoroutine("Play");
		}

		else if (gameObject.name=="Restart")
		{
			// Time.timeScale carries over into the loaded scene, so the slowdown set by a cutscene
			// is undone first.
			Time.timeScale=1;
			Application.LoadLevel(Application.loadedLevel);
		}
		
		else if (gameObject.name=="NextScene")
		{
			Time.timeScale=1;
			Application.LoadLevel(Application.loadedLevel+1);
		}
		
		else if (gameObject.name=="PreviousScene")
		{
			Time.timeScale=1;
			Application.LoadLevel(Application.loadedLevel-1);
		}
	}

	private IEnumerator Play()
	{
		foreach (GameObject button in buttons)
		{
			if (button!=null)
			{
				button.transform.GetChild(0).GetComponent<UISprite>().enabled=false;
				button.transform.GetChild(1).GetComponent<UILabel>().text=null;
			}
		}
		
		yield return new WaitForSeconds(1);

		// The scene index picks the cutscene class; indices outside 0 to 6 start nothing.
		switch (Application.loadedLevel)
		{
		case 0:
			Cutscene1.instance.PlayCutscene();
			break;
			
		case 1:
			Cutscene2.PlayCutscene();
			break;
			
		case 2:
			Cutscene3.PlayCutscene();
			break;
			
		case 3:
			Cutscene4.instance.PlayCutscene();
			break;
			
		case 4:
			Cutscene5.PlayCutscene();
			break;
			
		case 5:
			Cutscene6.PlayCutscene();
			break;
			
		case 6:
			Cutscene7.PlayCutscene();
			break;
		}
	}


	private IEnumerator Wait()
	{
		float start=Time.realtimeSinceStartup;
		
		// Counts real time, so a cutscene that sets timeScale to 0.25 does not stretch the 15
		// second wait to 60.
		while (Time.realtimeSinceStartup<start+15)
		{
			yield return null;
		}

		ActivateButtons();
	}
	
	private void ActivateButtons()
	{
		Time.timeScale=1;
	
		foreach (GameObject button in buttons)
		{
			if (button!=null)
			{
				button.transform.GetChild(0).GetComponent<UISprite>().enabled=true;
			}
		}
		
		// Labels are set by fixed index, so buttons needs at least four entries: Play, Next,
		// Previous and Restart, in that order.
		buttons[0].transform.GetChild(1).GetComponent<UILabel>().text="Play";
		buttons[1].transform.GetChild(1).GetComponent<UILabel>().text="Next";
		buttons[2].transform.GetChild(1).GetComponent<UILabel>().text="Previous";
		buttons[3].transform.GetChild(1).GetComponent<UILabel>().text="Restart";
	}
}
