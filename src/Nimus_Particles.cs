/*
 * Manages Nimus's particle objects: Start hides all and sets the static instance, and the vanish
 * toggles act only on the first entry while particle effects are enabled.
 */
using UnityEngine;

public class Nimus_Particles : MonoBehaviour {

	public GameObject[] particleFX;
	public static Nimus_Particles instance;
	
	void Start()
	{
		DisableAllParticles();
		instance = this;
	}
	
	public void DisableAllParticles()
	{
		foreach(GameObject particle in particleFX)
		{
			particle.SetActive(false);
		}
	}
	
	public void EnableVanishEffect()
	{
		if(GameManager.instance.particleFX)
		{
			particleFX[0].SetActive(true);
		}
	}
	
	public void DisableVanishEffect()
	{
		if(GameManager.instance.particleFX)
		{
			particleFX[0].SetActive(false);
		}
	}
}
