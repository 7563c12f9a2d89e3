/*
 * Singleton that, on PlayCutscene, moves the main camera along the Camera path over 8 seconds and
 * the player along PlayerPath over 10. LateUpdate keeps the camera aimed at focalPoint.
 */
using UnityEngine;

public class Cutscene1: MonoBehaviour
{
	public static Cutscene1 instance;
	public Transform focalPoint;
	public GameObject player;

	private void Awake()
	{
		instance=this;
	}
	
	public void PlayCutscene()
	{
		iTween.MoveTo(Camera.main.gameObject, iTween.Hash("path", iTweenPath.GetPath("Camera"), "time", 8, "easeType", iTween.EaseType.easeInOutSine));
		iTween.MoveTo(player, iTween.Hash("path", iTweenPath.GetPath("PlayerPath"), "time", 10, "easeType", iTween.EaseType.easeInOutSine));
	}

	private void LateUpdate()
	{
		Camera.main.transform.LookAt(focalPoint);
	}
}
