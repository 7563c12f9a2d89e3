// Stands in for NGUI's UIScrollBar: holds its value, 0 to 1.
using UnityEngine;

public class UIScrollBar : MonoBehaviour {

	public float scrollValue;

}
