// Stands in for NGUI's UICheckbox: a click on its object flips isChecked.
using UnityEngine;

public class UICheckbox : MonoBehaviour {

	public bool isChecked;

	//Added before the object's other scripts, so they see the new state in their own OnClick
	void OnClick () {
		isChecked = !isChecked;
	}

}
