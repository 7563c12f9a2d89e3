/*
 * Singleton cutscene that slows time to 0.2 and plays Nimus's bomb throw. It moves the camera
 * along the Camera path, aims it at focalPoint and brightens the point light.
 */
using UnityEngine;
using System.Collections;

public class Cutscene3: MonoBehaviour
{
	public static Cutscene3 instance;
	public Transform focalPoint;
	public Light pointLight;
	public GameObject nimus;

	private void Awake()
	{
		instance=this;
	}
	public static void PlayCutscene()
	{
		Time.timeScale=0.2f;
		instance.nimus.animation.Play("BombThrow");
		iTween.MoveTo(Camera.main.gameObject, iTween.Hash("path", iTweenPath.GetPath("Camera"), "time", 8, "easeType", iTween.EaseType.easeInOutSine));
		instance.StartCoroutine("FadeLight");
	}

	private void LateUpdate()
	{
		Camera.main.transform.LookAt(focalPoint);
	}
		
	public IEnumerator FadeLight()
	{
		float t=0.0f;
		
		while(t<8)
		{
			// The blend factor is 4·t·timeScale; at timeScale 0.2 that is 0.8·t, so the intensity
			// reaches 4 at t = 1.25 and then stays there.
			pointLight.intensity=Mathf.Lerp(0.5f, 4, (t*4)*Time.timeScale);
			t+=Time.deltaTime;

			yield return null;
		}
	}
}
