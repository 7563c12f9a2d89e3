/*
 * Moves the main camera along the Camera path over 16 seconds, turning it to face along the path.
 */
using UnityEngine;

public class Cutscene5: MonoBehaviour
{
	public static void PlayCutscene()
	{
		iTween.MoveTo(Camera.main.gameObject, iTween.Hash("path", iTweenPath.GetPath("Camera"), "time", 16, "orienttopath", true, "lookTime", 2.0, "easeType", iTween.EaseType.easeInOutSine));
	}
}
