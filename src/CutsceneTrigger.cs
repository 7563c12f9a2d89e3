using UnityEngine;

/// <summary>
/// The trigger on the boss level that starts the final cutscene (CutsceneManager.triggerCutscene)
/// and sends the boss off; the cutscene turns it off while it runs, and once Nimus is defeated it
/// does nothing.
/// </summary>
public class CutsceneTrigger : MonoBehaviour
{
	void OnTriggerEnter(Collider collider)
	{
		if(collider.tag == "Player" && !NimusBattleManager.instance.nimusDefeated)
		{
			CutsceneManager.instance.StartCoroutine("InitiateCutscene");
			// The running boss leaves the track; the cutscene has a Nimus of its own.
			NimusBattleManager.instance.StartCoroutine("DeactivateNimus");
		}
	}
}
