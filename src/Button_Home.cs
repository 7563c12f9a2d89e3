/*
 * Returns to the main screen: places the camera, enables the main UI, activates every mainUIAssets
 * entry but index 3, which is hidden, ensures introGO is active, whitens entries 2 and 4, shows
 * entry 2's first child, then disables the menu UI.
 */
using UnityEngine;

public class Button_Home : MonoBehaviour {

	public GameObject introGO;

	void OnClick() {

		UIManager.instance.CameraClip();

		Camera.main.transform.position = new Vector3(0, 7f, -60f);
		Camera.main.transform.LookAt(new Vector3(0, 2f, -100f));

		UIManager.instance.EnableMainUI();

		foreach(GameObject g in UIManager.instance.mainUIAssets) {
			if(!object.ReferenceEquals(UIManager.instance.mainUIAssets[3], g)) g.SetActive(true);
		}

		UIManager.instance.mainUIAssets[3].SetActive(false);

		if(!introGO.activeSelf) introGO.SetActive(true);

		UIManager.instance.mainUIAssets[2].GetComponent<UITexture>().color = Color.white;
		UIManager.instance.mainUIAssets[4].GetComponent<UISprite>().color = Color.white;
		UIManager.instance.mainUIAssets[2].transform.GetChild(0).gameObject.SetActive(true);

		UIManager.instance.DisableMenuUI();
	}
}
