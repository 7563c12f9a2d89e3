/*
 * Sets a label's scale and NGUI font each time it is enabled, according to Localization's current
 * language. Awake records the scale set in the scene as normalSize and derives a reduced halfSize
 * from it. Chinese, HongKong, Taiwan and Japanese use halfSize and always fonts[0]. English,
 * Mexico, Spanish, French, German and Italian keep normalSize, apart from a fixed scale for some
 * stat labels in most of them, and pick a font index from fontType. In scenes other than 0, the
 * scale depends on GameManager's presence and tutorial flag, and some named labels keep their
 * current scale.
 */
using UnityEngine;

public class SetFont : MonoBehaviour
{
	public eFont fontType;

	private Vector3 normalSize;

	private Vector3 halfSize;

	private void Awake()
	{
		// normalSize is captured before any OnEnable runs; Unity calls Awake first. This matters
		// because OnEnable overwrites localScale, and reading the scale later would compound a
		// previous reduction.
		normalSize = base.transform.localScale;
		// Outside scene 0, halfSize really is half; in scene 0 it is three quarters. For example,
		// normalSize (40, 40, 1) gives (20, 20, 0.5) in other scenes and (30, 30, 0.75) in scene
		// 0.
		if (Application.loadedLevel != 0)
		{
			halfSize = normalSize - new Vector3(normalSize.x / 2f, normalSize.y / 2f, normalSize.z / 2f);
		}
		else
		{
			halfSize = normalSize - new Vector3(normalSize.x * 0.25f, normalSize.y * 0.25f, normalSize.z * 0.25f);
		}
	}

