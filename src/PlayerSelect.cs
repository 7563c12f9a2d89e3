/*
 * Stages the character-select sequence. Each frame, Update picks the clip that the Sting, Lioness
 * and shadow Animations play, based on two flags, and the Move coroutines slide this object along
 * local z. Move1 holds canMoveCharacter up during its slide so the run clips play. canAttack is
 * set from outside; while it is true and nothing is moving, the active player's turn clip plays.
 * Move2 waits a per-character delay, slides further and then switches to the main UI.
 */
using System.Collections;
using UnityEngine;

public class PlayerSelect : MonoBehaviour
{
	public bool canMoveCharacter;

	public bool canAttack;

	public Animation sting;

	public Animation lioness;

	public Animation lionessShadow;

	private void Update()
	{
		// Moving takes priority, so the run clips play when both flags are true.
		if (canMoveCharacter)
		{
			lioness.CrossFade("L_Run");
			lionessShadow.CrossFade("L_Run");
			sting.CrossFade("Run");
		}
		else if (!canMoveCharacter && !canAttack)
		{
			lioness.CrossFade("L_Idle1");
			lionessShadow.CrossFade("L_Idle1");
			sting.CrossFade("Idle2");
		}
		else if (canAttack)
		{
			if (GameManager.instance.activePlayer == "Sting")
			{
				if (!sting.isPlaying)
				{
					// ClampForever holds the turn clip on its last frame. The isPlaying check
					// keeps CrossFade from being issued again while a clip is still playing.
					sting["SelectionTurn"].wrapMode = WrapMode.ClampForever;
					sting.CrossFade("SelectionTurn");
				}
			}
			else if (GameManager.instance.activePlayer == "Lioness" && !lioness.isPlaying)
			{
				lioness["L_SelectionTurn"].wrapMode = WrapMode.ClampForever;
				lioness.CrossFade("L_SelectionTurn");
				lionessShadow["L_SelectionTurn"].wrapMode = WrapMode.ClampForever;
				lionessShadow.CrossFade("L_SelectionTurn");
			}
		}
	}

	public IEnumerator Move1()
	{
		Vector3 startPos = base.transform.localPosition;
		Vector3 endPos = new Vector3(0f, 0.41f, -72f);
		float dist = Vector3.Distance(startPos, endPos);
		float moveSpeed = 20f;
		canMoveCharacter = true;
		float t = 0f;
		// t grows by 20 units' share of the distance each second, so the slide takes dist / 20
		// seconds. For example, starting at z -32 with the same x and y gives dist 40, and the
		// slide lasts 2 seconds. t can pass 1, so the position is snapped to endPos after the
		// loop. If start and end are equal, dist is 0 and the loop exits after the first frame.
		while (t < 1f)
		{
			base.transform.localPosition = Vector3.Lerp(startPos, endPos, t);
			yield return null;
			t += moveSpeed * Time.deltaTime / dist;
		}
		base.transform.localPosition = endPos;
		canMoveCharacter = false;
	}

	/// <summary>
	/// moveSpeed must be positive, or t never reaches 1 and the loop never ends. Sting waits 3
	/// seconds and Lioness 4 before moving; any other player moves at once.
	/// </summary>
	public IEnumerator Move2(float moveSpeed)
	{
		if (GameManager.instance.activePlayer == "Sting")
		{
			yield return new WaitForSeconds(3f);
		}
		else if (GameManager.instance.activePlayer == "Lioness")
		{
			yield return new WaitForSeconds(4f);
		}
		Vector3 startPos = base.transform.localPosition;
		Vector3 endPos = new Vector3(0f, 0.41f, -120f);
		float dist = Vector3.Distance(startPos, endPos);
		float t = 0f;
		while (t < 1f)
		{
			base.transform.localPosition = Vector3.Lerp(startPos, endPos, t);
			yield return null;
			t += moveSpeed * Time.deltaTime / dist;
		}
		base.transform.localPosition = endPos;
		UIManager.instance.EnableMainUI();
		UIManager.instance.DisablePlayerChoose();
	}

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
