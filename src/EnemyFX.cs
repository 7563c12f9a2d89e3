/*
 * Hides every listed effect object whenever this component is enabled.
 */
using UnityEngine;

public class EnemyFX : MonoBehaviour {

	public GameObject[] enemyFX;

	private void OnEnable () {
		foreach(GameObject FX in enemyFX){

			FX.SetActive(false);
		}
	}
}
