/*
 * Switches a fixed, inspector-ordered set of effect objects on and off by index, from slot 0 to
 * slot 13, so the array needs at least 14 entries in that order. Most toggles only act when
 * GameManager.instance.particleFX is on. Slots 5, 10, 12 and 13, and DisableAllParticles, ignore
 * that setting. Start turns everything off and saves the local position of slot 5's second child.
 * EnableFaedora launches that child upward with its Rigidbody, and DisableFaedora puts it back.
 */
using UnityEngine;

public class Player_Particles : MonoBehaviour {
	
	public static Player_Particles instance;
	/// <summary>
	/// The index of each entry is fixed by the method that uses it, so reordering the array changes
	/// which effect each method toggles.
	/// </summary>
	public GameObject[] particleFX;
	/// <summary>
	/// Local position of slot 5's child 1, taken once in Start; DisableFaedora returns the child
	/// here.
	/// </summary>
	private Vector3 startPosition;
	
	void Awake () {
		instance = this;
	}
	
	void Start () {
		foreach (GameObject item in particleFX) {
			item.SetActive(false);
		}
		
		// Requires slot 5 to have at least two children, with child 1 carrying the Rigidbody used
		// below.
		startPosition = particleFX[5].transform.GetChild(1).localPosition;
	}
	
	public void EnableStars () {
		// With particleFX off, this does nothing.
		if (GameManager.instance.particleFX) particleFX[0].SetActive(true);
	}
	
	public void DisableStars () {
		// Disable is gated as well, so an effect left on when particleFX is turned off stays on
		// until DisableAllParticles.
		if (GameManager.instance.particleFX) particleFX[0].SetActive(false);
	}
	
	public void EnableLevelUp () {
		if (GameManager.instance.particleFX) particleFX[1].SetActive(true);
	}
	
	public void DisableLevelUp () {
		if (GameManager.instance.particleFX) particleFX[1].SetActive(false);
	}
	
	public void EnableProtection () {
		if (GameManager.instance.particleFX) particleFX[2].SetActive(true);
	}
	
	public void DisableProtection () {
		if (GameManager.instance.particleFX) particleFX[2].SetActive(false);
	}
	
	public void EnableCoins () {
		if (GameManager.instance.particleFX) particleFX[3].SetActive(true);
	}
	
	public void DisableCoins () {
		if (GameManager.instance.particleFX) particleFX[3].SetActive(false);
	}
	
	public void EnableGem () {
		if (GameManager.instance.particleFX) particleFX[4].SetActive(true);
	}
	
	public void DisableGem () {
		if (GameManager.instance.particleFX) particleFX[4].SetActive(false);
	}
	
	public void EnableFaedora () {
		// Not gated by particleFX, so this effect always plays.
		particleFX[5].SetActive(true);
		// Applied once per enable with the default force mode. Calling it again without
		// DisableFaedora adds to the current velocity.
		particleFX[5].transform.GetChild(1).GetComponent<Rigidbody>().AddForce((Vector3.up * 500f));
	}
	
	public void DisableFaedora () {
		// Position and velocity are reset before the object is deactivated, so the next
		// EnableFaedora launches from rest at the start point.
		particleFX[5].transform.GetChild(1).localPosition = startPosition;
		particleFX[5].transform.GetChild(1).GetComponent<Rigidbody>().velocity = Vector3.zero;
		particleFX[5].SetActive(false);
	}
	
	public void EnableRevive() {
		if (GameManager.instance.particleFX) particleFX[6].SetActive(true);
	}
	
	public void DisableRevive () {
		if (GameManager.instance.particleFX) particleFX[6].SetActive(false);
	}
	
	public void EnableFavorGods () {
		if (GameManager.instance.particleFX) particleFX[7].SetActive(true);
	}
	
	public void DisableFavorGods () {
		if (GameManager.instance.particleFX) particleFX[7].SetActive(false);
	}
	
	public void EnableThief () {
		if (GameManager.instance.particleFX) particleFX[8].SetActive(true);
	}
	
	public void DisableThief () {
		if (GameManager.instance.particleFX) particleFX[8].SetActive(false);
	}
	
	public void EnableLand () {
		if (GameManager.instance.particleFX) particleFX[9].SetActive(true);
	}
	
	public void DisableLand () {
		if (GameManager.instance.particleFX) particleFX[9].SetActive(false);
	}
	
	public void EnableSwift () {
		// Ungated like slots 5, 12 and 13.
		particleFX[10].SetActive(true);
	}
	
	public void DisableSwift () {
		particleFX[10].SetActive(false);
	}
	
	
	public void EnableLeaves () {
		if (GameManager.instance.particleFX) particleFX[11].SetActive(true);
	}
	
	public void DisableLeaves () {
		if (GameManager.instance.particleFX) particleFX[11].SetActive(false);
	}
	
	public void EnableBossHalo () {
		particleFX[12].SetActive(true);
	}
	
	public void DisableBossHalo () {
		particleFX[12].SetActive(false);
	}
	
	public void EnableParry () {
		particleFX[13].SetActive(true);
	}
	
	public void DisableParry () {
		particleFX[13].SetActive(false);
	}
	
	public void DisableAllParticles () {
		// Ignores particleFX, so it also clears effects whose own Disable method would do nothing.
		foreach (GameObject item in particleFX) {
			item.SetActive(false);
		}
	}

}
