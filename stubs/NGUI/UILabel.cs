// Stands in for NGUI's UILabel: a text widget that holds its text, colour and font.
using UnityEngine;

public class UILabel : MonoBehaviour {

	public string text;
	public Color color = Color.white;
	public UIFont font;

}
