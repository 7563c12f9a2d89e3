/*
 * Switches the game's screens on and off by name and equips the active character's saved armor and
 * weapon models when the scene starts. Saved choices and totals are read from PlayerPrefs under
 * keys that end in the active player name from GameManager, so SetPrefs must seed the defaults
 * before the equip methods read them. The game-over flow is a chain of coroutines:
 * EnableGameOverUI picks one panel and, on a plain loss, starts StartGameOverSequence. That
 * sequence counts up the score, then the coins, then the XP, and ends with either a new-high-score
 * banner or a level-up reward that writes the new coin or gem total back to PlayerPrefs. The
 * tutorial moves forward one step per EnableTutorialObjects call, and it shares the fadeObject
 * fields with the two fade coroutines.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
 
public class UIManager : MonoBehaviour 
{
	/// <summary>
	/// Assigned in Awake, so other scripts can reach the manager from their Start onward. If
	/// several UIManagers wake, the last one assigned is kept.
	/// </summary>
	public static UIManager instance;
	/// <summary>
	/// Each Enable/Disable method finds its screen by comparing every entry's GameObject name with
	/// a literal such as "UI_Game" or "UI_Menu". Renaming a panel in the scene therefore breaks its
	/// toggle without any error, and a null entry throws during the scan.
	/// </summary>
	public GameObject[] UIPanels;
	public Transform panelGameOver;
	public Transform gameOverStartPosition;
	public Transform gameOverEndPosition;
	public Transform pauseStartPosition;
	public Transform pauseEndPosition;
	public Transform panelPauseButtons;
	public Transform panelLevelUp;
	/// <summary>
	/// LowerLevelUp enables exactly one of the labels at indices 0, 1 and 2 and disables the other
	/// two, choosing by game mode and boss state.
	/// </summary>
	public UILabel[] levelUpLabels;
	public GameObject[] tutorialObjects;
	/// <summary>
	/// Step counter that EnableTutorialObjects raises by one on every call. The fade coroutines
	/// also read it, because step 4 fades a renderer material instead of a UISprite.
	/// </summary>
	public int tutorialCount;
	/// <summary>
	/// While set, EnableGameOverUI shows the game-over screen even during the tutorial. CountDown
	/// clears it when play resumes.
	/// </summary>
	public bool resumeTutorial;
	/// <summary>
	/// Scratch colours that FadeInUI and FadeOutUI rebuild every frame. They are fields only so the
	/// two coroutines can share them.
	/// </summary>
	Color startColor;
	Color startColor2;
	Color startColor3;
	Color endColor;
	Color endColor2;
	Color endColor3;
	/// <summary>
	/// Targets of the current fade, set by a tutorial step before it starts FadeInUI. fadeObject1
	/// must carry a UILabel and is never null-checked; fadeObject2 and fadeObject3 may be null and
	/// are then skipped.
	/// </summary>
	GameObject fadeObject1;
	GameObject fadeObject2;
	GameObject fadeObject3;
	/// <summary>
	/// One buy-prompt label per lockable ability, so index n belongs to ability slot n+1.
	/// </summary>
	public UILabel[] abilityBuyNowLabels;
	/// <summary>
	/// Detail labels for abilities 1 to 5, grouped in the order used by EnableAbilitiesUI: 0–2,
	/// 3–5, 6–7, 8–10 and 11–12.
	/// </summary>
	public GameObject[] abilityLabels;
	public GameObject[] abilityLabels_Level;
	/// <summary>
	/// Slots 1 to 5 can be locked. Each slot's collider gates taps, and the UISprite on its first
	/// child is tinted white once the slot is unlocked.
	/// </summary>
	public GameObject[] abilityButtons;
	public GameObject[] abilityTitles;
	public string[] titleString = new string[]
	{ "Label_Title1", "Label_Title2", "Label_Title3", "Label_Title4", "Label_Title5",
	  "Label_Title6", "Label_Title7", "Label_Title8", "Label_Title9", "Label_Title10",
	  "Label_Title11", "Label_Title12", "Label_Title13", "Label_Title14", "Label_Title15",
	  "Label_Title16", "Label_Title17", "Label_Title18", "Label_Title19", "Label_Title20"};
	/// <summary>
	/// Status labels in the same slot order as the RageAbility switch: Protection, FrenziedBlade,
	/// KingOfThieves, SwiftRunner, FavorOfGods, Faedora.
	/// </summary>
	public UILabel[] ability;
	public Camera abilityCam;
	public Transform abilityViewCam;
	public GameObject abilitySetPanel;
	public UILabel abilitySetLabel;
	public string newAbility;
	public GameObject[] abilityParticles;
	public Collider[] abilityButtonColliders;
	/// <summary>
	/// EnableArmorUI hides index 0 and EnableWeaponsUI hides index 2 each time their screen opens.
	/// </summary>
	public GameObject[] locks;
	public int armorCountSting;
	public int armorCountLioness;
	public GameObject[] armorLabels;
	public GameObject[] iconArmor;
	public GameObject[] characterIcon;
	public int positionInt;
	public UILabel characterTitle;
	/// <summary>
	/// Armor models per character, one per armor index from 0 to 2. EquipCurrentArmor keeps only
	/// the chosen one active and hands its Animation to Player_Controller.
	/// </summary>
	public GameObject[] playerArmorS;
	public GameObject[] playerArmorL;
	public GameObject[] armorUpgrades;
	public Camera armorCam;
	public GameObject armorParticle;
	public Collider[] armorButtonColliders;
	/// <summary>
	/// EnableWeaponsUI compares this weapon index with the saved current weapon to decide whether
	/// to show "Equipped".
	/// </summary>
	public int weaponCount;
	public GameObject weaponLabelLevel;
	public GameObject[] weapons;
	/// <summary>
	/// There is one weapon array per armor model, and the digit names the armor index plus one. The
	/// S arrays hold one weapon per weapon index from 0 to 5. The L arrays hold a pair at elements
	/// 2n and 2n+1, so Lioness weapon 3 uses elements 6 and 7.
	/// </summary>
	public GameObject[] playerWeapons_S1;
	public GameObject[] playerWeapons_S2;
	public GameObject[] playerWeapons_S3;
	public GameObject[] playerWeapons_L1;
	public GameObject[] playerWeapons_L2;
	public GameObject[] playerWeapons_L3;
	public UILabel[] weaponLabels;
	public GameObject weaponParticle;
	public UICheckbox checkBox;
	public UICheckbox checkBoxGraphics;
	/// <summary>
	/// Slider 0 is sensitivity, 1 is music volume and 2 is sound volume, as loaded by Options.
	/// </summary>
	public UISlider[] optionSliders;
	public GameObject[] optionsPanels;
	public GameObject[] statLabels;
	/// <summary>
	/// Index 0 is shown when only canShowGem is set, 1 for the plain results, 2 for revive and 3
	/// for canGetGem. Index 5 is the level-up reward panel and 6 is the new-high-score banner.
	/// </summary>
	public GameObject[] gameOverPanels;
	/// <summary>
	/// Index 0 is the gem total label, 1 the coin total label, 2 the score label and 3 the run-coin
	/// label. Index 4 is the XP slider, 7 the XP percent label, and 5 and 6 stay hidden until the
	/// count-up sequence ends.
	/// </summary>
	public GameObject[] gameOverAssets;
	/// <summary>
	/// Index 0 is the level-up message, 1 the floating "xN" amount, and 2, 3 and 4 are the reward
	/// group, coin icon and gem icon shown per level.
	/// </summary>
	public GameObject[] levelUpAssets;
	/// <summary>
	/// EnableGameOverUI reads these three flags to choose the panel, and canGetGem wins over
	/// revive. CountDown clears revive after a resume.
	/// </summary>
	public bool canShowGem;
	public UILabel countDownNumber;
	public bool revive;
	public bool canGetGem;
	public GameObject[] pauseUIPanel;
	public GameObject[] pauseButtons;
	public GameObject[] challengePanel;
	GameObject player;
	public GameObject choosePlayer;
	public GameObject[] newGameAssets;
	
	public GameObject[] mainUIAssets;
	public GameObject[] mainUIPanels;
	public UILabel[] storeIAPLabels;
	public UILabel[] purchaseMessage;
	public UILabel[] purchaseTitle;
	
	public Transform[] storeAssets;
	
	/// <summary>
	/// Set once in Start from exact pixel sizes, with width as the short edge. A screen whose size
	/// is not listed leaves every flag false. Some flags also cover listed scaled sizes; for
	/// example, 1536x2048 sets is1024x768.
	/// </summary>
	public bool is960x640;
	public bool is1136x640;
	public bool is1024x768;
	public bool is600x1024;
	public bool is1200x1920;
	public bool is720x1280;
	public bool is480x800;
	public UISprite languageIcon;
	
	public GameObject[] bannerAdUI;
	
	/// <summary>
	/// Awake runs before any Start, so the singleton exists before other scripts' Start methods
	/// call into it.
	/// </summary>
	void Awake()
	{	
		instance = this;
	}
	
	// Use this for initialization
	void Start () 
	{
		// Width here is the short edge, so a 640x960 portrait screen sets is960x640 and a 640x1136
		// screen sets is1136x640.
		if(Screen.width == 640 && Screen.height == 960)
			is960x640 = true;	
		if(Screen.width == 640 && Screen.height == 1136)
			is1136x640 = true;
		if((Screen.width == 768 && Screen.height == 1024) || 
           (Screen.width == 1536 && Screen.height == 2048))
			is1024x768 = true;	
		if(Screen.width == 600 && Screen.height == 1024)
			is600x1024 = true;
		if((Screen.width == 1200 && Screen.height == 1920) ||
			(Screen.width == 800 && Screen.height == 1280) ||
			(Screen.width == 1600 && Screen.height == 2560) ||
            (Screen.width == 900 && Screen.height == 1440))
			is1200x1920 = true;
		if((Screen.width == 720 && Screen.height == 1280) ||
			(Screen.width == 1080 && Screen.height == 1920) ||
			(Screen.width == 540 && Screen.height == 960) ||
			(Screen.width == 810 && Screen.height == 1440) ||
			(Screen.width == 480 && Screen.height == 854))
			is720x1280 = true;
		if(Screen.width == 480 && Screen.height == 800)
			is480x800 = true;
		
			
		// The player is found by tag only once. EquipCurrentArmor dereferences this reference, so
		// the lookup must come first and an object tagged Player must exist in the scene.
		player = GameObject.FindWithTag("Player");
		
		choosePlayer.SetActive(false);
		// Armor is equipped before the weapon because EquipCurrentWeapon reads CurrentArmor_ to
		// choose which armor model's weapon array to enable.
		EquipCurrentArmor();
		EquipCurrentWeapon();
	}
	
	/// <summary>
	/// Writes defaults only where a key is missing: current armor 0, current weapon 0, and the
	/// ownership flags Armor0_ and Weapon0_ set to 1, all for the active player. The rage ability
	/// is always reset to Protection, both in PlayerPrefs and in RageManager, even if another
	/// ability was chosen earlier.
	/// </summary>
	public void SetPrefs()
	{
		if(!PlayerPrefs.HasKey("CurrentArmor_" + GameManager.instance.activePlayer))
		{
			PlayerPrefs.SetInt("CurrentArmor_" + GameManager.instance.activePlayer, 0);	
		}
		if(!PlayerPrefs.HasKey("Armor0_" + GameManager.instance.activePlayer))
		{
			PlayerPrefs.SetInt("Armor0_" + GameManager.instance.activePlayer, 1);	
		}
		if(!PlayerPrefs.HasKey("CurrentWeapon_" + GameManager.instance.activePlayer))
		{
			PlayerPrefs.SetInt("CurrentWeapon_" + GameManager.instance.activePlayer, 0);	
		}
		if(!PlayerPrefs.HasKey("Weapon0_" + GameManager.instance.activePlayer))
		{
			PlayerPrefs.SetInt("Weapon0_" + GameManager.instance.activePlayer, 1);	
		}
		PlayerPrefs.SetString("RageAbility", "Protection");
		RageManager.instance.rageAbility = "Protection";
	}
	
	/// <summary>
	/// Reads CurrentArmor_ for the active player and shows that armor index. Every other armor
	/// model of both characters is hidden, then Player_Controller's sting or lioness Animation is
	/// pointed at the shown model and its animations are re-cached. A stored value outside 0–2
	/// matches no case and changes nothing.
	/// </summary>
	public void EquipCurrentArmor()
	{
		if(PlayerPrefs.HasKey("CurrentArmor_" + GameManager.instance.activePlayer))
		{
			// For example, Lioness with CurrentArmor_Lioness = 2 hides playerArmorL[0],
			// playerArmorL[1] and all of playerArmorS, then shows playerArmorL[2].
			switch(PlayerPrefs.GetInt("CurrentArmor_" + GameManager.instance.activePlayer))
			{
			case 0:
				if(GameManager.instance.activePlayer == "Sting")
				{
					foreach(GameObject go in playerArmorS)
					{
						if(playerArmorS[0] != go)
							go.SetActive(false);
					}
					foreach(GameObject go in playerArmorL)
					{
						go.SetActive(false);
					}
					playerArmorS[0].SetActive(true);	
					// The Animation field is set before CacheAnimations runs, so that call sees
					// the model that has just been shown.
					player.GetComponent<Player_Controller>().sting = playerArmorS[0].animation;
					player.GetComponent<Player_Controller>().CacheAnimations();
				}
				else if(GameManager.instance.activePlayer == "Lioness")
				{
					foreach(GameObject go in playerArmorL)
					{
						if(playerArmorL[0] != go)
							go.SetActive(false);
					}
					foreach(GameObject go in playerArmorS)
					{
						go.SetActive(false);
					}
					playerArmorL[0].SetActive(true);	
					player.GetComponent<Player_Controller>().lioness = playerArmorL[0].animation;
					player.GetComponent<Player_Controller>().CacheAnimations();
				}
				break;
			case 1:
				if(GameManager.instance.activePlayer == "Sting")
				{
					foreach(GameObject go in playerArmorS)
					{
						if(playerArmorS[1] != go)
							go.SetActive(false);
					}
					foreach(GameObject go in playerArmorL)
					{
						go.SetActive(false);
					}
					playerArmorS[1].SetActive(true);
					player.GetComponent<Player_Controller>().sting = playerArmorS[1].animation;
					player.GetComponent<Player_Controller>().CacheAnimations();
				}
				else if(GameManager.instance.activePlayer == "Lioness")
				{
					foreach(GameObject go in playerArmorL)
					{
						if(playerArmorL[1] != go)
							go.SetActive(false);
					}
					foreach(GameObject go in playerArmorS)
					{
						go.SetActive(false);
					}
					playerArmorL[1].SetActive(true);
					player.GetComponent<Player_Controller>().lioness = playerArmorL[1].animation;
					player.GetComponent<Player_Controller>().CacheAnimations();
				}
				break;
			case 2:
				if(GameManager.instance.activePlayer == "Sting")
				{
					foreach(GameObject go in playerArmorS)
					{
						if(playerArmorS[2] != go)
							go.SetActive(false);
					}
					foreach(GameObject go in playerArmorL)
					{
						go.SetActive(false);
					}
					playerArmorS[2].SetActive(true);
					player.GetComponent<Player_Controller>().sting = playerArmorS[2].animation;
					player.GetComponent<Player_Controller>().CacheAnimations();
				}
				else if(GameManager.instance.activePlayer == "Lioness")
				{
					foreach(GameObject go in playerArmorL)
					{
						if(playerArmorL[2] != go)
							go.SetActive(false);
					}
					foreach(GameObject go in playerArmorS)
					{
						go.SetActive(false);
					}
					playerArmorL[2].SetActive(true);
					player.GetComponent<Player_Controller>().lioness = playerArmorL[2].animation;
					player.GetComponent<Player_Controller>().CacheAnimations();
				}
				break;
			}
		}
		else
		{
			// When no key is stored, armor 0 is shown. Unlike case 0 above, this path hides only
			// the same character's other armors and leaves the other character's models as they
			// were.
			if(GameManager.instance.activePlayer == "Sting")
			{
				foreach(GameObject go in playerArmorS)
				{
					if(playerArmorS[0] != go)
						go.SetActive(false);
				}
				playerArmorS[0].SetActive(true);	
				player.GetComponent<Player_Controller>().sting = playerArmorS[0].animation;
				player.GetComponent<Player_Controller>().CacheAnimations();
			}
			else if(GameManager.instance.activePlayer == "Lioness")
			{
				foreach(GameObject go in playerArmorL)
				{
					if(playerArmorL[0] != go)
						go.SetActive(false);
				}
				playerArmorL[0].SetActive(true);	
				player.GetComponent<Player_Controller>().lioness = playerArmorL[0].animation;
				player.GetComponent<Player_Controller>().CacheAnimations();
			}
		}
	}
	
	/// <summary>
	/// The stored weapon index picks the slot, and the character's stored armor picks which of the
	/// three weapon arrays to use. Sting equips one weapon and clears meleeWeaponTrail2; Lioness
	/// equips a pair and fills both static trail references on Player_Controller. Without a
	/// CurrentWeapon_ key, nothing changes.
	/// </summary>
	public void EquipCurrentWeapon()
	{
		if(PlayerPrefs.HasKey("CurrentWeapon_" + GameManager.instance.activePlayer))
		{
			switch(PlayerPrefs.GetInt("CurrentWeapon_" + GameManager.instance.activePlayer))
			{
			case 0:
				if(GameManager.instance.activePlayer == "Sting")
				{
					// The armor key is read by the literal name "CurrentArmor_Sting" rather than
					// through activePlayer. That gives the same value here only because this
					// branch runs for Sting.
					switch(PlayerPrefs.GetInt("CurrentArmor_Sting"))
					{
					case 0:
						foreach(GameObject go in playerWeapons_S1)
						{
							if(go != playerWeapons_S1[0])
								go.SetActive(false);
						}	
						playerWeapons_S1[0].SetActive(true);
						Player_Controller.meleeWeaponTrail = playerWeapons_S1[0].GetComponent<MeleeWeaponTrail>();
						// Sting holds a single weapon, so the second static trail is cleared
						// rather than left pointing at a Lioness weapon from an earlier equip.
						Player_Controller.meleeWeaponTrail2 = null;
						break;
					case 1:
						foreach(GameObject go in playerWeapons_S2)
						{
							if(go != playerWeapons_S2[0])
								go.SetActive(false);
						}
						playerWeapons_S2[0].SetActive(true);
						Player_Controller.meleeWeaponTrail = playerWeapons_S2[0].GetComponent<MeleeWeaponTrail>();
						Player_Controller.meleeWeaponTrail2 = null;
						break;
					case 2:
						foreach(GameObject go in playerWeapons_S3)
						{
							if(go != playerWeapons_S3[0])
								go.SetActive(false);
						}
						playerWeapons_S3[0].SetActive(true);
						Player_Controller.meleeWeaponTrail = playerWeapons_S3[0].GetComponent<MeleeWeaponTrail>();
						Player_Controller.meleeWeaponTrail2 = null;
						break;
					}
				}
				if(GameManager.instance.activePlayer == "Lioness")
				{
					switch(PlayerPrefs.GetInt("CurrentArmor_Lioness"))
					{
					case 0:
						foreach(GameObject go in playerWeapons_L1)
						{
							// Lioness weapon index 0 uses elements 0 and 1. Both stay active and
							// every other element of L1 is hidden.
							if(go != playerWeapons_L1[0] && go != playerWeapons_L1[1])
								go.SetActive(false);
						}	
						playerWeapons_L1[0].SetActive(true);
						playerWeapons_L1[1].SetActive(true);
						Player_Controller.meleeWeaponTrail = playerWeapons_L1[0].GetComponent<MeleeWeaponTrail>();
						Player_Controller.meleeWeaponTrail2 = playerWeapons_L1[1].GetComponent<MeleeWeaponTrail>();
						break;
					case 1:
						foreach(GameObject go in playerWeapons_L2)
						{
							if(go != playerWeapons_L2[0] && go != playerWeapons_L2[1])
								go.SetActive(false);
						}
						playerWeapons_L2[0].SetActive(true);
						playerWeapons_L2[1].SetActive(true);
						Player_Controller.meleeWeaponTrail = playerWeapons_L2[0].GetComponent<MeleeWeaponTrail>();
						Player_Controller.meleeWeaponTrail2 = playerWeapons_L2[1].GetComponent<MeleeWeaponTrail>();
						break;
					case 2:
						foreach(GameObject go in playerWeapons_L3)
						{
							if(go != playerWeapons_L3[0] && go != playerWeapons_L3[1])
								go.SetActive(false);
						}
						playerWeapons_L3[0].SetActive(true);
						playerWeapons_L3[1].SetActive(true);
						Player_Controller.meleeWeaponTrail = playerWeapons_L3[0].GetComponent<MeleeWeaponTrail>();
						Player_Controller.meleeWeaponTrail2 = playerWeapons_L3[1].GetComponent<MeleeWeaponTrail>();
						break;
					}
				}
				break;
			case 1:
				if(GameManager.instance.activePlayer == "Sting")
				{
					switch(PlayerPrefs.GetInt("CurrentArmor_Sting"))
					{
					case 0:
						foreach(GameObject go in playerWeapons_S1)
						{
							if(go != playerWeapons_S1[1])
								go.SetActive(false);
						}
						playerWeapons_S1[1].SetActive(true);
						Player_Controller.meleeWeaponTrail = playerWeapons_S1[1].GetComponent<MeleeWeaponTrail>();
						Player_Controller.meleeWeaponTrail2 = null;
						break;
					case 1:
						foreach(GameObject go in playerWeapons_S2)
						{
							if(go != playerWeapons_S2[1])
								go.SetActive(false);
						}
						playerWeapons_S2[1].SetActive(true);
						Player_Controller.meleeWeaponTrail = playerWeapons_S2[1].GetComponent<MeleeWeaponTrail>();
						Player_Controller.meleeWeaponTrail2 = null;
						break;
					case 2:
						foreach(GameObject go in playerWeapons_S3)
						{
							if(go != playerWeapons_S3[1])
								go.SetActive(false);
						}
						playerWeapons_S3[1].SetActive(true);
						Player_Controller.meleeWeaponTrail = playerWeapons_S3[1].GetComponent<MeleeWeaponTrail>();
						Player_Controller.meleeWeaponTrail2 = null;
						break;
					}
				}
				if(GameManager.instance.activePlayer == "Lioness")
				{
					switch(PlayerPrefs.GetInt("CurrentArmor_Lioness"))
					{
					case 0:
						foreach(GameObject go in playerWeapons_L1)
						{
							// Lioness weapon index 1 maps to elements 2 and 3, following the 2n
							// and 2n+1 rule.
							if(go != playerWeapons_L1[2] && go != playerWeapons_L1[3])
								go.SetActive(false);
						}	
						playerWeapons_L1[2].SetActive(true);
						playerWeapons_L1[3].SetActive(true);
						Player_Controller.meleeWeaponTrail = playerWeapons_L1[2].GetComponent<MeleeWeaponTrail>();
						Player_Controller.meleeWeaponTrail2 = playerWeapons_L1[3].GetComponent<MeleeWeaponTrail>();
						break;
					case 1:
						foreach(GameObject go in playerWeapons_L2)
						{
							if(go != playerWeapons_L2[2] && go != playerWeapons_L2[3])
								go.SetActive(false);
						}
						playerWeapons_L2[2].SetActive(true);
						playerWeapons_L2[3].SetActive(true);
						Player_Controller.meleeWeaponTrail = playerWeapons_L2[2].GetComponent<MeleeWeaponTrail>();
						Player_Controller.meleeWeaponTrail2 = playerWeapons_L2[3].GetComponent<MeleeWeaponTrail>();
						break;
					case 2:
						foreach(GameObject go in playerWeapons_L3)
						{
							if(go != playerWeapons_L3[2] && go != playerWeapons_L3[3])
								go.SetActive(false);
						}
						playerWeapons_L3[2].SetActive(true);
						playerWeapons_L3[3].SetActive(true);
						Player_Controller.meleeWeaponTrail = playerWeapons_L3[2].GetComponent<MeleeWeaponTrail>();
						Player_Controller.meleeWeaponTrail2 = playerWeapons_L3[3].GetComponent<MeleeWeaponTrail>();
						break;
					}
				}	
				break;
			case 2:
				if(GameManager.instance.activePlayer == "Sting")
				{
					switch(PlayerPrefs.GetInt("CurrentArmor_Sting"))
					{
					case 0:
						foreach(GameObject go in playerWeapons_S1)
						{
							if(go != playerWeapons_S1[2])
								go.SetActive(false);
						}
						playerWeapons_S1[2].SetActive(true);
						Player_Controller.meleeWeaponTrail = playerWeapons_S1[2].GetComponent<MeleeWeaponTrail>();
						Player_Controller.meleeWeaponTrail2 = null;
						break;
					case 1:
						foreach(GameObject go in playerWeapons_S2)
						{
							if(go != playerWeapons_S2[2])
								go.SetActive(false);
						}
						playerWeapons_S2[2].SetActive(true);
						Player_Controller.meleeWeaponTrail = playerWeapons_S2[2].GetComponent<MeleeWeaponTrail>();
						Player_Controller.meleeWeaponTrail2 = null;
						break;
					case 2:
						foreach(GameObject go in playerWeapons_S3)
						{
							if(go != playerWeapons_S3[2])
								go.SetActive(false);
						}
						playerWeapons_S3[2].SetActive(true);
						Player_Controller.meleeWeaponTrail = playerWeapons_S3[2].GetComponent<MeleeWeaponTrail>();
						Player_Controller.meleeWeaponTrail2 = null;
						break;
					}
				}
				if(GameManager.instance.activePlayer == "Lioness")
				{
					switch(PlayerPrefs.GetInt("CurrentArmor_Lioness"))
					{
					case 0:
						foreach(GameObject go in playerWeapons_L1)
						{
							// Lioness weapon index 2 maps to elements 4 and 5.
							if(go != playerWeapons_L1[4] && go != playerWeapons_L1[5])
								go.SetActive(false);
						}	
						playerWeapons_L1[4].SetActive(true);
						playerWeapons_L1[5].SetActive(true);
						Player_Controller.meleeWeaponTrail = playerWeapons_L1[4].GetComponent<MeleeWeaponTrail>();
						Player_Controller.meleeWeaponTrail2 = playerWeapons_L1[5].GetComponent<MeleeWeaponTrail>();
						break;
					case 1:
						foreach(GameObject go in playerWeapons_L2)
						{
							if(go != playerWeapons_L2[4] && go != playerWeapons_L2[5])
								go.SetActive(false);
						}
						playerWeapons_L2[4].SetActive(true);
						playerWeapons_L2[5].SetActive(true);
						Player_Controller.meleeWeaponTrail = playerWeapons_L2[4].GetComponent<MeleeWeaponTrail>();
						Player_Controller.meleeWeaponTrail2 = playerWeapons_L2[5].GetComponent<MeleeWeaponTrail>();
						break;
					case 2:
						foreach(GameObject go in playerWeapons_L3)
						{
							if(go != playerWeapons_L3[4] && go != playerWeapons_L3[5])
								go.SetActive(false);
						}
						playerWeapons_L3[4].SetActive(true);
						playerWeapons_L3[5].SetActive(true);
						Player_Controller.meleeWeaponTrail = playerWeapons_L3[4].GetComponent<MeleeWeaponTrail>();
						Player_Controller.meleeWeaponTrail2 = playerWeapons_L3[5].GetComponent<MeleeWeaponTrail>();
						break;
					}	
				}
				break;
			case 3:
				if(GameManager.instance.activePlayer == "Sting")
				{
					switch(PlayerPrefs.GetInt("CurrentArmor_Sting"))
					{
					case 0:
						foreach(GameObject go in playerWeapons_S1)
						{
							if(go != playerWeapons_S1[3])
								go.SetActive(false);
						}
						playerWeapons_S1[3].SetActive(true);
						Player_Controller.meleeWeaponTrail = playerWeapons_S1[3].GetComponent<MeleeWeaponTrail>();
						Player_Controller.meleeWeaponTrail2 = null;
						break;
					case 1:
						foreach(GameObject go in playerWeapons_S2)
						{
							if(go != playerWeapons_S2[3])
								go.SetActive(false);
						}
						playerWeapons_S2[3].SetActive(true);
						Player_Controller.meleeWeaponTrail = playerWeapons_S2[3].GetComponent<MeleeWeaponTrail>();
						Player_Controller.meleeWeaponTrail2 = null;
						break;
					case 2:
						foreach(GameObject go in playerWeapons_S3)
						{
							if(go != playerWeapons_S3[3])
								go.SetActive(false);
						}
						playerWeapons_S3[3].SetActive(true);
						Player_Controller.meleeWeaponTrail = playerWeapons_S3[3].GetComponent<MeleeWeaponTrail>();
						Player_Controller.meleeWeaponTrail2 = null;
						break;
					}
				}
				if(GameManager.instance.activePlayer == "Lioness")
				{
					switch(PlayerPrefs.GetInt("CurrentArmor_Lioness"))
					{
					case 0:
						foreach(GameObject go in playerWeapons_L1)
						{
							if(go != playerWeapons_L1[6] && go != playerWeapons_L1[7])
								go.SetActive(false);
						}	
						playerWeapons_L1[6].SetActive(true);
						playerWeapons_L1[7].SetActive(true);
						Player_Controller.meleeWeaponTrail = playerWeapons_L1[6].GetComponent<MeleeWeaponTrail>();
						Player_Controller.meleeWeaponTrail2 = playerWeapons_L1[7].GetComponent<MeleeWeaponTrail>();
						break;
					case 1:
						foreach(GameObject go in playerWeapons_L2)
						{
							if(go != playerWeapons_L2[6] && go != playerWeapons_L2[7])
								go.SetActive(false);
						}
						playerWeapons_L2[6].SetActive(true);
						playerWeapons_L2[7].SetActive(true);
						Player_Controller.meleeWeaponTrail = playerWeapons_L2[6].GetComponent<MeleeWeaponTrail>();
						Player_Controller.meleeWeaponTrail2 = playerWeapons_L2[7].GetComponent<MeleeWeaponTrail>();
						break;
					case 2:
						foreach(GameObject go in playerWeapons_L3)
						{
							if(go != playerWeapons_L3[6] && go != playerWeapons_L3[7])
								go.SetActive(false);
						}
						playerWeapons_L3[6].SetActive(true);
						playerWeapons_L3[7].SetActive(true);
						Player_Controller.meleeWeaponTrail = playerWeapons_L3[6].GetComponent<MeleeWeaponTrail>();
						Player_Controller.meleeWeaponTrail2 = playerWeapons_L3[7].GetComponent<MeleeWeaponTrail>();
						break;
					}	
				}
				break;
			case 4:
				if(GameManager.instance.activePlayer == "Sting")
				{
					switch(PlayerPrefs.GetInt("CurrentArmor_Sting"))
					{
					case 0:
						foreach(GameObject go in playerWeapons_S1)
						{
							if(go != playerWeapons_S1[4])
								go.SetActive(false);
						}
						playerWeapons_S1[4].SetActive(true);
						Player_Controller.meleeWeaponTrail = playerWeapons_S1[4].GetComponent<MeleeWeaponTrail>();
						Player_Controller.meleeWeaponTrail2 = null;
						break;
					case 1:
						foreach(GameObject go in playerWeapons_S2)
						{
							if(go != playerWeapons_S2[4])
								go.SetActive(false);
						}
						playerWeapons_S2[4].SetActive(true);
						Player_Controller.meleeWeaponTrail = playerWeapons_S2[4].GetComponent<MeleeWeaponTrail>();
						Player_Controller.meleeWeaponTrail2 = null;
						break;
					case 2:
						foreach(GameObject go in playerWeapons_S3)
						{
							if(go != playerWeapons_S3[4])
								go.SetActive(false);
						}
						playerWeapons_S3[4].SetActive(true);
						Player_Controller.meleeWeaponTrail = playerWeapons_S3[4].GetComponent<MeleeWeaponTrail>();
						Player_Controller.meleeWeaponTrail2 = null;
						break;
					}
				}
				if(GameManager.instance.activePlayer == "Lioness")
				{
					switch(PlayerPrefs.GetInt("CurrentArmor_Lioness"))
					{
					case 0:
						foreach(GameObject go in playerWeapons_L1)
						{
							if(go != playerWeapons_L1[8] && go != playerWeapons_L1[9])
								go.SetActive(false);
						}	
						playerWeapons_L1[8].SetActive(true);
						playerWeapons_L1[9].SetActive(true);
						Player_Controller.meleeWeaponTrail = playerWeapons_L1[8].GetComponent<MeleeWeaponTrail>();
						Player_Controller.meleeWeaponTrail2 = playerWeapons_L1[9].GetComponent<MeleeWeaponTrail>();
						break;
					case 1:
						foreach(GameObject go in playerWeapons_L2)
						{
							if(go != playerWeapons_L2[8] && go != playerWeapons_L2[9])
								go.SetActive(false);
						}
						playerWeapons_L2[8].SetActive(true);
						playerWeapons_L2[9].SetActive(true);
						Player_Controller.meleeWeaponTrail = playerWeapons_L2[8].GetComponent<MeleeWeaponTrail>();
						Player_Controller.meleeWeaponTrail2 = playerWeapons_L2[9].GetComponent<MeleeWeaponTrail>();
						break;
					case 2:
						foreach(GameObject go in playerWeapons_L3)
						{
							if(go != playerWeapons_L3[8] && go != playerWeapons_L3[9])
								go.SetActive(false);
						}
						playerWeapons_L3[8].SetActive(true);
						playerWeapons_L3[9].SetActive(true);
						Player_Controller.meleeWeaponTrail = playerWeapons_L3[8].GetComponent<MeleeWeaponTrail>();
						Player_Controller.meleeWeaponTrail2 = playerWeapons_L3[9].GetComponent<MeleeWeaponTrail>();
						break;
					}	
				}	
				break;
			case 5:
				if(GameManager.instance.activePlayer == "Sting")
				{
					switch(PlayerPrefs.GetInt("CurrentArmor_Sting"))
					{
					case 0:
						foreach(GameObject go in playerWeapons_S1)
						{
							if(go != playerWeapons_S1[5])
								go.SetActive(false);
						}
						playerWeapons_S1[5].SetActive(true);
						Player_Controller.meleeWeaponTrail = playerWeapons_S1[5].GetComponent<MeleeWeaponTrail>();
						Player_Controller.meleeWeaponTrail2 = null;
						break;
					case 1:
						foreach(GameObject go in playerWeapons_S2)
						{
							if(go != playerWeapons_S2[5])
								go.SetActive(false);
						}
						playerWeapons_S2[5].SetActive(true);
						Player_Controller.meleeWeaponTrail = playerWeapons_S2[5].GetComponent<MeleeWeaponTrail>();
						Player_Controller.meleeWeaponTrail2 = null;
						break;
					case 2:
						foreach(GameObject go in playerWeapons_S3)
						{
							if(go != playerWeapons_S3[5])
								go.SetActive(false);
						}
						playerWeapons_S3[5].SetActive(true);
						Player_Controller.meleeWeaponTrail = playerWeapons_S3[5].GetComponent<MeleeWeaponTrail>();
						Player_Controller.meleeWeaponTrail2 = null;
						break;
					}
				}
				if(GameManager.instance.activePlayer == "Lioness")
				{
					switch(PlayerPrefs.GetInt("CurrentArmor_Lioness"))
					{
					case 0:
						foreach(GameObject go in playerWeapons_L1)
						{
							// Lioness weapon index 5 maps to elements 10 and 11, so each L array
							// needs at least twelve entries.
							if(go != playerWeapons_L1[10] && go != playerWeapons_L1[11])
								go.SetActive(false);
						}	
						playerWeapons_L1[10].SetActive(true);
						playerWeapons_L1[11].SetActive(true);
						Player_Controller.meleeWeaponTrail = playerWeapons_L1[10].GetComponent<MeleeWeaponTrail>();
						Player_Controller.meleeWeaponTrail2 = playerWeapons_L1[11].GetComponent<MeleeWeaponTrail>();
						break;
					case 1:
						foreach(GameObject go in playerWeapons_L2)
						{
							if(go != playerWeapons_L2[10] && go != playerWeapons_L2[11])
								go.SetActive(false);
						}
						playerWeapons_L2[10].SetActive(true);
						playerWeapons_L2[11].SetActive(true);
						Player_Controller.meleeWeaponTrail = playerWeapons_L2[10].GetComponent<MeleeWeaponTrail>();
						Player_Controller.meleeWeaponTrail2 = playerWeapons_L2[11].GetComponent<MeleeWeaponTrail>();
						break;
					case 2:
						foreach(GameObject go in playerWeapons_L3)
						{
							if(go != playerWeapons_L3[10] && go != playerWeapons_L3[11])
								go.SetActive(false);
						}
						playerWeapons_L3[10].SetActive(true);
						playerWeapons_L3[11].SetActive(true);
						Player_Controller.meleeWeaponTrail = playerWeapons_L3[10].GetComponent<MeleeWeaponTrail>();
						Player_Controller.meleeWeaponTrail2 = playerWeapons_L3[11].GetComponent<MeleeWeaponTrail>();
						break;
					}	
				}
				break;
			}
		}
	}
	
	/// <summary>
	/// Like every Enable/Disable pair in this class, it scans all of UIPanels and toggles only
	/// entries whose name matches. Other screens are left alone, so callers must pair the Enable
	/// and Disable calls themselves.
	/// </summary>
	public void EnableGameUI()
	{
		foreach(GameObject go in UIPanels)
		{
			if(go.name == "UI_Game")
				go.SetActive(true);	
		}
	}
	
	public void DisableGameUI()
	{
		foreach(GameObject go in UIPanels)
		{
			if(go.name == "UI_Game")
				go.SetActive(false);	
		}
	}
	
	public void EnableCutsceneUI()
	{
		foreach(GameObject go in UIPanels)
		{
			if(go.name == "UI_Cutscene")
				go.SetActive(true);	
		}
	}
	
	public void DisableCutsceneUI()
	{
		foreach(GameObject go in UIPanels)
		{
			if(go.name == "UI_Cutscene")
				go.SetActive(false);	
		}
	}
	
	/// <summary>
	/// During the tutorial the screen appears only when resumeTutorial is set; otherwise
	/// GameManager's ReviveTutorial coroutine starts instead. The panel is chosen in this order:
	/// plain results when no flag is set, the gem offer when only canShowGem is set, the canGetGem
	/// panel whenever that flag is set, and the revive panel otherwise.
	/// </summary>
	public void EnableGameOverUI()
	{
		if(!GameManager.instance.tutorial || (GameManager.instance.tutorial && resumeTutorial))
		{	
			foreach(GameObject go in UIPanels)
			{
				if(go.name == "UI_GameOver")
					go.SetActive(true);	
			}
			
			if(!canShowGem && !revive && !canGetGem)
			{				
				// The chosen panel is activated first, and the loop then hides every other panel
				// by reference, so the chosen one stays on.
				gameOverPanels[1].SetActive(true);
				foreach(GameObject go in gameOverPanels)
				{
					if(go != gameOverPanels[1])
						go.SetActive(false);	
				}
				// The total labels start at the saved totals. A later level-up reward counts up
				// from these same values.
				gameOverAssets[0].GetComponent<UILabel>().text = PlayerPrefs.GetInt("GemTotal").ToString();
				gameOverAssets[1].GetComponent<UILabel>().text = PlayerPrefs.GetInt("CoinTotal").ToString();
				// Only the plain-results path runs the chain that counts up score, coins and XP.
				StartCoroutine(StartGameOverSequence());
			}
			else if(canShowGem && !revive && !canGetGem)
			{
				gameOverPanels[0].SetActive(true);
				foreach(GameObject go in gameOverPanels)
				{
					if(go != gameOverPanels[0])
						go.SetActive(false);	
				}
			}
			else if(canGetGem)
			{
				gameOverPanels[3].SetActive(true);
				IAP_Manager.instance.CachePrefs();
				foreach(GameObject go in gameOverPanels)
				{
					if(go != gameOverPanels[3])
						go.SetActive(false);	
				}
			}
			else if(revive)
			{			
				gameOverPanels[2].SetActive(true);
				foreach(GameObject go in gameOverPanels)
				{
					if(go != gameOverPanels[2])
						go.SetActive(false);	
				}
			}
		}
		else
		{
            // Started by name on GameManager, so the coroutine runs on that object and can be
            // stopped there by the same name.
            GameManager.instance.StartCoroutine("ReviveTutorial");
		}
	}
	
	public void DisableGameOverUI()
	{
		foreach(GameObject go in UIPanels)
		{
			if(go.name == "UI_GameOver")
				go.SetActive(false);	
		}
	}
	
	/// <summary>
	/// Shows UI_Main, its first sub-panel and every main asset except index 3, and hides
	/// mainUIPanels[1], the sub-panel that EnableLocalizationUI shows. Calling it therefore also
	/// leaves the language view.
	/// </summary>
	public void EnableMainUI()
	{
		foreach(GameObject go in UIPanels)
		{
			if(go.name == "UI_Main")
				go.SetActive(true);	
		}
		if(!mainUIPanels[0].activeSelf)
			mainUIPanels[0].SetActive(true);
		mainUIPanels[1].SetActive(false);
		foreach(GameObject assets in mainUIAssets)
		{
			if(assets != mainUIAssets[3])
				assets.SetActive(true);	
		}
		// Index 3 is switched off after the loop, so it ends hidden whatever its earlier state.
		mainUIAssets[3].SetActive(false);
	}
	
	public void DisableMainUI()
	{
		foreach(GameObject go in UIPanels)
		{
			if(go.name == "UI_Main")
				go.SetActive(false);	
		}
	}
	
	/// <summary>
	/// Swaps the two main sub-panels and leaves the main assets as they were.
	/// </summary>
	public void EnableLocalizationUI()
	{
		mainUIPanels[1].SetActive(true);
		mainUIPanels[0].SetActive(false);
	}
	
	public void EnableTutorialUI()
	{
		foreach(GameObject go in UIPanels)
		{
			if(go.name == "UI_Tutorial")
				go.SetActive(true);	
		}
	}
	
	public void DisableTutorialUI()
	{
		foreach(GameObject go in UIPanels)
		{
			if(go.name == "UI_Tutorial")
				go.SetActive(false);	
		}
	}
	
	/// <summary>
	/// Shows the menu and hides the main screen in the same pass. It then has ChallengesManager
	/// refresh abilities and gear, initialise, and choose the menu, in that order. Finally it hides
	/// the tutorial UI and, if a PluginsManager exists, the banner ad.
	/// </summary>
	public void EnableMenuUI()
	{		
		foreach(GameObject go in UIPanels)
		{
			if(go.name == "UI_Menu")
				go.SetActive(true);	
			if(go.name == "UI_Main" && go.activeSelf)
				go.SetActive(false);	
		}
		ChallengesManager.instance.UpdateAbilities();
		ChallengesManager.instance.UpdateArmorAndWeapons();
		ChallengesManager.instance.Initialize();
		ChallengesManager.instance.DetermineMenu();
		DisableTutorialUI();
        if (PluginsManager.instance != null)
            PluginsManager.instance.DisableBannerAds();
	}
	
	public void DisableMenuUI()
	{
		foreach(GameObject go in UIPanels)
		{
			if(go.name == "UI_Menu")
				go.SetActive(false);	
		}
	}
	
	/// <summary>
	/// Rebuilds the ability screen from the XP level and PlayerPrefs every time it opens. Slot 0,
	/// Protection, is never locked; slots 1 to 5 unlock at levels 3, 5, 7, 9 and 10. An unlocked
	/// slot shows a buy prompt until a PlayerPrefs key with the ability's name exists.
	/// </summary>
	public void EnableAbilitiesUI()
	{
		foreach(GameObject go in UIPanels)
		{
			if(go.name == "UI_Abilities")
				go.SetActive(true);	
		}
		abilitySetPanel.SetActive(false);
		foreach(GameObject go in abilityParticles)
			go.SetActive(false);
		
		// Marks the equipped ability with the ability13 text. The per-slot blocks below keep that
		// text only when the slot is unlocked and owned; otherwise they replace it with the slot's
		// locked or price text.
		switch(PlayerPrefs.GetString("RageAbility"))
		{
		case "Protection":
			ability[0].text = Localization.instance.Get("ability13");
			break;
		case "FrenziedBlade":
			ability[1].text = Localization.instance.Get("ability13");
			break;
		case "KingOfThieves":
			ability[2].text = Localization.instance.Get("ability13");
			break;
		case "SwiftRunner":
			ability[3].text = Localization.instance.Get("ability13");
			break;
		case "FavorOfGods":
			ability[4].text = Localization.instance.Get("ability13");
			break;	
		case "Faedora":
			ability[5].text = Localization.instance.Get("ability13");
			break;
		}
		
		//Ability 2
		if(XPManager.instance.level >= 3)
		{
			abilityButtons[1].collider.enabled = true;
			abilityButtons[1].transform.GetChild(0).GetComponent<UISprite>().color = Color.white;
			abilityLabels[0].SetActive(true);	
			abilityLabels[1].SetActive(true);
			abilityLabels[2].SetActive(true);
			abilityLabels_Level[0].SetActive(false);		
			abilityTitles[0].GetComponent<UILabel>().color = Color.white;
			// Protection has no ownership key. Once level 3 is reached its text becomes ability14
			// unless it is the equipped ability; below level 3 it keeps whatever text it already
			// had.
			if(PlayerPrefs.GetString("RageAbility") != "Protection")
				ability[0].text = Localization.instance.Get("ability14");
			ability[1].color = Color.white;
			if(PlayerPrefs.HasKey("FrenziedBlade"))
			{
				// A null text clears the buy prompt once the ability is owned.
				abilityBuyNowLabels[0].text = null;
				if(PlayerPrefs.GetString("RageAbility") != "FrenziedBlade")
				ability[1].text = Localization.instance.Get("ability14");
			}
			else
			{
				abilityBuyNowLabels[0].text = Localization.instance.Get("store5");	
				ability[1].text = Localization.instance.Get("ability20");
			}	
		}
		else if(XPManager.instance.level < 3)
		{
			abilityBuyNowLabels[0].text = null;
			// Turning off the collider is what stops taps on a locked slot; the grey tint only
			// changes how it looks.
			abilityButtons[1].collider.enabled = false;
			ability[1].color = Color.gray;
			ability[1].text = Localization.instance.Get("ability20");
			abilityLabels[0].SetActive(false);	
			abilityLabels[1].SetActive(false);
			abilityLabels[2].SetActive(false);
			abilityLabels_Level[0].SetActive(true);
			abilityLabels_Level[0].GetComponent<UILabel>().color = Color.gray;
			abilityTitles[0].GetComponent<UILabel>().color = Color.gray;
		}
		
		//Ability 3
		if(XPManager.instance.level >= 5)
		{
			abilityButtons[2].collider.enabled = true;
			abilityButtons[2].transform.GetChild(0).GetComponent<UISprite>().color = Color.white;
			abilityLabels[3].SetActive(true);	
			abilityLabels[4].SetActive(true);
			abilityLabels[5].SetActive(true);
			abilityLabels_Level[1].SetActive(false);
			abilityTitles[1].GetComponent<UILabel>().color = Color.white;
			ability[2].color = Color.white;
			if(PlayerPrefs.HasKey("KingOfThieves"))
			{
				abilityBuyNowLabels[1].text = null;
				if(PlayerPrefs.GetString("RageAbility") != "KingOfThieves")
				ability[2].text = Localization.instance.Get("ability14");
			}
			else
			{
				abilityBuyNowLabels[1].text = Localization.instance.Get("store5");	
				ability[2].text = Localization.instance.Get("ability21");
			}
		}
		else if(XPManager.instance.level < 5)
		{
			abilityBuyNowLabels[1].text = null;
			abilityButtons[2].collider.enabled = false;
			ability[2].color = Color.gray;
			ability[2].text = Localization.instance.Get("ability21");
			abilityLabels[3].SetActive(false);	
			abilityLabels[4].SetActive(false);
			abilityLabels[5].SetActive(false);
			abilityLabels_Level[1].SetActive(true);
			abilityLabels_Level[1].GetComponent<UILabel>().color = Color.gray;
			abilityTitles[1].GetComponent<UILabel>().color = Color.gray;
		}
		
		//Ability 4
		if(XPManager.instance.level >= 7)
		{
			abilityButtons[3].collider.enabled = true;
			abilityButtons[3].transform.GetChild(0).GetComponent<UISprite>().color = Color.white;
			abilityLabels[6].SetActive(true);	
			abilityLabels[7].SetActive(true);
			abilityLabels_Level[2].SetActive(false);
			abilityTitles[2].GetComponent<UILabel>().color = Color.white;
			ability[3].color = Color.white;
			if(PlayerPrefs.HasKey("SwiftRunner"))
			{
				abilityBuyNowLabels[2].text = null;
				if(PlayerPrefs.GetString("RageAbility") != "SwiftRunner")
				ability[3].text = Localization.instance.Get("ability14");
			}
			else
			{
				ability[3].text = Localization.instance.Get("ability22");	
				abilityBuyNowLabels[2].text = Localization.instance.Get("store5");
			}
		}
		else if(XPManager.instance.level < 7)
		{
			abilityBuyNowLabels[2].text = null;
			abilityButtons[3].collider.enabled = false;
			ability[3].color = Color.gray;
			ability[3].text = Localization.instance.Get("ability22");
			abilityLabels[6].SetActive(false);	
			abilityLabels[7].SetActive(false);
			abilityLabels_Level[2].SetActive(true);
			abilityLabels_Level[2].GetComponent<UILabel>().color = Color.gray;
			abilityTitles[2].GetComponent<UILabel>().color = Color.gray;
		}
		
		//Ability 5
		if(XPManager.instance.level >= 9)
		{
			abilityButtons[4].collider.enabled = true;
			abilityButtons[4].transform.GetChild(0).GetComponent<UISprite>().color = Color.white;
			abilityLabels[8].SetActive(true);	
			abilityLabels[9].SetActive(true);
			abilityLabels[10].SetActive(true);
			abilityLabels_Level[3].SetActive(false);
			abilityTitles[3].GetComponent<UILabel>().color = Color.white;
			ability[4].color = Color.white;
			if(PlayerPrefs.HasKey("FavorOfGods"))
			{
				abilityBuyNowLabels[3].text = null;	
				if(PlayerPrefs.GetString("RageAbility") != "FavorOfGods")
				ability[4].text = Localization.instance.Get("ability14");
			}
			else
			{
				abilityBuyNowLabels[3].text = Localization.instance.Get("store5");	
				ability[4].text = Localization.instance.Get("ability23");
			}
		}
		else if(XPManager.instance.level < 9)
		{
			abilityBuyNowLabels[3].text = null;
			abilityButtons[4].collider.enabled = false;
			ability[4].color = Color.gray;
			ability[4].text = Localization.instance.Get("ability23");
			abilityLabels[8].SetActive(false);	
			abilityLabels[9].SetActive(false);
			abilityLabels[10].SetActive(false);
			abilityLabels_Level[3].SetActive(true);
			abilityLabels_Level[3].GetComponent<UILabel>().color = Color.gray;
			abilityTitles[3].GetComponent<UILabel>().color = Color.gray;
		}
		
		//Ability 6
		if(XPManager.instance.level >= 10)
		{
			abilityButtons[5].collider.enabled = true;
			abilityButtons[5].transform.GetChild(0).GetComponent<UISprite>().color = Color.white;
			abilityLabels[11].SetActive(true);	
			abilityLabels[12].SetActive(true);
			abilityLabels_Level[4].SetActive(false);
			abilityTitles[4].GetComponent<UILabel>().color = Color.white;
			ability[5].color = Color.white;
			if(PlayerPrefs.HasKey("Faedora"))
			{
				abilityBuyNowLabels[4].text = null;	
				if(PlayerPrefs.GetString("RageAbility") != "Faedora")
				ability[5].text = Localization.instance.Get("ability14");
			}
			else
			{
				ability[5].text = Localization.instance.Get("ability24");	
				abilityBuyNowLabels[4].text = Localization.instance.Get("store5");
			}
		}
		else if(XPManager.instance.level < 10)
		{
			abilityBuyNowLabels[4].text = null;
			abilityButtons[5].collider.enabled = false;
			ability[5].color = Color.gray;
			ability[5].text = Localization.instance.Get("ability24");
			abilityLabels[11].SetActive(false);	
			abilityLabels[12].SetActive(false);
			abilityLabels_Level[4].SetActive(true);
			abilityLabels_Level[4].GetComponent<UILabel>().color = Color.gray;
			abilityTitles[4].GetComponent<UILabel>().color = Color.gray;
		}
	}
	
	public void DisableAbilitiesUI()
	{
		foreach(GameObject go in UIPanels)
		{
			if(go.name == "UI_Abilities")
				go.SetActive(false);	
		}
	}
	
	/// <summary>
	/// Hands off to the facade's ShowFreeCoin call and does not touch UIPanels, unlike
	/// DisableStoreUI.
	/// </summary>
	public void EnableStoreUI()
	{
        TaltetixFacade.Instance.ShowFreeCoin();
	}
	
	public void DisableStoreUI()
	{
		foreach(GameObject go in UIPanels)
		{
			if(go.name == "UI_Store")
				go.SetActive(false);	
		}
	}
	
	public void EnableTournamentsUI()
	{
		foreach(GameObject go in UIPanels)
		{
			if(go.name == "UI_Tournaments")
				go.SetActive(true);	
		}
	}
	
	public void DisableTournamentsUI()
	{
		foreach(GameObject go in UIPanels)
		{
			if(go.name == "UI_Tournaments")
				go.SetActive(false);	
		}
	}
	
	/// <summary>
	/// Fills the armor screen for the active character's current armor. Label 0 is the localised
	/// armor name, label 1 is a fixed caption, and labels 2 and 3 are two numbers derived from the
	/// armor index and its saved upgrade level. With no level key the pairs are 1/0, 3/1 and 5/2
	/// for armors 0, 1 and 2. Level 1 adds one to the second number, and level 2 also adds one to
	/// the first.
	/// </summary>
	public void EnableArmorUI()
	{
		foreach(GameObject go in UIPanels)
		{
			if(go.name == "UI_Armor")
			{
				go.SetActive(true);	
				// Lock 0 and the armor particle start hidden each time this screen opens.
				locks[0].SetActive(false);
				armorParticle.SetActive(false);
				if(GameManager.instance.activePlayer == "Sting")
				{
					armorLabels[1].GetComponent<UILabel>().text = Localization.instance.Get("weapon17");
					switch(PlayerPrefs.GetInt("CurrentArmor_Sting"))
					{
					case 0:
						armorLabels[0].GetComponent<UILabel>().text = Localization.instance.Get("armor15");
						if(!PlayerPrefs.HasKey("Armor0Level_Sting"))
						{
							armorLabels[2].GetComponent<UILabel>().text = "1";
							armorLabels[3].GetComponent<UILabel>().text = "0";
						}
						else
						{
							// Example: Armor0Level_Sting = 2 shows "2" and "1", and
							// Armor1Level_Sting = 2 would show "4" and "2". A stored level with no
							// matching case leaves both labels as they were.
							switch(PlayerPrefs.GetInt("Armor0Level_Sting"))
							{
							case 0:
								armorLabels[2].GetComponent<UILabel>().text = "1";
								armorLabels[3].GetComponent<UILabel>().text = "0";
								break;
							case 1:
								armorLabels[2].GetComponent<UILabel>().text = "1";
								armorLabels[3].GetComponent<UILabel>().text = "1";
								break;
							case 2:
								armorLabels[2].GetComponent<UILabel>().text = "2";
								armorLabels[3].GetComponent<UILabel>().text = "1";
								break;
							}
						}
						break;
					case 1:
						armorLabels[0].GetComponent<UILabel>().text = Localization.instance.Get("armor16");
						if(!PlayerPrefs.HasKey("Armor1Level_Sting"))
						{
							armorLabels[2].GetComponent<UILabel>().text = "3";
							armorLabels[3].GetComponent<UILabel>().text = "1";
						}
						else
						{
							switch(PlayerPrefs.GetInt("Armor1Level_Sting"))
							{
							case 1:
								armorLabels[2].GetComponent<UILabel>().text = "3";
								armorLabels[3].GetComponent<UILabel>().text = "2";
								break;
							case 2:
								armorLabels[2].GetComponent<UILabel>().text = "4";
								armorLabels[3].GetComponent<UILabel>().text = "2";
								break;
							}
						}
						break;
					case 2:
						armorLabels[0].GetComponent<UILabel>().text = Localization.instance.Get("armor17");
						if(!PlayerPrefs.HasKey("Armor2Level_Sting"))
						{
							armorLabels[2].GetComponent<UILabel>().text = "5";
							armorLabels[3].GetComponent<UILabel>().text = "2";
						}
						else
						{
							switch(PlayerPrefs.GetInt("Armor2Level_Sting"))
							{
							case 1:
								armorLabels[2].GetComponent<UILabel>().text = "5";
								armorLabels[3].GetComponent<UILabel>().text = "3";
								break;
							case 2:
								armorLabels[2].GetComponent<UILabel>().text = "6";
								armorLabels[3].GetComponent<UILabel>().text = "3";
								break;
							}
						}
						break;
					}
				}
				else if(GameManager.instance.activePlayer == "Lioness")
				{
					armorLabels[1].GetComponent<UILabel>().text = Localization.instance.Get("weapon17");
					switch(PlayerPrefs.GetInt("CurrentArmor_Lioness"))
					{
					case 0:
						armorLabels[0].GetComponent<UILabel>().text = Localization.instance.Get("armor1");
						if(!PlayerPrefs.HasKey("Armor0Level_Lioness"))
						{
							armorLabels[2].GetComponent<UILabel>().text = "1";
							armorLabels[3].GetComponent<UILabel>().text = "0";
						}
						else
						{
							switch(PlayerPrefs.GetInt("Armor0Level_Lioness"))
							{
							case 1:
								armorLabels[2].GetComponent<UILabel>().text = "1";
								armorLabels[3].GetComponent<UILabel>().text = "1";
								break;
							case 2:
								armorLabels[2].GetComponent<UILabel>().text = "2";
								armorLabels[3].GetComponent<UILabel>().text = "1";
								break;
							}
						}
						break;
					case 1:
						armorLabels[0].GetComponent<UILabel>().text = Localization.instance.Get("armor6");
						if(!PlayerPrefs.HasKey("Armor1Level_Lioness"))
						{
							armorLabels[2].GetComponent<UILabel>().text = "3";
							armorLabels[3].GetComponent<UILabel>().text = "1";
						}
						else
						{
							switch(PlayerPrefs.GetInt("Armor1Level_Lioness"))
							{
							case 1:
								armorLabels[2].GetComponent<UILabel>().text = "3";
								armorLabels[3].GetComponent<UILabel>().text = "2";
								break;
							case 2:
								armorLabels[2].GetComponent<UILabel>().text = "4";
								armorLabels[3].GetComponent<UILabel>().text = "2";
								break;
							}
						}
						break;
					case 2:
						armorLabels[0].GetComponent<UILabel>().text = Localization.instance.Get("armor7");
						if(!PlayerPrefs.HasKey("Armor2Level_Lioness"))
						{
							armorLabels[2].GetComponent<UILabel>().text = "5";
							armorLabels[3].GetComponent<UILabel>().text = "2";
						}
						else
						{
							switch(PlayerPrefs.GetInt("Armor2Level_Lioness"))
							{
							case 1:
								armorLabels[2].GetComponent<UILabel>().text = "5";
								armorLabels[3].GetComponent<UILabel>().text = "3";
								break;
							case 2:
								armorLabels[2].GetComponent<UILabel>().text = "6";
								armorLabels[3].GetComponent<UILabel>().text = "3";
								break;
							}
						}
						break;
					}
				}
			}
		}
	}
	
	public void DisableArmorUI()
	{
		foreach(GameObject go in UIPanels)
		{
			if(go.name == "UI_Armor")
				go.SetActive(false);	
		}
	}
	
	public void EnableStatsUI()
	{
		foreach(GameObject go in UIPanels)
		{
			if(go.name == "UI_Stats")
				go.SetActive(true);	
		}
	}
	
	public void DisableStatsUI()
	{
		foreach(GameObject go in UIPanels)
		{
			if(go.name == "UI_Stats")
				go.SetActive(false);	
		}
	}
	
	/// <summary>
	/// Shows "Equipped" only when weaponCount is both the saved current weapon and an owned weapon,
	/// that is, when the Weapon&lt;n&gt;_&lt;player&gt; key exists. Otherwise the label keeps its
	/// previous text. The check sits inside the panel loop, so it repeats once per panel with the
	/// same result.
	/// </summary>
	public void EnableWeaponsUI()
	{
		locks[2].SetActive(false);
		weaponParticle.SetActive(false);
		foreach(GameObject go in UIPanels)
		{
			if(go.name == "UI_Weapons")
				go.SetActive(true);	
			if(PlayerPrefs.GetInt("CurrentWeapon_" + GameManager.instance.activePlayer) == weaponCount &&
				PlayerPrefs.HasKey("Weapon" + weaponCount + "_" + GameManager.instance.activePlayer))
				weaponLabelLevel.GetComponent<UILabel>().text = "Equipped";
		}
	}
	
	public void DisableWeaponsUI()
	{
		foreach(GameObject go in UIPanels)
		{
			if(go.name == "UI_Weapons")
				go.SetActive(false);	
		}
	}
	
	public void EnableOptionsUI()
	{
		foreach(GameObject go in UIPanels)
		{
			if(go.name == "UI_Options")
				go.SetActive(true);	
		}
	}
	
	public void DisableOptionsUI()
	{
		foreach(GameObject go in UIPanels)
		{
			if(go.name == "UI_Options")
				go.SetActive(false);	
		}
	}
	
	/// <summary>
	/// Opens UI_Pause on its first sub-panel and hides the others. When a PluginsManager exists it
	/// hides the banner and shows an interstitial; DisablePauseUI brings the banner back.
	/// </summary>
	public void EnablePauseUI()
	{
		foreach(GameObject go in UIPanels)
		{
			if(go.name == "UI_Pause")
				go.SetActive(true);	
		}
		foreach(GameObject go in pauseUIPanel)
		{
			if(go != pauseUIPanel[0])
				go.SetActive(false);	
		}
		pauseUIPanel[0].SetActive(true);
        if (PluginsManager.instance != null)
        {
            PluginsManager.instance.DisableBannerAds();
            PluginsManager.instance.ShowInterstitial();
        }
	}
	
	public void DisablePauseUI()
	{
		foreach(GameObject go in UIPanels)
		{
			if(go.name == "UI_Pause")
				go.SetActive(false);	
		}
        if (PluginsManager.instance != null)
            PluginsManager.instance.EnableBannerAds();
	}
	
	public void EnableChallengesUI()
	{
		foreach(GameObject go in UIPanels)
		{
			if(go.name == "UI_Challenges")
				go.SetActive(true);	
		}
	}
	
	public void DisableChallengesUI()
	{
		foreach(GameObject go in UIPanels)
		{
			if(go.name == "UI_Challenges")
				go.SetActive(false);	
		}
	}
	
	/// <summary>
	/// At exactly level 10, unlocks the other character: if only Sting is owned, Lioness is added
	/// at level 1, and the reverse for Lioness. An existing key is never overwritten, and if
	/// neither key exists nothing is granted.
	/// </summary>
	public void EnableCharactersUI()
	{
		foreach(GameObject go in UIPanels)
		{
			if(go.name == "UI_Characters")
				go.SetActive(true);	
		}
		
		if(XPManager.instance.level == 10)
		{
			if(PlayerPrefs.HasKey("Sting"))
			{
				if(!PlayerPrefs.HasKey("Lioness"))
				{
					PlayerPrefs.SetInt("Lioness", 1);
					PlayerPrefs.SetInt("Level_Lioness", 1);
				}
			}
			else if(PlayerPrefs.HasKey("Lioness") && !PlayerPrefs.HasKey("Sting"))
			{
				PlayerPrefs.SetInt("Sting", 1);
				PlayerPrefs.SetInt("Level_Sting", 1);
			}
		}
	}
	
	public void DisableCharactersUI()
	{
		foreach(GameObject go in UIPanels)
		{
			if(go.name == "UI_Characters")
				go.SetActive(false);	
		}
	}
	
	public void EnableNewGameUI()
	{
		foreach(GameObject go in UIPanels)
		{
			if(go.name == "UI_NewGame")
				go.SetActive(true);	
		}
	}
	
	public void DisableNewGameUI()
	{
		foreach(GameObject go in UIPanels)
		{
			if(go.name == "UI_NewGame")
				go.SetActive(false);	
		}
	}
	
	/// <summary>
	/// Slides panelGameOver from the end transform to the start transform over about one second of
	/// scaled time. Because t/1 equals t, progress is simply the seconds elapsed. The final
	/// assignment snaps the panel into place, because the last lerp inside the loop ran with t
	/// still below 1.
	/// </summary>
	public IEnumerator RaiseGameOverUI()
	{
		float t = 0;
		while(t < 1)
		{
			float progress = t/1;
			panelGameOver.position = Vector3.Lerp(gameOverEndPosition.position, gameOverStartPosition.position, progress);
			yield return null;
			t += Time.deltaTime;
		}
		panelGameOver.position = gameOverStartPosition.position;
	}
	
	/// <summary>
	/// Mirror of RaiseGameOverUI: it slides from the start transform to the end transform and snaps
	/// to the end.
	/// </summary>
	public IEnumerator LowerGameOverUI()
	{
		float t = 0;
		while(t < 1)
		{
			float progress = t/1;
			panelGameOver.position = Vector3.Lerp(gameOverStartPosition.position, gameOverEndPosition.position, progress);
			yield return null;
			t += Time.deltaTime;
		}
		panelGameOver.position = gameOverEndPosition.position;
	}
	
	/// <summary>
	/// Drops panelLevelUp 300 local units over half a second, holds it for two seconds, then starts
	/// RaiseLevelUp, which lifts it back and hides it three seconds later. Label 1 is used after
	/// the Nimus defeat outside nightmare mode, and label 2 in nightmare mode on the Boss_End
	/// piece. In nightmare mode away from Boss_End at level 10 or higher, the coroutine stops after
	/// activating the panel, before any label change or movement.
	/// </summary>
	public IEnumerator LowerLevelUp()
	{
		Vector3 levelUpStartPos = panelLevelUp.localPosition;
		// Both endpoints are taken from where the panel is when the coroutine starts. RaiseLevelUp
		// adds the same 300 back from wherever the panel then is.
		Vector3 levelUpEndPos = panelLevelUp.localPosition - new Vector3(0, 300f, 0);
		panelLevelUp.gameObject.SetActive(true);
		if(NimusBattleManager.instance.nimusDefeated && !GameManager.instance.nightmareMode)
		{
			levelUpLabels[1].enabled = true;
			levelUpLabels[0].enabled = false;
			levelUpLabels[2].enabled = false;
		}
		else if(GameManager.instance.nightmareMode && Player_Controller.instance.current_piece.name == "Boss_End")
		{
			levelUpLabels[2].enabled = true;
			levelUpLabels[0].enabled = false;
			levelUpLabels[1].enabled = false;
		}
		else if(GameManager.instance.nightmareMode && Player_Controller.instance.current_piece.name != "Boss_End" && XPManager.instance.level >= 10)
		{
			yield break;
		}
		else if(GameManager.instance.nightmareMode && Player_Controller.instance.current_piece.name != "Boss_End" && XPManager.instance.level < 10)
		{
			levelUpLabels[0].enabled = true;
			levelUpLabels[1].enabled = false;
			levelUpLabels[2].enabled = false;
		}
		else
		{
			levelUpLabels[0].enabled = true;
			levelUpLabels[1].enabled = false;
			levelUpLabels[2].enabled = false;
		}
		float t = 0;
		while(t < 0.5f)
		{
			float progress = t/0.5f;
			panelLevelUp.localPosition = Vector3.Lerp(levelUpStartPos, levelUpEndPos, progress);
			yield return null;
			t += Time.deltaTime;
		}
		panelLevelUp.localPosition = levelUpEndPos;
		
		yield return new WaitForSeconds(2f);
		// Started by name, so it can be stopped with StopCoroutine("RaiseLevelUp").
		StartCoroutine("RaiseLevelUp");
		
	}
	
	public IEnumerator RaiseLevelUp()
	{
		Vector3 levelUpStartPos = panelLevelUp.localPosition;
		Vector3 levelUpEndPos = panelLevelUp.localPosition + new Vector3(0, 300f, 0);
		
		float t = 0;
		while(t < 0.5f)
		{
			float progress = t/0.5f;
			panelLevelUp.localPosition = Vector3.Lerp(levelUpStartPos, levelUpEndPos, progress);
			yield return null;
			t += Time.deltaTime;
		}
		panelLevelUp.localPosition = levelUpEndPos;
		yield return new WaitForSeconds(3f);
		panelLevelUp.gameObject.SetActive(false);
		
	}
	
	/// <summary>
	/// Each call raises tutorialCount and shows only the matching tutorialObjects entry. Most steps
	/// fade that entry's first three children in, wait, then start the fade out. Step 5 instead
	/// shows its entry and nearly freezes time. Step 9 saves the Tutorial key, clears
	/// GameManager.tutorial and hides the tutorial UI three seconds after its fade out starts.
	/// Counts above 9 do nothing.
	/// </summary>
	public IEnumerator EnableTutorialObjects()
	{
		tutorialCount++;
		
		// Entry indices stop matching the step after step 4: step 5 uses entry 5, steps 6 and 7
		// both use entry 6 with different text, and steps 8 and 9 use entries 8 and 9.
		switch(tutorialCount)
		{
			case 1:
				foreach(GameObject go in tutorialObjects)
				{
					if(tutorialObjects[0] != go)
						go.SetActive(false);
				}
				tutorialObjects[0].SetActive(true);
				fadeObject1 = tutorialObjects[0].transform.GetChild(0).gameObject;
				fadeObject2 = tutorialObjects[0].transform.GetChild(1).gameObject;
				fadeObject3 = tutorialObjects[0].transform.GetChild(2).gameObject;
				StartCoroutine("FadeInUI");
				// The one-second fade in runs in parallel with this scaled-time wait, so the
				// content stays fully shown for about one second before FadeOutUI starts.
				yield return new WaitForSeconds(2);
				StartCoroutine("FadeOutUI");
				break;
			case 2:
				foreach(GameObject go in tutorialObjects)
				{
					if(tutorialObjects[1] != go)
						go.SetActive(false);
				}
				tutorialObjects[1].SetActive(true);
				fadeObject1 = tutorialObjects[1].transform.GetChild(0).gameObject;
				fadeObject2 = tutorialObjects[1].transform.GetChild(1).gameObject;
				fadeObject3 = tutorialObjects[1].transform.GetChild(2).gameObject;
				StartCoroutine("FadeInUI");
				yield return new WaitForSeconds(2);
				StartCoroutine("FadeOutUI");
				break;
			case 3:
				foreach(GameObject go in tutorialObjects)
				{
					if(tutorialObjects[2] != go)
						go.SetActive(false);
				}
				tutorialObjects[2].SetActive(true);
				fadeObject1 = tutorialObjects[2].transform.GetChild(0).gameObject;
				fadeObject2 = tutorialObjects[2].transform.GetChild(1).gameObject;
				fadeObject3 = tutorialObjects[2].transform.GetChild(2).gameObject;
				StartCoroutine("FadeInUI");
				yield return new WaitForSeconds(2);
				StartCoroutine("FadeOutUI");
				break;
			case 4:
				foreach(GameObject go in tutorialObjects)
				{
					if(tutorialObjects[3] != go)
						go.SetActive(false);
				}
				tutorialObjects[3].SetActive(true);
				fadeObject1 = tutorialObjects[3].transform.GetChild(0).gameObject;
				fadeObject2 = tutorialObjects[3].transform.GetChild(1).gameObject;
				// Step 4's third fade target is a grandchild drawn by a renderer rather than a
				// UISprite. The fade coroutines switch to its material colour when tutorialCount
				// is 4.
				fadeObject3 = tutorialObjects[3].transform.GetChild(2).gameObject.transform.GetChild(0).gameObject;
				StartCoroutine("FadeInUI");
				yield return new WaitForSeconds(3);
				StartCoroutine("FadeOutUI");
				break;
			case 5:
				foreach(GameObject go in tutorialObjects)
				{
					if(tutorialObjects[5] != go)
						go.SetActive(false);
				}
				tutorialObjects[5].SetActive(true);	
				// A near-zero time scale slows play almost to a stop and also stretches any
				// scaled-time waits. ShowFirstAttackTutorial sets the scale back to 1.
				Time.timeScale = .0001f;
				break;
			case 6:
				foreach(GameObject go in tutorialObjects)
				{
					if(tutorialObjects[6] != go)
						go.SetActive(false);
				}
				tutorialObjects[6].SetActive(true);
				fadeObject1 = tutorialObjects[6].transform.GetChild(0).gameObject;
                fadeObject1.GetComponent<UILabel>().text = Localization.instance.Get("tutorial8");
                // Text scale depends on the language: 40 for English, 20 for Japanese, Chinese,
                // HongKong and Taiwan, and 30 for every other language.
                if (Localization.instance.currentLanguage == "English")
                {
                    fadeObject1.transform.localScale = new Vector3(40f, 40f, 1f);
                }
                else if (Localization.instance.currentLanguage == "Japanese" || Localization.instance.currentLanguage == "Chinese"
                    || Localization.instance.currentLanguage == "HongKong" || Localization.instance.currentLanguage == "Taiwan")
                {
                    fadeObject1.transform.localScale = new Vector3(20f, 20f, 1f);
                }
                else
                {
                    fadeObject1.transform.localScale = new Vector3(30f, 30f, 1f);
                }
				fadeObject2 = tutorialObjects[6].transform.GetChild(1).gameObject;
				fadeObject3 = tutorialObjects[6].transform.GetChild(2).gameObject;
				StartCoroutine("FadeInUI");
				yield return new WaitForSeconds(2);
				StartCoroutine("FadeOutUI");
				break;
			case 7:
				foreach(GameObject go in tutorialObjects)
				{
					if(tutorialObjects[6] != go)
						go.SetActive(false);
				}
				tutorialObjects[6].SetActive(true);
				fadeObject1 = tutorialObjects[6].transform.GetChild(0).gameObject;
                fadeObject1.GetComponent<UILabel>().text = Localization.instance.Get("tutorial10");
                if (Localization.instance.currentLanguage == "English")
                {
                    fadeObject1.transform.localScale = new Vector3(40f, 40f, 1f);
                }
                else if (Localization.instance.currentLanguage == "Japanese" || Localization.instance.currentLanguage == "Chinese"
                    || Localization.instance.currentLanguage == "HongKong" || Localization.instance.currentLanguage == "Taiwan")
                {
                    fadeObject1.transform.localScale = new Vector3(20f, 20f, 1f);
                }
                else
                {
                    fadeObject1.transform.localScale = new Vector3(30f, 30f, 1f);
                }
				fadeObject2 = tutorialObjects[6].transform.GetChild(1).gameObject;
				fadeObject3 = tutorialObjects[6].transform.GetChild(2).gameObject;
				StartCoroutine("FadeInUI");
				yield return new WaitForSeconds(2);
				StartCoroutine("FadeOutUI");
				break;
			case 8:
				foreach(GameObject go in tutorialObjects)
				{
					if(tutorialObjects[8] != go)
						go.SetActive(false);
				}
				tutorialObjects[8].SetActive(true);
				fadeObject1 = tutorialObjects[8].transform.GetChild(0).gameObject;
				fadeObject2 = tutorialObjects[8].transform.GetChild(1).gameObject;
				fadeObject3 = tutorialObjects[8].transform.GetChild(2).gameObject;
				StartCoroutine("FadeInUI");
				yield return new WaitForSeconds(2);
				StartCoroutine("FadeOutUI");
				break;
			case 9:
				foreach(GameObject go in tutorialObjects)
				{
					if(tutorialObjects[9] != go)
						go.SetActive(false);
				}
				tutorialObjects[9].SetActive(true);
				fadeObject1 = tutorialObjects[9].transform.GetChild(0).gameObject;
				fadeObject2 = tutorialObjects[9].transform.GetChild(1).gameObject;
				// Step 9 fades only two children. fadeObject3 is cleared so the fade coroutines
				// skip it instead of fading the previous step's object.
				fadeObject3 = null;
				StartCoroutine("FadeInUI");
				yield return new WaitForSeconds(2);
                StartCoroutine("FadeOutUI"); 
                PlayerPrefs.SetString("Tutorial", "Tutorial");
				GameManager.instance.tutorial = false;
				yield return new WaitForSeconds(3);
				DisableTutorialUI();
				break;
		}
	}
	
	/// <summary>
	/// Restores normal time after step 5's freeze, hides entry 5, and plays the same tutorial8 fade
	/// as step 6. It leaves tutorialCount unchanged, so the next EnableTutorialObjects call still
	/// moves to step 6.
	/// </summary>
	IEnumerator ShowFirstAttackTutorial()
	{
		Time.timeScale = 1;
		tutorialObjects[5].SetActive(false);
		
		tutorialObjects[6].SetActive(true);
		fadeObject1 = tutorialObjects[6].transform.GetChild(0).gameObject;
        fadeObject1.GetComponent<UILabel>().text = Localization.instance.Get("tutorial8");
        if (Localization.instance.currentLanguage == "English")
        {
            fadeObject1.transform.localScale = new Vector3(40f, 40f, 1f);
        }
        else if (Localization.instance.currentLanguage == "Japanese" || Localization.instance.currentLanguage == "Chinese"
            || Localization.instance.currentLanguage == "HongKong" || Localization.instance.currentLanguage == "Taiwan")
        {
            fadeObject1.transform.localScale = new Vector3(20f, 20f, 1f);
        }
        else
        {
            fadeObject1.transform.localScale = new Vector3(30f, 30f, 1f);
        }
		fadeObject2 = tutorialObjects[6].transform.GetChild(1).gameObject;
		fadeObject3 = tutorialObjects[6].transform.GetChild(2).gameObject;
		StartCoroutine("FadeInUI");
		yield return new WaitForSeconds(2);
		StartCoroutine("FadeOutUI");	
	}
	
	/// <summary>
	/// Over one second, lerps fadeObject1's UILabel and the optional fadeObject2 and fadeObject3
	/// from white towards a transparent copy of their current RGB. Each frame the end colour is
	/// rebuilt from the colour just written, so the colour keeps its RGB and only the alpha falls.
	/// </summary>
	IEnumerator FadeOutUI()
	{
		float duration = 1.0f;
		float t = 0.0f;
		while(t < duration)
		{
			startColor = Color.white;
			endColor = new Color(fadeObject1.GetComponent<UILabel>().color.r, fadeObject1.GetComponent<UILabel>().color.g, fadeObject1.GetComponent<UILabel>().color.b, 0);
			if(fadeObject2 != null)
			{
				endColor2 = new Color(fadeObject2.GetComponent<UISprite>().color.r, fadeObject2.GetComponent<UISprite>().color.g, fadeObject2.GetComponent<UISprite>().color.b, 0);
				fadeObject2.GetComponent<UISprite>().color = Color.Lerp(startColor, endColor2, t / duration);
			}
			if(fadeObject3 != null)
			{
				// At step 4 the third target has no UISprite, so its renderer material colour is
				// faded instead.
				if(tutorialCount != 4)
				{
					endColor3 = new Color(fadeObject3.GetComponent<UISprite>().color.r, fadeObject3.GetComponent<UISprite>().color.g, fadeObject3.GetComponent<UISprite>().color.b, 0);
					fadeObject3.GetComponent<UISprite>().color = Color.Lerp(startColor, endColor3, t / duration);
				}
				else
				{
					endColor3 = new Color(fadeObject3.renderer.material.color.r, fadeObject3.renderer.material.color.g, fadeObject3.renderer.material.color.b, 0);
					fadeObject3.renderer.material.color = Color.Lerp(startColor, endColor3, t / duration);
				}
			}
			fadeObject1.GetComponent<UILabel>().color = Color.Lerp(startColor, endColor, t / duration);
			yield return null;
			t += Time.deltaTime;
		}
	}
	
	/// <summary>
	/// Mirror of FadeOutUI: each target lerps from a transparent copy of its current RGB towards
	/// opaque white over one second.
	/// </summary>
	IEnumerator FadeInUI()
	{
		float duration = 1.0f;
		float t = 0.0f;
		while(t < duration)
		{
			endColor = Color.white;
			startColor = new Color(fadeObject1.GetComponent<UILabel>().color.r, fadeObject1.GetComponent<UILabel>().color.g, fadeObject1.GetComponent<UILabel>().color.b, 0);
			if(fadeObject2 != null)
			{
				startColor2 = new Color(fadeObject2.GetComponent<UISprite>().color.r, fadeObject2.GetComponent<UISprite>().color.g, fadeObject2.GetComponent<UISprite>().color.b, 0);
				fadeObject2.GetComponent<UISprite>().color = Color.Lerp(startColor2, endColor, t / duration);
			}
			if(fadeObject3 != null)
			{
				if(tutorialCount != 4)
				{
					startColor3 = new Color(fadeObject3.GetComponent<UISprite>().color.r, fadeObject3.GetComponent<UISprite>().color.g, fadeObject3.GetComponent<UISprite>().color.b, 0);
					fadeObject3.GetComponent<UISprite>().color = Color.Lerp(startColor3, endColor, t / duration);
				}
				else
				{
					startColor3 = new Color(fadeObject3.renderer.material.color.r, fadeObject3.renderer.material.color.g, fadeObject3.renderer.material.color.b, 0);
					fadeObject3.renderer.material.color = Color.Lerp(startColor3, endColor, t / duration);
				}
			}
			fadeObject1.GetComponent<UILabel>().color = Color.Lerp(startColor, endColor, t / duration);
			yield return null;
			t += Time.deltaTime;	
		}
	}
	
	/// <summary>
	/// Syncs the option controls with the current state. The tutorial and graphics checkboxes
	/// mirror GameManager's flags. Sensitivity is loaded only when it is stored, otherwise the
	/// slider keeps its current value, while music and sound fall back to 1 when their keys are
	/// missing.
	/// </summary>
	public void Options()
	{
		if(GameManager.instance.tutorial)
			checkBox.isChecked = true;	
		else
			checkBox.isChecked = false;	

		if(GameManager.instance.particleFX)
			checkBoxGraphics.isChecked = true;
		else
			checkBoxGraphics.isChecked = false;
		
	
		if(PlayerPrefs.HasKey("Sensitivity"))
			optionSliders[0].sliderValue = PlayerPrefs.GetFloat("Sensitivity");
		if(PlayerPrefs.HasKey("MusicVolume"))
			optionSliders[1].sliderValue = PlayerPrefs.GetFloat("MusicVolume");
		else
			optionSliders[1].sliderValue = 1f;
		if(PlayerPrefs.HasKey("SoundVolume"))
			optionSliders[2].sliderValue = PlayerPrefs.GetFloat("SoundVolume");
		else
			optionSliders[2].sliderValue = 1f;
	}
	
	/// <summary>
	/// Each stat line is a localised caption, a space and a number. High score falls back to 0 and
	/// level to 1 when their keys are missing. Experience is a 0–1 fraction shown on the slider and
	/// as a rounded percent; for example, 0.456 shows 46%.
	/// </summary>
	public void Stats()
	{
		if(PlayerPrefs.HasKey("Score"))
			statLabels[0].GetComponent<UILabel>().text = Localization.instance.Get("stat2") + " " + PlayerPrefs.GetInt("Score");
		else
			statLabels[0].GetComponent<UILabel>().text = Localization.instance.Get("stat2") + " 0";
		statLabels[1].GetComponent<UILabel>().text = Localization.instance.Get("stat3") + " " + StatsManager.instance.mostCoins;
		statLabels[2].GetComponent<UILabel>().text = Localization.instance.Get("stat4") + " " + StatsManager.instance.mostKills;
		statLabels[3].GetComponent<UILabel>().text = Localization.instance.Get("stat6") + " " + StatsManager.instance.totalGames;
		statLabels[4].GetComponent<UILabel>().text = Localization.instance.Get("stat7") + " " + StatsManager.instance.totalCoins;
		statLabels[5].GetComponent<UILabel>().text = Localization.instance.Get("stat8") + " " + StatsManager.instance.totalKills;
		if(PlayerPrefs.HasKey("Level_" + GameManager.instance.activePlayer))
			statLabels[6].GetComponent<UILabel>().text = Localization.instance.Get("stat11") + " " + PlayerPrefs.GetInt("Level_" + GameManager.instance.activePlayer);
		else
			statLabels[6].GetComponent<UILabel>().text = Localization.instance.Get("stat11") + " 1";	
		if(PlayerPrefs.HasKey("Experience_" + GameManager.instance.activePlayer))
		{
			statLabels[7].GetComponent<UISlider>().sliderValue = PlayerPrefs.GetFloat("Experience_" + GameManager.instance.activePlayer);
			int xpPercent = Mathf.RoundToInt(PlayerPrefs.GetFloat("Experience_" + GameManager.instance.activePlayer)*100);
			statLabels[8].GetComponent<UILabel>().text = xpPercent.ToString() + "%";
		}
		else
		{
			statLabels[7].GetComponent<UISlider>().sliderValue = 0f;
			statLabels[8].GetComponent<UILabel>().text = "0%";
		}
	}
	
	/// <summary>
	/// Shows the three pause10–pause12 texts for one real second each, then restores time scale 1,
	/// clears revive, hides the game-over screen and shows a pause button. Dividing deltaTime by
	/// timeScale gives unscaled time, so the count keeps real-time pace even while the game is
	/// slowed.
	/// </summary>
	public IEnumerator CountDown()
    {
    	// The loop runs to 3.1 so the third text stays up for its full second. Between 3 and 3.1
    	// no branch matches and the text is left unchanged.
    	for(float t = 0; t < 3.1f; t+= Time.deltaTime/Time.timeScale)
		{
			if(t < 1)
				countDownNumber.text = Localization.instance.Get("pause10");
			if(t >= 1 && t < 2)
				countDownNumber.text = Localization.instance.Get("pause11");
			if(t >= 2 && t < 3)
				countDownNumber.text = Localization.instance.Get("pause12");
			yield return null;
		}
    	Time.timeScale = 1;
    	revive = false;
        DisableGameOverUI();
        // The ProVersion key decides which of the two pause buttons appears; the other button is
        // left as it was.
        if(PlayerPrefs.HasKey("ProVersion"))
			pauseButtons[0].SetActive(true);
		else
			pauseButtons[1].SetActive(true);
    	if(resumeTutorial)
    		resumeTutorial = false;
    }
    
    /// <summary>
    /// Shows the selector, starts its Move1 coroutine, and moves the main camera along the
    /// CharSelect iTween path for two seconds. After the same two seconds it opens UI_NewGame with
    /// new-game assets 0 and 1 hidden.
    /// </summary>
    public IEnumerator ChooseCharacter()
    {
    	choosePlayer.SetActive(true);
    	choosePlayer.GetComponent<PlayerSelect>().StartCoroutine("Move1"); 
    	iTween.MoveTo(Camera.main.gameObject, iTween.Hash("path", iTweenPath.GetPath("CharSelect"), "time", 2, "easeType", iTween.EaseType.linear));
    	yield return new WaitForSeconds(2);
    	EnableNewGameUI();
    	foreach(GameObject asset in newGameAssets)
    	{
    		if(asset == newGameAssets[0] || asset == newGameAssets[1])
    			asset.SetActive(false);
    	}
    }
    
    public void DisablePlayerChoose()
    {
    	// GameObject.Find returns only active objects, so this works only while an active object
    	// named PlayerChoose exists.
    	GameObject.Find("PlayerChoose").SetActive(false);
    }
    
    public void DeactivateParticleAbilities()
    {
    	// Goes through the static instance rather than this object, so it always acts on the
    	// singleton's particles.
    	foreach(GameObject go in instance.abilityParticles)
			go.SetActive(false);
    }
    
    public void DeactivateParticleArmor()
    {
    	instance.armorParticle.SetActive(false);
    }
    
    /// <summary>
    /// Turns the main camera on if it is disabled, then toggles its far clip plane. Any value other
    /// than 250 or 55 becomes 250, and 250 or 55 becomes 0. Example: a far clip of 250 during the
    /// game-over sequence is set to 0.
    /// </summary>
    public void CameraClip()
    {
    	if(!GameManager.instance.mainCam.enabled)
    		GameManager.instance.mainCam.enabled = true;
    	if(GameManager.instance.mainCam.farClipPlane != 250 && GameManager.instance.mainCam.farClipPlane != 55)
    	{
    		GameManager.instance.mainCam.farClipPlane = 250;
    	}
    	else
    		GameManager.instance.mainCam.farClipPlane = 0;
    }
    
    /// <summary>
    /// s and c are the score and coin values currently on screen during the count-up.
    /// StartGameOverSequence sets both to 0, so each run counts from zero.
    /// </summary>
    int s, c;
    Vector3 sScale, cScale;
    /// <summary>
    /// Durations shared by the count-up coroutines: goDuration for the number counts and the reward
    /// slide, scaleDuration for each half of a pop, and xpDuration for the XP bar.
    /// </summary>
    float goDuration, scaleDuration, xpDuration;
    /// <summary>
    /// Clears the result labels, captures the labels' rest scales and sets the durations. After two
    /// seconds it starts RaiseScore. Each coroutine in the chain starts the next one itself, so
    /// this method's own tail only calls CameraClip one second later while the chain keeps running.
    /// </summary>
    IEnumerator StartGameOverSequence()
    {
		gameOverAssets[7].GetComponent<UILabel>().text = null;
		gameOverAssets[2].GetComponent<UILabel>().text = null; 
		gameOverAssets[3].GetComponent<UILabel>().text = null;
		gameOverAssets[4].GetComponent<UISlider>().sliderValue = 0;
		gameOverAssets[5].SetActive(false);
		gameOverAssets[6].SetActive(false);
		s = 0;
		// The rest scales are captured here so RaiseScore and RaiseCoin can return each label to
		// exactly this size after its pop.
		sScale = gameOverAssets[2].transform.localScale;
		c = 0;
		cScale = gameOverAssets[3].transform.localScale;
		goDuration = .5f;
		scaleDuration = .25f;
		xpDuration = 1f;
		yield return new WaitForSeconds(2f);
		// Started by name with the final score as its single argument.
		StartCoroutine("RaiseScore", ScoreManager.instance.endScore);
		yield return new WaitForSeconds(1f);
		CameraClip();
    }
    
    /// <summary>
    /// Counts the score label from s up to target over goDuration, then snaps to target. It then
    /// pops the label to 1.5 times its size and back over two scaleDuration halves, and starts
    /// RaiseCoin with the run's coin count. Example: with target 1000, a progress of 0.5 shows 500.
    /// </summary>
    IEnumerator RaiseScore(int target)
    {
    	int start = s;
		AudioSound.instance.audio.PlayOneShot(AudioSound.instance.weaponSwoosh);
		float timer = 0f;
		while(timer < goDuration)
		{
			float progress = (timer / goDuration);
			// The cast truncates toward zero, so the shown number trails the lerped value by less
			// than one until the final snap.
			s = (int)Mathf.Lerp(start, target, progress);
			gameOverAssets[2].GetComponent<UILabel>().text = s.ToString();
			yield return null;
			timer += Time.deltaTime;
		}
		s = target;
		gameOverAssets[2].GetComponent<UILabel>().text = s.ToString();
		
		AudioSound.instance.audio.PlayOneShot(AudioSound.instance.enemyBlock);
		Vector3 startScale = sScale;
		
		float sizeTime = 0;
		while(sizeTime < scaleDuration)
		{
			float scale = sizeTime/scaleDuration;
			gameOverAssets[2].transform.localScale = Vector3.Lerp(startScale, startScale*1.5f, scale);
			yield return null;
			sizeTime += Time.deltaTime;	
		}
		sizeTime = 0;
		while(sizeTime < scaleDuration)
		{
			float scale = sizeTime/scaleDuration;
			gameOverAssets[2].transform.localScale = Vector3.Lerp(startScale*1.5f, startScale, scale);
			yield return null;
			sizeTime += Time.deltaTime;	
		}
		gameOverAssets[2].transform.localScale = startScale;
		
		StartCoroutine("RaiseCoin", CoinManager.instance.coinCount);
    }
    
    IEnumerator RaiseCoin(int target)
    {
    	int start = c;
		AudioSound.instance.audio.PlayOneShot(AudioSound.instance.weaponSwoosh);
		float timer = 0f;
		while(timer < goDuration)
		{
			float progress = (timer / goDuration);
			c = (int)Mathf.Lerp(start, target, progress);
			gameOverAssets[3].GetComponent<UILabel>().text = c.ToString();
			yield return null;
			timer += Time.deltaTime;
		}
		c = target;
		gameOverAssets[3].GetComponent<UILabel>().text = c.ToString();
		
		AudioSound.instance.audio.PlayOneShot(AudioSound.instance.enemyBlock);
		Vector3 startScale = cScale;
		
		float sizeTime = 0;
		while(sizeTime < scaleDuration)
		{
			float scale = sizeTime/scaleDuration;
			gameOverAssets[3].transform.localScale = Vector3.Lerp(startScale, startScale*1.5f, scale);
			yield return null;
			sizeTime += Time.deltaTime;	
		}
		sizeTime = 0;
		while(sizeTime < scaleDuration)
		{
			float scale = sizeTime/scaleDuration;
			gameOverAssets[3].transform.localScale = Vector3.Lerp(startScale*1.5f, startScale, scale);
			yield return null;
			sizeTime += Time.deltaTime;	
		}
		gameOverAssets[3].transform.localScale = startScale;
		
		// The XP target is the saved experience fraction for the active player, so the bar shows
		// the stored value.
		StartCoroutine("IncreaseXP", PlayerPrefs.GetFloat("Experience_" + GameManager.instance.activePlayer));
    }
    
    /// <summary>
    /// Fills the XP slider from 0 to target over xpDuration and writes the rounded percent; for
    /// example, 0.73 shows 73%. A new high score then runs NewHighScore, which continues to the
    /// same final step. Otherwise the method either reveals every hidden game-over asset and shows
    /// an interstitial, or, when XPManager reports a level up, opens reward panel 5 and starts
    /// LevelUpReward.
    /// </summary>
    IEnumerator IncreaseXP(float target)
    {
		float start = 0f;
		AudioSound.instance.audio.PlayOneShot(AudioSound.instance.powerUpFull);
		float timer = 0f;
		while(timer < xpDuration)
		{
			float progress = (timer / xpDuration);
			gameOverAssets[4].GetComponent<UISlider>().sliderValue = Mathf.Lerp(start, target, progress);
			yield return null;
			timer += Time.deltaTime;
		}
		gameOverAssets[4].GetComponent<UISlider>().sliderValue = target;
		int xp = Mathf.RoundToInt(target * 100);
		gameOverAssets[7].GetComponent<UILabel>().text = xp.ToString() + "%";
		
		
		// A missing Score key reads as 0, so any positive score on the first run counts as a new
		// high score.
		if(ScoreManager.instance.endScore > PlayerPrefs.GetInt("Score"))
			StartCoroutine("NewHighScore");
		else
		{
			if(!XPManager.instance.levelUp)
			{
				AudioSound.instance.audio.PlayOneShot(AudioSound.instance.gemPowerup);
				foreach(GameObject asset in gameOverAssets)
				{
					// Reactivates every hidden asset, including assets 5 and 6, which were hidden
					// when the sequence started.
					if(!asset.activeSelf)
						asset.SetActive(true);	
				}
                if (PluginsManager.instance != null)
                {
                    PluginsManager.instance.DisableBannerAds();
                    PluginsManager.instance.ShowInterstitial();
                }
			}
			else
			{
				instance.gameOverPanels[5].SetActive(true);
				AudioSound.instance.audio.PlayOneShot(AudioSound.instance.levelUp);
				StartCoroutine("LevelUpReward");
			}
		}
    }
    
    /// <summary>
    /// Saves endScore as Score before animating. It slides banner 6 to local y 100 over half a
    /// second, holds for one second, slides it back and hides it, then takes the same
    /// level-up-or-finish branch as IncreaseXP.
    /// </summary>
    IEnumerator NewHighScore()
    {
    	AudioSound.instance.audio.PlayOneShot(AudioSound.instance.weaponSwoosh);
    	PlayerPrefs.SetInt("Score", ScoreManager.instance.endScore);
    	gameOverPanels[6].SetActive(true);
    	Vector3 startPos = gameOverPanels[6].transform.localPosition;
    	Vector3 endPos = new Vector3(gameOverPanels[6].transform.localPosition.x, 100f, gameOverPanels[6].transform.localPosition.z);
    	float time = 0;
    	while(time < .5f)
    	{
    		gameOverPanels[6].transform.localPosition = Vector3.Lerp(startPos, endPos, time / .5f);
    		yield return null;
			time += Time.deltaTime;
    	}
		gameOverPanels[6].transform.localPosition = endPos;
		AudioSound.instance.audio.PlayOneShot(AudioSound.instance.enemyBlock);
		yield return new WaitForSeconds(1f);
		AudioSound.instance.audio.PlayOneShot(AudioSound.instance.weaponSwoosh);
		float t = 0;
    	while(t < .5f)
    	{
    		gameOverPanels[6].transform.localPosition = Vector3.Lerp(endPos, startPos, t / .5f);
    		yield return null;
			t += Time.deltaTime;
    	}
    	gameOverPanels[6].transform.localPosition = startPos;
		gameOverPanels[6].SetActive(false);
		if(!XPManager.instance.levelUp)
		{
			AudioSound.instance.audio.PlayOneShot(AudioSound.instance.gemPowerup);
			foreach(GameObject asset in gameOverAssets)
			{
				if(!asset.activeSelf)
					asset.SetActive(true);	
			}
            if (PluginsManager.instance != null)
            {
                PluginsManager.instance.DisableBannerAds();
                PluginsManager.instance.ShowInterstitial();
            }
		}
		else
		{
			instance.gameOverPanels[5].SetActive(true);
			AudioSound.instance.audio.PlayOneShot(AudioSound.instance.levelUp);
			StartCoroutine("LevelUpReward");
		}
    }
    /// <summary>
    /// Slide endpoints for the reward panel and the new totals passed to the count-ups. coinR holds
    /// the value currently on screen, for coins and gems alike.
    /// </summary>
    Vector3 startPosRewards, endPosRewards;
    int coinReward, gemReward;
    int coinR;
    /// <summary>
    /// Resets the reward labels, places panel 5 at local x -1000 and slides it to x 0 over
    /// goDuration. It then writes the level-up message and grants the reward for the new level: 50,
    /// 100, 200, 300 and 500 coins at levels 2, 4, 6, 7 and 9, or 1, 2, 3 and 5 gems at levels 3,
    /// 5, 8 and 10. Levels outside 2–10 grant nothing.
    /// </summary>
    IEnumerator LevelUpReward()
    {
    	levelUpAssets[0].GetComponent<UILabel>().text = null;
		levelUpAssets[1].GetComponent<UILabel>().text = null;
		levelUpAssets[2].SetActive(false);
		levelUpAssets[3].SetActive(false);
		levelUpAssets[4].SetActive(false);
		levelUpAssets[1].GetComponent<UILabel>().color = Color.white;
		levelUpAssets[1].transform.localScale = new Vector3(40, 40, 1);
		gameOverPanels[5].transform.localPosition = new Vector3(-1000f, gameOverPanels[5].transform.localPosition.y, gameOverPanels[5].transform.localPosition.z);
		startPosRewards = gameOverPanels[5].transform.localPosition;
		endPosRewards = new Vector3(0f, gameOverPanels[5].transform.localPosition.y, gameOverPanels[6].transform.localPosition.z);
		float timer = 0f;
		while(timer < goDuration)
		{
			float progress = (timer / goDuration);
			gameOverPanels[5].transform.localPosition = Vector3.Lerp(startPosRewards, endPosRewards, progress);
			yield return null;
			timer += Time.deltaTime;
		}
		gameOverPanels[5].transform.localPosition = endPosRewards;
		// Japanese adds the go17b text after the level number; every other language follows the
		// number directly with "!".
		if(Localization.instance.currentLanguage != "Japanese")
			levelUpAssets[0].GetComponent<UILabel>().text = Localization.instance.Get("go17") + " " + XPManager.instance.level + "! \n" + Localization.instance.Get("go18");
		else
			levelUpAssets[0].GetComponent<UILabel>().text = Localization.instance.Get("go17") + " " + XPManager.instance.level + " " + Localization.instance.Get("go17b") + "! \n" + Localization.instance.Get("go18");
		
		switch(XPManager.instance.level)
		{
			case 2:
				levelUpAssets[2].SetActive(true);
				levelUpAssets[3].SetActive(true);
				levelUpAssets[1].GetComponent<UILabel>().text = "x50";
				// The value passed on is the new total, not the reward. Example: level 4 with 120
				// stored coins passes 220 to CountUpCoin.
				coinReward = PlayerPrefs.GetInt("CoinTotal")+50;
				StartCoroutine("CountUpCoin", coinReward);
				break;
			case 3:
				levelUpAssets[2].SetActive(true);
				levelUpAssets[4].SetActive(true);
				levelUpAssets[1].GetComponent<UILabel>().text = "x1"; 
				gemReward = PlayerPrefs.GetInt("GemTotal")+1;
				StartCoroutine("CountUpGem", gemReward);
				break;
			case 4:
				levelUpAssets[2].SetActive(true);
				levelUpAssets[3].SetActive(true);
				levelUpAssets[1].GetComponent<UILabel>().text = "x100";
				coinReward = PlayerPrefs.GetInt("CoinTotal")+100;
				StartCoroutine("CountUpCoin", coinReward);
				break;
			case 5:
				levelUpAssets[2].SetActive(true);
				levelUpAssets[4].SetActive(true);
				levelUpAssets[1].GetComponent<UILabel>().text = "x2"; 
				gemReward = PlayerPrefs.GetInt("GemTotal")+2;
				StartCoroutine("CountUpGem", gemReward);
				break;
			case 6:
				levelUpAssets[2].SetActive(true);
				levelUpAssets[3].SetActive(true);
				levelUpAssets[1].GetComponent<UILabel>().text = "x200";
				coinReward = PlayerPrefs.GetInt("CoinTotal")+200;
				StartCoroutine("CountUpCoin", coinReward);
				break;
			case 7:
				levelUpAssets[2].SetActive(true);
				levelUpAssets[3].SetActive(true);
				levelUpAssets[1].GetComponent<UILabel>().text = "x300";
				coinReward = PlayerPrefs.GetInt("CoinTotal")+300;
				StartCoroutine("CountUpCoin", coinReward);
				break;
			case 8:
				levelUpAssets[2].SetActive(true);
				levelUpAssets[4].SetActive(true);
				levelUpAssets[1].GetComponent<UILabel>().text = "x3"; 
				gemReward = PlayerPrefs.GetInt("GemTotal")+3;
				StartCoroutine("CountUpGem", gemReward);
				break;
			case 9:
				levelUpAssets[2].SetActive(true);
				levelUpAssets[3].SetActive(true);
				levelUpAssets[1].GetComponent<UILabel>().text = "x500";
				coinReward = PlayerPrefs.GetInt("CoinTotal")+500;
				StartCoroutine("CountUpCoin", coinReward);
				break;
			case 10:
				levelUpAssets[2].SetActive(true);
				levelUpAssets[4].SetActive(true);
				levelUpAssets[1].GetComponent<UILabel>().text = "x5"; 
				gemReward = PlayerPrefs.GetInt("GemTotal")+5;
				StartCoroutine("CountUpGem", gemReward);
				break;
		}
		
    }
    
    /// <summary>
    /// Pops the "xN" label, then over goDuration counts the coin total label from the stored
    /// CoinTotal up to coin while the label fades, shrinks and drifts toward the total. Afterwards
    /// it restores the label, saves coin to PlayerPrefs and CoinManager, and shows an interstitial.
    /// The reward is stored only at this point, after the animation.
    /// </summary>
    IEnumerator CountUpCoin(int coin)
    {
		Vector3 startScale = new Vector3(40, 40, 1);
		Vector3 endScale = Vector3.zero;
		Vector3 startPosLabel = levelUpAssets[1].transform.localPosition;
		
		AudioSound.instance.audio.PlayOneShot(AudioSound.instance.weaponSwoosh);
		float sizeTime = 0;
		while(sizeTime < scaleDuration)
		{
			float scale = sizeTime/scaleDuration;
			levelUpAssets[1].transform.localScale = Vector3.Lerp(startScale, startScale*1.5f, scale);
			yield return null;
			sizeTime += Time.deltaTime;	
		}
		sizeTime = 0;
		while(sizeTime < scaleDuration)
		{
			float scale = sizeTime/scaleDuration;
			levelUpAssets[1].transform.localScale = Vector3.Lerp(startScale*1.5f, startScale, scale);
			yield return null;
			sizeTime += Time.deltaTime;	
		}
		levelUpAssets[1].transform.localScale = startScale;
		
		int start = PlayerPrefs.GetInt("CoinTotal");
		AudioSound.instance.audio.PlayOneShot(AudioSound.instance.enemyBlock);
		float timer = 0f;
		while(timer < goDuration)
		{
			float progress = (timer / goDuration);
			coinR = (int)Mathf.Lerp(start, coin, progress);
			gameOverAssets[1].GetComponent<UILabel>().text = coinR.ToString();
			levelUpAssets[1].GetComponent<UILabel>().color = Color.Lerp(Color.white, Color.clear, progress);
			levelUpAssets[1].transform.localScale = Vector3.Lerp(startScale, endScale, progress);
			// Each frame lerps from the label's current position, so it covers a growing share of
			// the remaining distance and eases into the coin total label instead of moving at a
			// constant speed.
			levelUpAssets[1].transform.localPosition = Vector3.Lerp(levelUpAssets[1].transform.localPosition, gameOverAssets[1].transform.localPosition, progress);
			yield return null;
			timer += Time.deltaTime;
		}
		coinR = coin;
		gameOverAssets[1].GetComponent<UILabel>().text = coinR.ToString();
		AudioSound.instance.audio.PlayOneShot(AudioSound.instance.gemPowerup);
		levelUpAssets[2].SetActive(false);
		levelUpAssets[1].transform.localPosition = startPosLabel;
		levelUpAssets[1].GetComponent<UILabel>().color = Color.white;
		levelUpAssets[1].transform.localScale = startScale;
		PlayerPrefs.SetInt("CoinTotal", coin);
		CoinManager.instance.coinTotal = coin;
        if (PluginsManager.instance != null)
        {
            PluginsManager.instance.DisableBannerAds();
            PluginsManager.instance.ShowInterstitial();
        }
		
    }
    /// <summary>
    /// Same sequence as CountUpCoin but for gems: it counts gem total label 0 up from GemTotal,
    /// reuses coinR for the shown value, then saves the result to GemTotal and
    /// CoinManager.gemCount.
    /// </summary>
    IEnumerator CountUpGem(int gem)
    {
		Vector3 startScale = new Vector3(40, 40, 1);
		Vector3 endScale = Vector3.zero;
		Vector3 startPosLabel = levelUpAssets[1].transform.localPosition;
		
		AudioSound.instance.audio.PlayOneShot(AudioSound.instance.weaponSwoosh);
		float sizeTime = 0;
		while(sizeTime < scaleDuration)
		{
			float scale = sizeTime/scaleDuration;
			levelUpAssets[1].transform.localScale = Vector3.Lerp(startScale, startScale*1.5f, scale);
			yield return null;
			sizeTime += Time.deltaTime;	
		}
		sizeTime = 0;
		while(sizeTime < scaleDuration)
		{
			float scale = sizeTime/scaleDuration;
			levelUpAssets[1].transform.localScale = Vector3.Lerp(startScale*1.5f, startScale, scale);
			yield return null;
			sizeTime += Time.deltaTime;	
		}
		levelUpAssets[1].transform.localScale = startScale;
		
		int start = PlayerPrefs.GetInt("GemTotal");
		AudioSound.instance.audio.PlayOneShot(AudioSound.instance.enemyBlock);
		float timer = 0f;
		while(timer < goDuration)
		{
			float progress = (timer / goDuration);
			coinR = (int)Mathf.Lerp(start, gem, progress);
			gameOverAssets[0].GetComponent<UILabel>().text = coinR.ToString();
			levelUpAssets[1].GetComponent<UILabel>().color = Color.Lerp(Color.white, Color.clear, progress);
			levelUpAssets[1].transform.localScale = Vector3.Lerp(startScale, endScale, progress);
			levelUpAssets[1].transform.localPosition = Vector3.Lerp(levelUpAssets[1].transform.localPosition, gameOverAssets[0].transform.localPosition, progress);
			yield return null;
			timer += Time.deltaTime;
		}
		coinR = gem;
		gameOverAssets[0].GetComponent<UILabel>().text = coinR.ToString();
		AudioSound.instance.audio.PlayOneShot(AudioSound.instance.gemPowerup);
		levelUpAssets[2].SetActive(false);
		levelUpAssets[1].transform.localPosition = startPosLabel;
		levelUpAssets[1].GetComponent<UILabel>().color = Color.white;
		levelUpAssets[1].transform.localScale = startScale;
		PlayerPrefs.SetInt("GemTotal", gem);
		CoinManager.instance.gemCount = gem;
        if (PluginsManager.instance != null)
        {
            PluginsManager.instance.DisableBannerAds();
            PluginsManager.instance.ShowInterstitial();
        }
    }
}
