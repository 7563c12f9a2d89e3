// Stands in for NGUI's UISprite: an atlas sprite widget that holds its sprite name and colour.
using UnityEngine;

public class UISprite : MonoBehaviour {

	public string spriteName;
	public Color color = Color.white;

}
