using UnityEngine;
using System.Collections;

public class Nimus_JumpTrigger : MonoBehaviour
{
	// nimus
	public Collider nimus;
	
	/// <summary>
	/// After the jump, ordinary variants cheer if still active; the boss never does.
	/// </summary>
	IEnumerator OnTriggerEnter(Collider collider)
	{
		// if a wandering nimus
		if(collider == nimus)
		{
			// jump
			nimus.GetComponent<Nimus_Controller>().NimusJump();
			
			yield return new WaitForSeconds(1.25f);
			
			// exclude nimus boss from cheer sequence
			if(nimus.name != "NimusBoss")
			{
				// cheer
				if(nimus.gameObject.activeSelf)
				{
					nimus.GetComponent<Nimus_Controller>().StartCoroutine("NimusCheer");
				}
			}
		}
	}
}
