using UnityEngine;
using System.Collections;

/// <summary>
/// Sets up the fleeing character when its track piece is enabled, then starts it running once the
/// player enters this trigger.
/// </summary>
public class NimusTrigger : MonoBehaviour
{
	public GameObject nimus;
	public Transform spawnPoint;
	
	void OnEnable()
	{
		if(GameManager.instance != null)
		{
			// normal mode
			if(!GameManager.instance.nightmareMode)
			{
				nimus.SetActive(true);
				
				// current state
				nimus.GetComponent<Nimus_Controller>().state = null;
			
				// start node
				if (nimus.name != "NimusBoss")
				{
					// Boss starts further along the piece's node list than the ordinary variants.
					nimus.GetComponent<Nimus_Controller>().node = 1;
				}
				else
				{
					nimus.GetComponent<Nimus_Controller>().node = 14;
				}

				// current path
				nimus.GetComponent<Nimus_Controller>().current_piece = transform.parent.GetComponent<PiecePrefab>();
				
				// set nimus spawn position
				nimus.transform.localPosition = spawnPoint.localPosition;
				
				// set nimus spawn rotaion
				nimus.transform.localRotation = Quaternion.Euler(Vector3.zero);
				
				// nimus is cheering
				nimus.GetComponent<Nimus_Controller>().isCheering = true;
			}
			// nightmare mode
			else
			{
				nimus.SetActive(false);
			}
		}
	}
	
	/// <summary>
	/// Runs as a coroutine so the intro state can last a second before running begins; the boss
	/// waits one extra second before its line plays.
	/// </summary>
	IEnumerator OnTriggerEnter(Collider collider)
	{
		if(collider.tag == "Player")
		{
			// normal mode
			if(!GameManager.instance.nightmareMode)
			{
				// orient nimus to face path
				nimus.transform.LookAt(nimus.GetComponent<Nimus_Controller>().current_piece.EndNode.transform);
				
				// nimus starts moving
				nimus.GetComponent<Nimus_Controller>().state = "Intro";
				
				// nimus isn't cheering
				nimus.GetComponent<Nimus_Controller>().isCheering = false;
				
				if(nimus.name == "Nimus2")
				{
					AudioSound.instance.audio.PlayOneShot(AudioSound.instance.thiefButARat);
				}
				
				if(nimus.name == "Nimus3")
				{
					AudioSound.instance.audio.PlayOneShot(AudioSound.instance.clockGnomes);
				}
				
				if(nimus.name == "NimusBoss")
				{
					yield return new WaitForSeconds(1);
					AudioSound.instance.audio.PlayOneShot(AudioSound.instance.preciousStone);
				}

				// Detaching only after the wait keeps the character and trigger moving with the
				// piece during the intro.
				yield return new WaitForSeconds(1);
				
				// nimus starts running
				nimus.GetComponent<Nimus_Controller>().state = "Running";
				
				// detach nimus from box trigger
				nimus.transform.parent = null;
			
				// detach box trigger from path prefab
				transform.parent = null;
			}
			
			// nightmare mode
			else
			{
				// In nightmare mode the character was disabled on enable, so only the sound plays
				// here.
				AudioSound.instance.audio.PlayOneShot(AudioSound.instance.nightmare);
			}
		}
	}
}
