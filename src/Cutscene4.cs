/*
 * Singleton whose PlayCutscene flies the dragon along the Dragon path over 15 seconds, facing
 * along the path.
 */
using UnityEngine;

public class Cutscene4 : MonoBehaviour
{
	public static Cutscene4 instance;
	public GameObject dragon;

	
	private  void Awake()
	{
		instance=this;
	}
	
	public  void PlayCutscene()
	{
		iTween.MoveTo(dragon, iTween.Hash("path", iTweenPath.GetPath("Dragon"), "time", 15, "orienttopath", true, "lookTime", 2.0, "easeType", iTween.EaseType.easeInOutSine));
	}
}
