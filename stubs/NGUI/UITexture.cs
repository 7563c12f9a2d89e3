// Stands in for NGUI's UITexture: a widget that holds its texture and colour.
using UnityEngine;

public class UITexture : MonoBehaviour {

	public Texture mainTexture;
	public Color color = Color.white;

}
