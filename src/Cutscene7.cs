/*
 * Singleton whose static PlayCutscene sends the main camera along the Camera path over 10 seconds.
 * It also sends the clock gnome along the Gnome path over 7 seconds, facing its path. LateUpdate
 * keeps the camera aimed at focalPoint.
 */
using UnityEngine;

public class Cutscene7: MonoBehaviour
{
	public static Cutscene7 instance;
	public Transform focalPoint;
	public GameObject clockGnome;

	private void Awake()
	{
		instance=this;
	}

	public static void PlayCutscene()
	{
		iTween.MoveTo(Camera.main.gameObject, iTween.Hash("path", iTweenPath.GetPath("Camera"), "time", 10, "easeType", iTween.EaseType.easeInOutSine));
		iTween.MoveTo(instance.clockGnome, iTween.Hash("path", iTweenPath.GetPath("Gnome"), "time", 7, "orienttopath", true, "lookTime", 2.0, "easeType", iTween.EaseType.easeInOutSine));
	}

	private void LateUpdate()
	{
		Camera.main.transform.LookAt(focalPoint);
	}
}
