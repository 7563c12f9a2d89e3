/*
 * Moves the main camera along the Camera path over 10 seconds while LateUpdate keeps it aimed at
 * focalPoint.
 */
using UnityEngine;

public class Cutscene6: MonoBehaviour
{
	public Transform focalPoint;

	public static void PlayCutscene()
	{
		iTween.MoveTo(Camera.main.gameObject, iTween.Hash("path", iTweenPath.GetPath("Camera"), "time", 10, "easeType", iTween.EaseType.easeInOutSine));
	}

	private void LateUpdate()
	{
		Camera.main.transform.LookAt(focalPoint);
	}
}
