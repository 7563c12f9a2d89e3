// Stands in for the weapon trail effect: holds its colours and whether it emits.
using UnityEngine;

public class MeleeWeaponTrail : MonoBehaviour {

	public Color[] _colors;
	public bool Emit;

}
