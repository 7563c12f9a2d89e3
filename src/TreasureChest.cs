using UnityEngine;

/// <summary>
/// The chest that SpawnAssets rolls on a piece: running into it pays out CoinManager's treasure,
/// and it stays gone until the piece is used again.
/// </summary>
public class TreasureChest : MonoBehaviour {

	void OnTriggerEnter (Collider collider) {
		if(collider.tag == "Player"){
			// Started on CoinManager, which stays active, since this chest switches itself off.
			CoinManager.instance.StartCoroutine("AddTreasure");
			gameObject.SetActive(false);
		}
	}
}
