// Stands in for NGUI's SpringPosition: springs an object's local position to a target.
using UnityEngine;

public class SpringPosition : MonoBehaviour {

	public Vector3 target;
	float strength;

	public static SpringPosition Begin (GameObject go, Vector3 pos, float strength) {
		SpringPosition sp = go.GetComponent<SpringPosition>();
		if (sp == null) sp = go.AddComponent<SpringPosition>();
		sp.target = pos;
		sp.strength = strength;
		sp.enabled = true;
		return sp;
	}

	void Update () {
		transform.localPosition = Vector3.Lerp(transform.localPosition, target, strength * Time.deltaTime);
		//Close enough: snap and rest
		if ((target - transform.localPosition).sqrMagnitude < 0.0001f) {
			transform.localPosition = target;
			enabled = false;
		}
	}

}
