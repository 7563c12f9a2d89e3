// Stands in for NGUI's UISlider: holds its value, 0 to 1.
using UnityEngine;

public class UISlider : MonoBehaviour {

	public float sliderValue;

}