	private void OnEnable()
	{
		// A language with no case below leaves both scale and font unchanged.
		switch (Localization.instance.currentLanguage)
		{
		case "English":
			// Scene 0 always gets normalSize. In other scenes, the scale is set only when
			// GameManager exists, and during the tutorial Label_TapAttack keeps whatever scale it
			// already has.
			if (Application.loadedLevel != 0)
			{
				// With no GameManager, the scale is left as is, but the font below is still
				// assigned.
				if (GameManager.instance != null)
				{
					if (!GameManager.instance.tutorial)
					{
						base.transform.localScale = normalSize;
					}
					else if (base.gameObject.name != "Label_TapAttack")
					{
						base.transform.localScale = normalSize;
					}
				}
			}
			else
			{
				base.transform.localScale = normalSize;
			}
			// The font index follows fontType: Default uses 0, Title 1 and Menu 2. Any other value
			// leaves the font unchanged. The object must carry a UILabel for these assignments.
			if (fontType == eFont.Default)
			{
				GetComponent<UILabel>().font = Localization.instance.fonts[0];
			}
			if (fontType == eFont.Title)
			{
				GetComponent<UILabel>().font = Localization.instance.fonts[1];
			}
			if (fontType == eFont.Menu)
			{
				GetComponent<UILabel>().font = Localization.instance.fonts[2];
			}
			break;
		// Uses the same scene, GameManager and tutorial rules as English, but shrinks to halfSize.
		// It ignores fontType and always uses fonts[0].
		case "Chinese":
			if (Application.loadedLevel != 0)
			{
				if (GameManager.instance != null)
				{
					if (!GameManager.instance.tutorial)
					{
						base.transform.localScale = halfSize;
					}
					else if (base.gameObject.name != "Label_TapAttack")
					{
						base.transform.localScale = halfSize;
					}
				}
			}
			else
			{
				base.transform.localScale = halfSize;
			}
			GetComponent<UILabel>().font = Localization.instance.fonts[0];
			break;
		// HongKong follows the Chinese branch exactly, including halfSize and fonts[0] for every
		// fontType.
		case "HongKong":
			if (Application.loadedLevel != 0)
			{
				if (GameManager.instance != null)
				{
					if (!GameManager.instance.tutorial)
					{
						base.transform.localScale = halfSize;
					}
					else if (base.gameObject.name != "Label_TapAttack")
					{
						base.transform.localScale = halfSize;
					}
				}
			}
			else
			{
				base.transform.localScale = halfSize;
			}
			GetComponent<UILabel>().font = Localization.instance.fonts[0];
			break;
		// Taiwan follows the Chinese branch exactly.
		case "Taiwan":
			if (Application.loadedLevel != 0)
			{
				if (GameManager.instance != null)
				{
					if (!GameManager.instance.tutorial)
					{
						base.transform.localScale = halfSize;
					}
					else if (base.gameObject.name != "Label_TapAttack")
					{
						base.transform.localScale = halfSize;
					}
				}
			}
			else
			{
				base.transform.localScale = halfSize;
			}
			GetComponent<UILabel>().font = Localization.instance.fonts[0];
			break;
		// Japanese follows the Chinese branch exactly.
		case "Japanese":
			if (Application.loadedLevel != 0)
			{
				if (GameManager.instance != null)
				{
					if (!GameManager.instance.tutorial)
					{
						base.transform.localScale = halfSize;
					}
					else if (base.gameObject.name != "Label_TapAttack")
					{
						base.transform.localScale = halfSize;
					}
				}
			}
			else
			{
				base.transform.localScale = halfSize;
			}
			GetComponent<UILabel>().font = Localization.instance.fonts[0];
			break;
		// Uses the English scale and font rules, except for seven stat and character-select
		// labels.
		case "Mexico":
			if (Application.loadedLevel != 0)
			{
				if (GameManager.instance != null)
				{
					if (!GameManager.instance.tutorial)
					{
						// The seven named labels get an absolute scale of 30 on each axis, not one
						// relative to normalSize. This applies both in and out of the tutorial, so
						// Label_TapAttack is the only label the tutorial leaves untouched.
						if (base.gameObject.name == "Label_HighestScore" || base.gameObject.name == "Label_MostCoins" || base.gameObject.name == "Label_MostKills" || base.gameObject.name == "Label_TotalGames" || base.gameObject.name == "Label_TotalCoins" || base.gameObject.name == "Label_TotalKills" || base.gameObject.name == "Label_SelectChar")
						{
							base.transform.localScale = new Vector3(30f, 30f, 30f);
						}
						else
						{
							base.transform.localScale = normalSize;
						}
					}
					else if (base.gameObject.name == "Label_HighestScore" || base.gameObject.name == "Label_MostCoins" || base.gameObject.name == "Label_MostKills" || base.gameObject.name == "Label_TotalGames" || base.gameObject.name == "Label_TotalCoins" || base.gameObject.name == "Label_TotalKills" || base.gameObject.name == "Label_SelectChar")
					{
						base.transform.localScale = new Vector3(30f, 30f, 30f);
					}
					else if (base.gameObject.name != "Label_TapAttack")
					{
						base.transform.localScale = normalSize;
					}
				}
			}
			else
			{
				base.transform.localScale = normalSize;
			}
			if (fontType == eFont.Default)
			{
				GetComponent<UILabel>().font = Localization.instance.fonts[0];
			}
			if (fontType == eFont.Title)
			{
				GetComponent<UILabel>().font = Localization.instance.fonts[1];
			}
			if (fontType == eFont.Menu)
			{
				GetComponent<UILabel>().font = Localization.instance.fonts[2];
			}
			break;
		// Spanish repeats the Mexico rules: a fixed scale of 30 for the seven named labels,
		// normalSize for the rest, and fonts chosen by fontType.
		case "Spanish":
			if (Application.loadedLevel != 0)
			{
				if (GameManager.instance != null)
				{
					if (!GameManager.instance.tutorial)
					{
						if (base.gameObject.name == "Label_HighestScore" || base.gameObject.name == "Label_MostCoins" || base.gameObject.name == "Label_MostKills" || base.gameObject.name == "Label_TotalGames" || base.gameObject.name == "Label_TotalCoins" || base.gameObject.name == "Label_TotalKills" || base.gameObject.name == "Label_SelectChar")
						{
							base.transform.localScale = new Vector3(30f, 30f, 30f);
						}
						else
						{
							base.transform.localScale = normalSize;
						}
					}
					else if (base.gameObject.name == "Label_HighestScore" || base.gameObject.name == "Label_MostCoins" || base.gameObject.name == "Label_MostKills" || base.gameObject.name == "Label_TotalGames" || base.gameObject.name == "Label_TotalCoins" || base.gameObject.name == "Label_TotalKills" || base.gameObject.name == "Label_SelectChar")
					{
						base.transform.localScale = new Vector3(30f, 30f, 30f);
					}
					else if (base.gameObject.name != "Label_TapAttack")
					{
						base.transform.localScale = normalSize;
					}
				}
			}
			else
			{
				base.transform.localScale = normalSize;
			}
			if (fontType == eFont.Default)
			{
				GetComponent<UILabel>().font = Localization.instance.fonts[0];
			}
			if (fontType == eFont.Title)
			{
				GetComponent<UILabel>().font = Localization.instance.fonts[1];
			}
			if (fontType == eFont.Menu)
			{
				GetComponent<UILabel>().font = Localization.instance.fonts[2];
			}
			break;
		// Same as Mexico, except that in scenes other than 0 Label_Reward is never reset to
		// normalSize, in or out of the tutorial, so it keeps its current scale there.
		case "French":
			if (Application.loadedLevel != 0)
			{
				if (GameManager.instance != null)
				{
					if (!GameManager.instance.tutorial)
					{
						if (base.gameObject.name == "Label_HighestScore" || base.gameObject.name == "Label_MostCoins" || base.gameObject.name == "Label_MostKills" || base.gameObject.name == "Label_TotalGames" || base.gameObject.name == "Label_TotalCoins" || base.gameObject.name == "Label_TotalKills" || base.gameObject.name == "Label_SelectChar")
						{
							base.transform.localScale = new Vector3(30f, 30f, 30f);
						}
						else if (base.gameObject.name != "Label_Reward")
						{
							base.transform.localScale = normalSize;
						}
					}
					else if (base.gameObject.name == "Label_HighestScore" || base.gameObject.name == "Label_MostCoins" || base.gameObject.name == "Label_MostKills" || base.gameObject.name == "Label_TotalGames" || base.gameObject.name == "Label_TotalCoins" || base.gameObject.name == "Label_TotalKills" || base.gameObject.name == "Label_SelectChar")
					{
						base.transform.localScale = new Vector3(30f, 30f, 30f);
					}
					else if (base.gameObject.name != "Label_TapAttack" && base.gameObject.name != "Label_Reward")
					{
						base.transform.localScale = normalSize;
					}
				}
			}
			else
			{
				base.transform.localScale = normalSize;
			}
			if (fontType == eFont.Default)
			{
				GetComponent<UILabel>().font = Localization.instance.fonts[0];
			}
			if (fontType == eFont.Title)
			{
				GetComponent<UILabel>().font = Localization.instance.fonts[1];
			}
			if (fontType == eFont.Menu)
			{
				GetComponent<UILabel>().font = Localization.instance.fonts[2];
			}
			break;
		// German repeats the Mexico rules.
		case "German":
			if (Application.loadedLevel != 0)
			{
				if (GameManager.instance != null)
				{
					if (!GameManager.instance.tutorial)
					{
						if (base.gameObject.name == "Label_HighestScore" || base.gameObject.name == "Label_MostCoins" || base.gameObject.name == "Label_MostKills" || base.gameObject.name == "Label_TotalGames" || base.gameObject.name == "Label_TotalCoins" || base.gameObject.name == "Label_TotalKills" || base.gameObject.name == "Label_SelectChar")
						{
							base.transform.localScale = new Vector3(30f, 30f, 30f);
						}
						else
						{
							base.transform.localScale = normalSize;
						}
					}
					else if (base.gameObject.name == "Label_HighestScore" || base.gameObject.name == "Label_MostCoins" || base.gameObject.name == "Label_MostKills" || base.gameObject.name == "Label_TotalGames" || base.gameObject.name == "Label_TotalCoins" || base.gameObject.name == "Label_TotalKills" || base.gameObject.name == "Label_SelectChar")
					{
						base.transform.localScale = new Vector3(30f, 30f, 30f);
					}
					else if (base.gameObject.name != "Label_TapAttack")
					{
						base.transform.localScale = normalSize;
					}
				}
			}
			else
			{
				base.transform.localScale = normalSize;
			}
			if (fontType == eFont.Default)
			{
				GetComponent<UILabel>().font = Localization.instance.fonts[0];
			}
			if (fontType == eFont.Title)
			{
				GetComponent<UILabel>().font = Localization.instance.fonts[1];
			}
			if (fontType == eFont.Menu)
			{
				GetComponent<UILabel>().font = Localization.instance.fonts[2];
			}
			break;
		// Italian repeats the Mexico rules.
		case "Italian":
			if (Application.loadedLevel != 0)
			{
				if (GameManager.instance != null)
				{
					if (!GameManager.instance.tutorial)
					{
						if (base.gameObject.name == "Label_HighestScore" || base.gameObject.name == "Label_MostCoins" || base.gameObject.name == "Label_MostKills" || base.gameObject.name == "Label_TotalGames" || base.gameObject.name == "Label_TotalCoins" || base.gameObject.name == "Label_TotalKills" || base.gameObject.name == "Label_SelectChar")
						{
							base.transform.localScale = new Vector3(30f, 30f, 30f);
						}
						else
						{
							base.transform.localScale = normalSize;
						}
					}
					else if (base.gameObject.name == "Label_HighestScore" || base.gameObject.name == "Label_MostCoins" || base.gameObject.name == "Label_MostKills" || base.gameObject.name == "Label_TotalGames" || base.gameObject.name == "Label_TotalCoins" || base.gameObject.name == "Label_TotalKills" || base.gameObject.name == "Label_SelectChar")
					{
						base.transform.localScale = new Vector3(30f, 30f, 30f);
					}
					else if (base.gameObject.name != "Label_TapAttack")
					{
						base.transform.localScale = normalSize;
					}
				}
			}
			else
			{
				base.transform.localScale = normalSize;
			}
			if (fontType == eFont.Default)
			{
				GetComponent<UILabel>().font = Localization.instance.fonts[0];
			}
			if (fontType == eFont.Title)
			{
				GetComponent<UILabel>().font = Localization.instance.fonts[1];
			}
			if (fontType == eFont.Menu)
			{
				GetComponent<UILabel>().font = Localization.instance.fonts[2];
			}
			break;
		}
	}
}
