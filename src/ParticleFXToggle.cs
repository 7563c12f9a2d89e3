using UnityEngine;

public class ParticleFXToggle : MonoBehaviour {
	
	void OnEnable()
	{
		if(GameManager.instance != null)
		{
			// With effects off, only children named in particleFXGO stay active. Each child is
			// checked against the names in turn until one matches.
			if(!GameManager.instance.particleFX)	
			{
				Transform[] particles = GetComponentsInChildren<Transform>();
				
				// Grab all objects including parent and find compensation gameobjects
				foreach (Transform pFX in particles)
				{
					foreach(string particle in GameManager.instance.particleFXGO)
					{
						if(pFX.gameObject.name != particle)
						{
							pFX.gameObject.SetActive(false);
						}
						else
						{
							pFX.gameObject.SetActive(true);
							break;
						}
					}
				}
			}
			else
			{
				// With effects on, every child is re-enabled.
				Transform[] particles = GetComponentsInChildren<Transform>(true);
				
				foreach (Transform pFX in particles)
				{
					if(!pFX.gameObject.activeSelf)
					{
						pFX.gameObject.SetActive(true);
					}
				}
			}
		}
	}
}
