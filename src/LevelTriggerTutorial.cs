using UnityEngine;

public class LevelTriggerTutorial : MonoBehaviour
{
	/// <summary>
	/// On a tutorial piece: the hero running through shows the next tutorial step, as counted by
	/// UIManager.tutorialCount.
	/// </summary>
	void OnTriggerEnter(Collider collider)
	{
		if (collider.tag == "Player")
		{
			UIManager.instance.StartCoroutine("EnableTutorialObjects");
		}
	}
}
