/*
 * Cycles idle animations on a character-select icon and can interrupt them with a one-off select
 * clip. Enabling the object raises canStartAnimation; Update then starts Animate once and lowers
 * the flag, and Animate raises it again after its last clip so a new cycle starts on the next
 * frame. Taunt stops Animate and keeps the flag down while its own clip plays. The clip set is
 * chosen by the GameObject's name, and PlayerAudio separately times attack sounds for
 * GameManager's active player.
 */
using System.Collections;
using UnityEngine;

public class IconAnimation_Idle : MonoBehaviour
{
	private bool canStartAnimation = true;

	private void OnEnable()
	{
		canStartAnimation = true;
	}

	private void OnDisable()
	{
		canStartAnimation = false;
	}

	private void Update()
	{
		if (canStartAnimation)
		{
			// Started by name so that StopCoroutine("Animate") in Taunt can stop it; Unity's
			// string overload of StopCoroutine only stops coroutines that were started by name.
			StartCoroutine("Animate");
			canStartAnimation = false;
		}
	}

	private IEnumerator Animate()
	{
		// One cycle plays the first idle clip twice and then the second once, each wait lasting
		// one clip length. A name in neither set ends without raising the flag, so no new cycle
		// starts until the object is re-enabled.
		if (gameObject.name == "Sting1_Icon" || gameObject.name == "Sting2_Icon" || gameObject.name == "Sting3_Icon")
		{
			animation.CrossFade("Idle2");
			yield return new WaitForSeconds(animation["Idle2"].length);
			animation.CrossFade("Idle2");
			yield return new WaitForSeconds(animation["Idle2"].length);
			animation.CrossFade("Idle3");
			yield return new WaitForSeconds(animation["Idle3"].length);
			canStartAnimation = true;
		}
		else if (gameObject.name == "Lioness1_Icon" || gameObject.name == "Lioness2_Icon" || gameObject.name == "Lioness3_Icon")
		{
			animation.CrossFade("L_Idle1");
			yield return new WaitForSeconds(animation["L_Idle1"].length);
			animation.CrossFade("L_Idle1");
			yield return new WaitForSeconds(animation["L_Idle1"].length);
			animation.CrossFade("L_Idle2");
			yield return new WaitForSeconds(animation["L_Idle2"].length);
			canStartAnimation = true;
		}
	}

	/// <summary>
	/// Callers must run this through StartCoroutine. The flag is lowered right after Animate is
	/// stopped so that Update does not restart the idle cycle during the select clip.
	/// </summary>
	public IEnumerator Taunt()
	{
		StopCoroutine("Animate");
		canStartAnimation = false;
		if (gameObject.name == "Sting1_Icon" || gameObject.name == "Sting2_Icon" || gameObject.name == "Sting3_Icon")
		{
			animation.CrossFade("CharSelect");
			yield return new WaitForSeconds(animation["CharSelect"].length);
			canStartAnimation = true;
		}
		else if (gameObject.name == "Lioness1_Icon" || gameObject.name == "Lioness2_Icon" || gameObject.name == "Lioness3_Icon")
		{
			animation.CrossFade("L_CharSelect");
			yield return new WaitForSeconds(animation["L_CharSelect"].length);
			canStartAnimation = true;
		}
	}

	/// <summary>
	/// For Lioness the sounds land at 0.2, 0.7, 1.3 and 1.9 seconds, with the last two together;
	/// for Sting they land at 0.2 and 1.2 seconds. Any other active player gets no sound.
	/// </summary>
	public IEnumerator PlayerAudio()
	{
		if (GameManager.instance.activePlayer == "Lioness")
		{
			yield return new WaitForSeconds(0.2f);
			AudioSound.instance.audio.PlayOneShot(AudioSound.instance.lionessSwipe1);
			yield return new WaitForSeconds(0.5f);
			AudioSound.instance.audio.PlayOneShot(AudioSound.instance.lionessSwipe2);
			yield return new WaitForSeconds(0.6f);
			AudioSound.instance.audio.PlayOneShot(AudioSound.instance.lionessBackflip);
			yield return new WaitForSeconds(0.6f);
			AudioSound.instance.audio.PlayOneShot(AudioSound.instance.lionessSwipe3);
			AudioSound.instance.audio.PlayOneShot(AudioSound.instance.lionessAttack);
		}
		else if (GameManager.instance.activePlayer == "Sting")
		{
			yield return new WaitForSeconds(0.2f);
			AudioSound.instance.audio.PlayOneShot(AudioSound.instance.stingAttack1);
			yield return new WaitForSeconds(1f);
			AudioSound.instance.audio.PlayOneShot(AudioSound.instance.stingAttack2);
			AudioSound.instance.audio.PlayOneShot(AudioSound.instance.weaponSwoosh);
		}
	}
}
