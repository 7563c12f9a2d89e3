/*
 * Routes clicks on the game's menu, pause, game-over, store, upgrade, character-select and
 * language buttons to actions, choosing the action only by the clicked GameObject's name. Almost
 * no state lives here. Panels, flags, counters and the active character sit on the UIManager and
 * GameManager singletons, while coins, gems, ownership, upgrade levels and settings are read from
 * PlayerPrefs when needed and written straight back. Several screens work as a pair of cases: one
 * opens a confirmation panel and turns off the other buttons' colliders, and a matching Yes or
 * Back case acts and turns them on again. UpdateCollectibles refreshes the gem and coin labels
 * after most screen changes. Two coroutines slide the character-select icons between three fixed
 * positions.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Attached to the buttons it handles; the switch in OnClick keys on gameObject.name, so renaming a
/// button object in the scene cuts it off from its behaviour, and two objects with the same name do
/// the same thing. The public label fields are filled per button in the inspector.
/// </summary>
public class Button_SubMenu : MonoBehaviour {
	
	/// <summary>
	/// Gem total label that UpdateCollectibles fills from the GemTotal pref; it may be left
	/// unassigned, because that method checks it for null first.
	/// </summary>
	public UILabel gems;
	/// <summary>
	/// Coin total label that UpdateCollectibles fills. Button_UpgradeArmorYes also writes it
	/// directly after a purchase, without a null check, so any button that confirms armor upgrades
	/// needs it assigned.
	/// </summary>
	public UILabel coins;
	public GameObject storeBackButton;
	/// <summary>
	/// Shared status label. The character-select cases and coroutines write the localized char1 or
	/// char2 text into it, and the new-game cases Button_Sting and Button_Lioness write intro text
	/// into the same label.
	/// </summary>
	public UILabel characterSelectLabel;
	
	/// <summary>
	/// Receives the UI click message, which has no arguments, so the object's name is the only way
	/// to tell buttons apart. Every case ends in break and returns nothing; the work is done by
	/// changing singletons, PlayerPrefs and scene objects. A name with no matching case falls
	/// through the switch and nothing happens.
	/// </summary>
	private void OnClick()
	{
		switch (gameObject.name)
		{
				//Play New Game
				case "Button_PlayGameFromMenu":
					// The coroutine is started by name on GameManager, so it belongs to that
					// object and keeps running even if DisableMenuUI deactivates this button. A
					// string name is not checked by the compiler, so renaming the coroutine breaks
					// this call without any error.
					GameManager.instance.StartCoroutine("ResetGame");
					UIManager.instance.DisableMenuUI();
					break;
				
				//Upgrade Abilities
			case "Button_Abilities":
				UIManager.instance.EnableAbilitiesUI();
			// The ability view camera is enabled first and then given a start height. That height
			// depends only on which resolution flag UIManager has set.
			var abilityViewCam = UIManager.instance.abilityViewCam;
			// 960x640 and 1024x768 share one height, and the five other listed resolutions share a
			// second one. If no flag is true, the camera keeps whatever position it had, so a new
			// resolution needs its flag added to one of these groups here and in the store and
			// challenge cases.
			if(UIManager.instance.is960x640 || UIManager.instance.is1024x768) 
			{
				abilityViewCam.localPosition = new Vector3(abilityViewCam.localPosition.x, 2829f, abilityViewCam.localPosition.z);
			}
			else if(UIManager.instance.is1136x640 || UIManager.instance.is600x1024 || UIManager.instance.is1200x1920 || UIManager.instance.is480x800 || UIManager.instance.is720x1280) 
				{
					abilityViewCam.localPosition = new Vector3(abilityViewCam.localPosition.x, 2700f, abilityViewCam.localPosition.z);
				}
				
				// UpdateCollectibles reads the totals from PlayerPrefs rather than from
				// CoinManager, so the labels show the last saved values.
				UpdateCollectibles();
				UIManager.instance.DisableMenuUI();
				break;
			
				//Back from Ability Upgrades
				case "Button_BackAbilities":
				// The menu is enabled before the abilities screen is turned off, so there is no
				// moment with neither screen active.
				UIManager.instance.EnableMenuUI();
				UpdateCollectibles();
				UIManager.instance.DisableAbilitiesUI();
				break;
			
				//Show Store
				case "Button_Store":
				// Only the store is enabled. Unlike the screen-opening cases above, the menu is
				// not disabled here, so the screen that was showing stays active together with the
				// store.
				UIManager.instance.EnableStoreUI();
				break;
			
				//Upgrade Button for Game Over screen
				case "Button_Upgrade":
				// Goes from the game-over screen to the main menu and refreshes the totals on the
				// way, as Button_MenuGameOver and Button_MenuUpgrade do.
				UIManager.instance.EnableMenuUI();
				UpdateCollectibles();
				UIManager.instance.DisableGameOverUI();
				break;
				
				//store subs
				case "Button_Shop":
					// storeAssets is used by position. Entry 0 is the store panel that carries
					// GUI_Position, entry 1 is hidden here, and entry 2 is hidden by
					// Button_BackPurchase. Entries 3 and 4 are two buttons whose first child
					// sprite gets tinted.
					UIManager.instance.storeAssets[0].gameObject.SetActive(true);
					UIManager.instance.storeAssets[1].gameObject.SetActive(false);
					// The view camera comes from the store panel's GUI_Position component. It is
					// reset to the same resolution-dependent height that Button_BackPurchase uses,
					// so both ways into this panel start from the same position.
					var storeViewCam = UIManager.instance.storeAssets[0].GetComponent<GUI_Position>().viewCam;
					if(UIManager.instance.is960x640 || UIManager.instance.is1024x768) 
					{
						storeViewCam.localPosition = new Vector3(storeViewCam.localPosition.x, 4809f, storeViewCam.localPosition.z);
					}
					else if(UIManager.instance.is1136x640 || UIManager.instance.is600x1024 || UIManager.instance.is1200x1920 || UIManager.instance.is480x800 || UIManager.instance.is720x1280) 
					{
						storeViewCam.localPosition = new Vector3(storeViewCam.localPosition.x, 4470f, storeViewCam.localPosition.z);
					}
					
					// Entry 3 gets full white and entry 4 is dimmed to a grey with each colour
					// channel at about half intensity and full alpha.
					UIManager.instance.storeAssets[3].GetChild(0).GetComponent<UISprite>().color = Color.white;
					UIManager.instance.storeAssets[4].GetChild(0).GetComponent<UISprite>().color = new Color(0.5019608f, 0.5019608f, 0.5019608f, 1f);
				break;
			
				// Returns from storeAssets[2] to the store panel and repeats the camera reset from
				// Button_Shop. The tints that Button_Shop set on entries 3 and 4 are left as they
				// were.
				case "Button_BackPurchase":
					UIManager.instance.storeAssets[0].gameObject.SetActive(true);
					var storeViewCam1 = UIManager.instance.storeAssets[0].GetComponent<GUI_Position>().viewCam;
					if(UIManager.instance.is960x640 || UIManager.instance.is1024x768) 
					{
						storeViewCam1.localPosition = new Vector3(storeViewCam1.localPosition.x, 4809f, storeViewCam1.localPosition.z);
					}
					else if(UIManager.instance.is1136x640 || UIManager.instance.is600x1024 || UIManager.instance.is1200x1920 || UIManager.instance.is480x800 || UIManager.instance.is720x1280) 
					{
						storeViewCam1.localPosition = new Vector3(storeViewCam1.localPosition.x, 4470f, storeViewCam1.localPosition.z);
					}
					
					UIManager.instance.storeAssets[2].gameObject.SetActive(false);
				break;
			
				//Back from Store
				case "Button_BackStore":
				// Leaves the store for the menu; the totals are refreshed because a purchase may
				// have changed them.
				UIManager.instance.EnableMenuUI();
				UpdateCollectibles();
				UIManager.instance.DisableStoreUI();
				break;
			
				//Armor UI
				case "Button_Armor":
				UIManager.instance.EnableArmorUI();
				// Closes any open upgrade confirmation from an earlier visit. The buy button, armor
				// upgrade 9, is made clickable again at full colour.
				UIManager.instance.armorUpgrades[0].SetActive(false);
				UIManager.instance.armorUpgrades[9].collider.enabled = true;
				UIManager.instance.armorUpgrades[9].transform.GetChild(0).GetComponent<UISprite>().color = Color.white;
					// The armor icon shown comes from the active character's saved CurrentArmor
					// pref. Sting uses iconArmor 0 to 2 and Lioness uses 3 to 5. armorCountSting
					// or armorCountLioness gets the same 0-based value, and Button_UpgradeArmor
					// reads it later. A stored value outside 0 to 2 matches no case, so the icons
					// and the count keep their state from the previous visit.
					if(GameManager.instance.activePlayer == "Sting")
					{
						if(PlayerPrefs.HasKey("CurrentArmor_Sting"))
						{
							switch(PlayerPrefs.GetInt("CurrentArmor_Sting"))
							{
								case 0:
								// Hides every icon except the chosen one. The chosen icon is then
								// switched on explicitly, so it ends up visible even if it started
								// hidden.
								foreach(GameObject armorIcon in UIManager.instance.iconArmor)
								{
									if(armorIcon != UIManager.instance.iconArmor[0])
									{
										armorIcon.SetActive(false);
									}
								}
								
								UIManager.instance.iconArmor[0].SetActive(true);
								UIManager.instance.armorCountSting = 0;
								break;
								
								case 1:
								foreach(GameObject armorIcon1 in UIManager.instance.iconArmor)
								{
									if(armorIcon1 != UIManager.instance.iconArmor[1])
									{
										armorIcon1.SetActive(false);
									}
								}
								
								UIManager.instance.iconArmor[1].SetActive(true);
								UIManager.instance.armorCountSting = 1;
								break;
						
								case 2:
								foreach(GameObject armorIcon2 in UIManager.instance.iconArmor)
								{
									if(armorIcon2 != UIManager.instance.iconArmor[2])
									{
										armorIcon2.SetActive(false);
									}
								}
								
								UIManager.instance.iconArmor[2].SetActive(true);
								UIManager.instance.armorCountSting = 2;
								break;
							}
						}
						else
						{
							// No armor has been saved yet, so this branch shows the same icon and
							// sets the same count as stored value 0.
							foreach(GameObject armorIcon in UIManager.instance.iconArmor)
									{
										if(armorIcon != UIManager.instance.iconArmor[0])
										{
											armorIcon.SetActive(false);
										}
									}
								
								UIManager.instance.iconArmor[0].SetActive(true);
								UIManager.instance.armorCountSting = 0;
						}
					}
					else if(GameManager.instance.activePlayer == "Lioness")
					{
						// Same selection as the Sting branch, shifted by three in iconArmor:
						// stored values 0, 1 and 2 show icons 3, 4 and 5, and armorCountLioness
						// gets 0, 1 or 2.
						if(PlayerPrefs.HasKey("CurrentArmor_Lioness"))
						{
							switch(PlayerPrefs.GetInt("CurrentArmor_Lioness"))
							{
								case 0:
								foreach(GameObject armorIcon in UIManager.instance.iconArmor)
								{
									if(armorIcon != UIManager.instance.iconArmor[3])
									{
										armorIcon.SetActive(false);
									}
								}
								
								UIManager.instance.iconArmor[3].SetActive(true);
								UIManager.instance.armorCountLioness = 0;
								break;
								
								case 1:
								foreach(GameObject armorIcon1 in UIManager.instance.iconArmor)
								{
									if(armorIcon1 != UIManager.instance.iconArmor[4])
									{
										armorIcon1.SetActive(false);
									}
								}
								
								UIManager.instance.iconArmor[4].SetActive(true);
								UIManager.instance.armorCountLioness = 1;
								break;
						
								case 2:
								foreach(GameObject armorIcon2 in UIManager.instance.iconArmor)
								{
									if(armorIcon2 != UIManager.instance.iconArmor[5])
									{
										armorIcon2.SetActive(false);
									}
								}
								
								UIManager.instance.iconArmor[5].SetActive(true);
								UIManager.instance.armorCountLioness = 2;
								break;
							}
						}
						else
						{
							foreach(GameObject armorIcon in UIManager.instance.iconArmor)
									{
										if(armorIcon != UIManager.instance.iconArmor[3])
										{
											armorIcon.SetActive(false);
										}
									}
								
								UIManager.instance.iconArmor[3].SetActive(true);
								UIManager.instance.armorCountLioness = 0;
						}
					}
				// If activePlayer matches neither name, no icon or count is touched, but the
				// screen still switches and the totals refresh.
				UpdateCollectibles();
				UIManager.instance.DisableMenuUI();
				break;
			
				//Back from Armor UI
				case "Button_BackArmor":
				UIManager.instance.EnableMenuUI();
				UIManager.instance.DisableArmorUI();
				UpdateCollectibles();
				break;
			
				//Show Stats
				case "Button_Stats":
				// Stats() runs after the stats screen is enabled, and after the totals are
				// refreshed.
				UIManager.instance.EnableStatsUI();
				UIManager.instance.DisableMenuUI();
				UpdateCollectibles();
				UIManager.instance.Stats();
				break;
			
				//Back from Stats
				case "Button_BackStats":
				UIManager.instance.EnableMenuUI();
				UIManager.instance.DisableStatsUI();
				UpdateCollectibles();
				break;
			
				//Weapons UI
				case "Button_Weapons":
				UIManager.instance.EnableWeaponsUI();
				// Label 3 gets the localized weapon17 text whichever character is active; only
				// labels 0 to 2 change per weapon.
				UIManager.instance.weaponLabels[3].text = Localization.instance.Get("weapon17");
					// Shows the active character's saved weapon. For Sting, stored index n maps
					// straight to weapons[n]. For Lioness, n maps to the pair weapons[6 + 2n] and
					// weapons[7 + 2n], so stored 3 shows entries 12 and 13. weaponCount gets n in
					// both branches. A stored value above 5 matches no case and leaves the icons
					// and labels unchanged.
					if(GameManager.instance.activePlayer == "Sting")
					{
						if(PlayerPrefs.HasKey("CurrentWeapon_Sting"))
						{
							switch(PlayerPrefs.GetInt("CurrentWeapon_Sting"))
							{	
									case 0:
									foreach(GameObject weaponIcon in UIManager.instance.weapons)
									{
										if(weaponIcon != UIManager.instance.weapons[0])
										{
											weaponIcon.SetActive(false);
										}
									}
									
									// Label 0 gets the localized name (weapon11 to weapon16 for
									// Sting n = 0 to 5). Labels 1 and 2 get fixed number strings
									// that depend only on n: 1/0, 1/1, 2/1, 3/1, 3/2 and 4/3. The
									// Lioness branch and both no-key defaults use the same
									// numbers.
									UIManager.instance.weapons[0].SetActive(true);
									UIManager.instance.weaponCount = 0;
									UIManager.instance.weaponLabels[0].text = Localization.instance.Get("weapon11");
									UIManager.instance.weaponLabels[1].text = "1";
									UIManager.instance.weaponLabels[2].text = "0";
									break;
									
									case 1:
									foreach(GameObject weaponIcon in UIManager.instance.weapons)
									{
										if(weaponIcon != UIManager.instance.weapons[1])
										{
											weaponIcon.SetActive(false);
										}
									}
									
									UIManager.instance.weapons[1].SetActive(true);
									UIManager.instance.weaponCount = 1;
									UIManager.instance.weaponLabels[0].text = Localization.instance.Get("weapon12");
									UIManager.instance.weaponLabels[1].text = "1";
									UIManager.instance.weaponLabels[2].text = "1";
									break;
							
									case 2:
									foreach(GameObject weaponIcon in UIManager.instance.weapons)
									{
										if(weaponIcon != UIManager.instance.weapons[2])
										{
											weaponIcon.SetActive(false);
										}
									}
									
									UIManager.instance.weapons[2].SetActive(true);
									UIManager.instance.weaponCount = 2;
									UIManager.instance.weaponLabels[0].text = Localization.instance.Get("weapon13");
									UIManager.instance.weaponLabels[1].text = "2";
									UIManager.instance.weaponLabels[2].text = "1";
									break;
								
									case 3:
									foreach(GameObject weaponIcon3 in UIManager.instance.weapons)
									{
										if(weaponIcon3 != UIManager.instance.weapons[3])
										{
											weaponIcon3.SetActive(false);
										}
									}
									
									UIManager.instance.weapons[3].SetActive(true);
									UIManager.instance.weaponCount = 3;
									UIManager.instance.weaponLabels[0].text = Localization.instance.Get("weapon14");	
									UIManager.instance.weaponLabels[1].text = "3";
									UIManager.instance.weaponLabels[2].text = "1";
									break;
									
									case 4:
									foreach(GameObject weaponIcon4 in UIManager.instance.weapons)
									{
										if(weaponIcon4 != UIManager.instance.weapons[4])
										{
											weaponIcon4.SetActive(false);
										}
									}
									
									UIManager.instance.weapons[4].SetActive(true);
									UIManager.instance.weaponCount = 4;
									UIManager.instance.weaponLabels[0].text = Localization.instance.Get("weapon15");
									UIManager.instance.weaponLabels[1].text = "3";
									UIManager.instance.weaponLabels[2].text = "2";
									break;
									
									case 5:
									foreach(GameObject weaponIcon5 in UIManager.instance.weapons)
									{
										if(weaponIcon5 != UIManager.instance.weapons[5])
										{
											weaponIcon5.SetActive(false);
										}
									}
									
									UIManager.instance.weapons[5].SetActive(true);
									UIManager.instance.weaponCount = 5;
									UIManager.instance.weaponLabels[0].text = Localization.instance.Get("weapon16");
									UIManager.instance.weaponLabels[1].text = "4";
									UIManager.instance.weaponLabels[2].text = "3";
									break;
									
							}
						}
						else
						{
							// With no saved weapon the view falls back to index 0: weapons[0],
							// weaponCount 0, the weapon11 name and the 1/0 numbers.
							foreach(GameObject weaponIcon4 in UIManager.instance.weapons)
									{
										if(weaponIcon4 != UIManager.instance.weapons[0])
										{
											weaponIcon4.SetActive(false);
										}
									}
									
									UIManager.instance.weapons[0].SetActive(true);
									UIManager.instance.weaponCount = 0;
									UIManager.instance.weaponLabels[0].text = Localization.instance.Get("weapon11");
									UIManager.instance.weaponLabels[1].text = "1";
									UIManager.instance.weaponLabels[2].text = "0";
						}
					}
					else if(GameManager.instance.activePlayer == "Lioness")	
					{
						// Lioness weapons take two entries each, so two entries are kept out of
						// the hide loop and both are then switched on. Names use weapon1 to
						// weapon6.
						if(PlayerPrefs.HasKey("CurrentWeapon_Lioness"))
						{
							switch(PlayerPrefs.GetInt("CurrentWeapon_Lioness"))
							{	
									case 0:
									foreach(GameObject weaponIcon in UIManager.instance.weapons)
									{
										// Both members of the pair are skipped by the hide loop,
										// so neither blinks off before the two SetActive(true)
										// calls below.
										if(weaponIcon != UIManager.instance.weapons[6] && weaponIcon != UIManager.instance.weapons[7])
										{
											weaponIcon.SetActive(false);
										}
									}
									
									UIManager.instance.weapons[6].SetActive(true);
									UIManager.instance.weapons[7].SetActive(true);
									UIManager.instance.weaponCount = 0;
									UIManager.instance.weaponLabels[0].text = Localization.instance.Get("weapon1");
									UIManager.instance.weaponLabels[1].text = "1";
									UIManager.instance.weaponLabels[2].text = "0";
									break;
									
									case 1:
									foreach(GameObject weaponIcon in UIManager.instance.weapons)
									{
										if(weaponIcon != UIManager.instance.weapons[8] && weaponIcon != UIManager.instance.weapons[9])
										{
											weaponIcon.SetActive(false);
										}
									}
									
									UIManager.instance.weapons[8].SetActive(true);
									UIManager.instance.weapons[9].SetActive(true);
									UIManager.instance.weaponCount = 1;
									UIManager.instance.weaponLabels[0].text = Localization.instance.Get("weapon2");
									UIManager.instance.weaponLabels[1].text = "1";
									UIManager.instance.weaponLabels[2].text = "1";
									break;
							
									case 2:
									foreach(GameObject weaponIcon in UIManager.instance.weapons)
									{
										if(weaponIcon != UIManager.instance.weapons[10] && weaponIcon != UIManager.instance.weapons[11])
										{
											weaponIcon.SetActive(false);
										}
									}
									
									UIManager.instance.weapons[10].SetActive(true);
									UIManager.instance.weapons[11].SetActive(true);
									UIManager.instance.weaponCount = 2;
									UIManager.instance.weaponLabels[0].text = Localization.instance.Get("weapon3");
									UIManager.instance.weaponLabels[1].text = "2";
									UIManager.instance.weaponLabels[2].text = "1";
									break;
								
									case 3:
									foreach(GameObject weaponIcon in UIManager.instance.weapons)
									{
										if(weaponIcon != UIManager.instance.weapons[12] && weaponIcon != UIManager.instance.weapons[13])
										{
											weaponIcon.SetActive(false);
										}
									}
									
									UIManager.instance.weapons[12].SetActive(true);
									UIManager.instance.weapons[13].SetActive(true);
									UIManager.instance.weaponCount = 3;
									UIManager.instance.weaponLabels[0].text = Localization.instance.Get("weapon4");
									UIManager.instance.weaponLabels[1].text = "3";
									UIManager.instance.weaponLabels[2].text = "1";
									break;
									
									case 4:
									foreach(GameObject weaponIcon in UIManager.instance.weapons)
									{
										if(weaponIcon != UIManager.instance.weapons[14] && weaponIcon != UIManager.instance.weapons[15])
										{
											weaponIcon.SetActive(false);
										}
									}
									
									UIManager.instance.weapons[14].SetActive(true);
									UIManager.instance.weapons[15].SetActive(true);
									UIManager.instance.weaponCount = 4;
									UIManager.instance.weaponLabels[0].text = Localization.instance.Get("weapon5");
									UIManager.instance.weaponLabels[1].text = "3";
									UIManager.instance.weaponLabels[2].text = "2";
									break;
									
									case 5:
									foreach(GameObject weaponIcon in UIManager.instance.weapons)
									{
										if(weaponIcon != UIManager.instance.weapons[16] && weaponIcon != UIManager.instance.weapons[17])
										{
											weaponIcon.SetActive(false);
										}
									}
									
									UIManager.instance.weapons[16].SetActive(true);
									UIManager.instance.weapons[17].SetActive(true);
									UIManager.instance.weaponCount = 5;
									UIManager.instance.weaponLabels[0].text = Localization.instance.Get("weapon6");
									UIManager.instance.weaponLabels[1].text = "4";
									UIManager.instance.weaponLabels[2].text = "3";
									break;
									
							}
						}
						else
						{
							// Without a saved weapon the view shows the first pair, entries 6 and
							// 7, with index 0's labels, the same as stored value 0.
							foreach(GameObject weaponIcon in UIManager.instance.weapons)
									{
										if(weaponIcon != UIManager.instance.weapons[6] && weaponIcon != UIManager.instance.weapons[7])
										{
											weaponIcon.SetActive(false);
										}
									}
									
									UIManager.instance.weapons[6].SetActive(true);
									UIManager.instance.weapons[7].SetActive(true);
									UIManager.instance.weaponCount = 0;
									UIManager.instance.weaponLabels[0].text = Localization.instance.Get("weapon1");
									UIManager.instance.weaponLabels[1].text = "1";
									UIManager.instance.weaponLabels[2].text = "0";
						}
					}
				// The totals are refreshed and the menu disabled only after the weapon view has
				// been filled.
				UpdateCollectibles();
				UIManager.instance.DisableMenuUI();
				break;
			
				//Back from Weapon UI
				case "Button_BackWeapons":
				UIManager.instance.EnableMenuUI();
				UpdateCollectibles();
				UIManager.instance.DisableWeaponsUI();
				break;
			
				//Options Button
				case "Button_Options":
				// Opening options always starts on optionsPanels[0] with panel 1 hidden.
				// Button_Credits and Button_BackCredits then swap between the two panels.
				UIManager.instance.EnableOptionsUI();
				UpdateCollectibles();
				UIManager.instance.Options();
				UIManager.instance.optionsPanels[0].SetActive(true);
				UIManager.instance.optionsPanels[1].SetActive(false);
				UIManager.instance.DisableMenuUI();
				break;
			
				//Back Button for Options
				case "Button_BackOptions":
				UIManager.instance.EnableMenuUI();
				UpdateCollectibles();
				// Slider values are saved only when leaving through this button: optionSliders 0,
				// 1 and 2 go to Sensitivity, MusicVolume and SoundVolume in that order. Leaving
				// options any other way saves nothing.
				PlayerPrefs.SetFloat("Sensitivity", UIManager.instance.optionSliders[0].sliderValue);
				PlayerPrefs.SetFloat("MusicVolume", UIManager.instance.optionSliders[1].sliderValue);
				PlayerPrefs.SetFloat("SoundVolume", UIManager.instance.optionSliders[2].sliderValue);
				UIManager.instance.DisableOptionsUI();
				break;
			
				//Credits!
				case "Button_Credits":
				// Credits replace the options panel inside the open options screen; the options
				// screen itself stays enabled.
				UIManager.instance.optionsPanels[1].SetActive(true);
				UpdateCollectibles();
				UIManager.instance.optionsPanels[0].SetActive(false);
				break;
			
				//Back Button for Credits
				case "Button_BackCredits":
				UIManager.instance.optionsPanels[0].SetActive(true);
				UpdateCollectibles();
				UIManager.instance.optionsPanels[1].SetActive(false);
				break;
			
				//Back to Menu from after Intro Dialogue
				case "Button_Menu":
				// Goes from the main screen shown after the intro to the menu. CameraClip is also
				// called when quitting to the menu from pause.
				UIManager.instance.EnableMenuUI();
				UpdateCollectibles();
				UIManager.instance.CameraClip();
				UIManager.instance.DisableMainUI();
				break;
			
				//Back to Menu from Game Over screen
				case "Button_MenuGameOver":
				UIManager.instance.EnableMenuUI();
				UpdateCollectibles();
				UIManager.instance.DisableGameOverUI();
				break;
			
				//Pause Get Button
				case "Button_Pause":
				// Pausing only happens when the time scale is exactly 1, so a second press while
				// paused, or during any other time scale, does nothing. The scale is set to 0.0001
				// rather than 0, so Time.deltaTime becomes tiny but stays positive.
				// ShowInterstitial is called on each pause, and then all pauseButtons are hidden;
				// Button_YesMenu later shows one of them again.
				if(Time.timeScale == 1)
				{
					Time.timeScale = 0.0001f;
					UIManager.instance.EnablePauseUI();
					
					PluginsManager.instance.ShowInterstitial();
					
					foreach(GameObject pauseButtons in UIManager.instance.pauseButtons)
					{
						pauseButtons.SetActive(false);
					}
				}
				break;
			
				//Button to take you from Pause to Game Over
				case "Button_Resume":
				if(GameManager.instance.tutorial == true)
				{
					// revive, and resumeTutorial during the tutorial, are set before the game-over
					// UI is enabled and CountDown starts, so both flags are already in place when
					// those run.
					UIManager.instance.resumeTutorial = true;
				}
				UIManager.instance.revive = true;
				UIManager.instance.EnableGameOverUI();
				UIManager.instance.StartCoroutine("CountDown");
				UIManager.instance.DisablePauseUI();
				break;
			
				//Menu (Subbed For the Yes No in pause panel)
				case "Button_MenuPause":
				// pauseUIPanel[2] is the confirmation panel for going to the menu and
				// pauseUIPanel[3] the one for restarting. The No cases below only hide them again;
				// the Yes cases carry out the action.
				UIManager.instance.pauseUIPanel[2].SetActive(true);
				break;
			
				//Restart (Same as Menu)
				case "Button_Restart":
				UIManager.instance.pauseUIPanel[3].SetActive(true);
				break;
			
				//No Menu
				case "Button_NoMenu":
				UIManager.instance.pauseUIPanel[2].SetActive(false);
				break;
			
				//No Restart
				case "Button_NoRestart":
				UIManager.instance.pauseUIPanel[3].SetActive(false);
				break;
			
				//Yes' to Menu and Restart
			case "Button_YesMenu":
				// Shows again one of the pause buttons that Button_Pause hid: index 0 when a
				// ProVersion key exists, index 1 otherwise. Only one of the two is shown.
				if(PlayerPrefs.HasKey ("ProVersion") == true)
				{
					UIManager.instance.pauseButtons[0].SetActive(true);	
				}
				else
				{
					UIManager.instance.pauseButtons[1].SetActive(true);	
				}
				UIManager.instance.EnableMenuUI();
				// ResetFromPause gets false here and true in Button_YesRestart; the menu path also
				// enables the menu UI and calls CameraClip.
				GameManager.instance.ResetFromPause(false);
				UIManager.instance.CameraClip();
				UpdateCollectibles();
				UIManager.instance.DisableGameUI();
				UIManager.instance.DisablePauseUI();
				break;
				
			
				// Unlike Button_YesMenu, the menu is not enabled, no pause button is restored and
				// ResetFromPause gets true. The pause UI is turned off afterwards.
				case "Button_YesRestart":
				GameManager.instance.ResetFromPause(true);
				UIManager.instance.DisableMainUI();
				UIManager.instance.DisablePauseUI();
				break;

				//No' if you don't want to revive
				case "Button_NoGems":
				// canGetGem is cleared before the game-over coroutine starts. Button_SkipSaveMe
				// starts the same two coroutines, in the opposite order, without touching the
				// flag.
				UIManager.instance.canGetGem = false;
				GameManager.instance.StartCoroutine("ShowGameOverUI");
				AudioMusic.instance.StartCoroutine("FadeMusic");
				break;
			
				//Backing out if they want to go back to the Game Over screen
				case "Button_BackToGameOver":
				// Returning to the game-over screen sets canShowGem and clears canGetGem and
				// revive, so a later game-over UI sees no pending revive.
				UIManager.instance.canShowGem = true;
				UIManager.instance.canGetGem = false;
				UIManager.instance.revive = false;
				UIManager.instance.EnableGameOverUI();
				break;

				//Back to Game Over Screen from Level Up Panel
			case "Button_BackFromLevelUp":
				// At any level other than 3, the game-over assets that are currently hidden are
				// switched back on and panel 5 closes. At exactly level 3, gameOverPanels[7] opens
				// instead and the assets are left as they are.
				if(XPManager.instance.level != 3)
				{
					foreach(GameObject item in UIManager.instance.gameOverAssets)
					{
						if(item.activeSelf == false)
						{
							item.SetActive(true);
						}
					}
					
					UIManager.instance.gameOverPanels[5].SetActive(false);
				}
				
				else
				{
					UIManager.instance.gameOverPanels[7].SetActive(true);
					UIManager.instance.gameOverPanels[5].SetActive(false);
				}
				break;
			
				//Upgrade Button from Pause to Menu UI
				case "Button_MenuUpgrade":
				UIManager.instance.EnableMenuUI();
				UpdateCollectibles();
				UIManager.instance.DisableGameOverUI();
				break;
			
				case "Button_Challenges":
				
				//Reset local position but not anything else.
				var challengesViewCam = UIManager.instance.challengePanel[1].GetComponent<GUI_Position>().viewCam;
				// Uses the same two resolution groups as the store, with different heights: the
				// five listed resolutions get 4980, and 1024x768 or 960x640 get 5375. Any other
				// resolution leaves the camera where it was.
				if(UIManager.instance.is1136x640 || UIManager.instance.is600x1024 || UIManager.instance.is1200x1920 || UIManager.instance.is480x800 || UIManager.instance.is720x1280) 
				{
					challengesViewCam.localPosition = new Vector3(challengesViewCam.localPosition.x, 4980f, challengesViewCam.localPosition.z);
				}
				else if(UIManager.instance.is1024x768 || UIManager.instance.is960x640) 
				{
					challengesViewCam.localPosition = new Vector3(challengesViewCam.localPosition.x, 5375f, challengesViewCam.localPosition.z);
				}
				
			
				// challengePanel 2 and 3 are two buttons tinted as a pair. Opening challenges sets
				// 2 to white and 3 to the half-intensity grey, and turns off 3's collider.
				UIManager.instance.challengePanel[2].transform.GetChild(0).GetComponent<UISprite>().color = Color.white;
				UIManager.instance.challengePanel[3].transform.GetChild(0).GetComponent<UISprite>().color = new Color(0.5019608f, 0.5019608f, 0.5019608f, 1f);
				UIManager.instance.challengePanel[3].collider.enabled = false;
				// The four ChallengesManager calls run in this fixed order, the same order that
				// Button_Legendary uses.
				ChallengesManager.instance.UpdateAbilities();
				ChallengesManager.instance.UpdateArmorAndWeapons();
				ChallengesManager.instance.Initialize();
				ChallengesManager.instance.DisplayUpdates();
				// Panel 1 is shown and panel 0 hidden before the challenges UI is enabled, so the
				// screen opens on panel 1.
				UIManager.instance.challengePanel[0].SetActive(false);
				UIManager.instance.challengePanel[1].SetActive(true);
				UIManager.instance.EnableChallengesUI();
				UpdateCollectibles();
				UIManager.instance.DisableMenuUI();
				break;
				
				//Back from Challenges
				case "Button_BackChallenges":
				UIManager.instance.EnableMenuUI();
				UpdateCollectibles();
				UIManager.instance.DisableChallengesUI();
				break;
				
				case "Button_Legendary":
				// Switches back to panel 1 inside the open challenges screen: same camera heights,
				// tints and ChallengesManager calls as Button_Challenges, but the collider on
				// panel 3 is not changed.
				UIManager.instance.challengePanel[0].SetActive(false);
				UIManager.instance.challengePanel[1].SetActive(true);
				var challengesViewCam1 = UIManager.instance.challengePanel[1].GetComponent<GUI_Position>().viewCam;
				if(UIManager.instance.is1136x640 || UIManager.instance.is600x1024 || UIManager.instance.is1200x1920 || UIManager.instance.is480x800 || UIManager.instance.is720x1280) 
				{
					challengesViewCam1.localPosition = new Vector3(challengesViewCam1.localPosition.x, 4980f, challengesViewCam1.localPosition.z);
				}
				else if(UIManager.instance.is1024x768 || UIManager.instance.is960x640) 
				{
					challengesViewCam1.localPosition = new Vector3(challengesViewCam1.localPosition.x, 5375f, challengesViewCam1.localPosition.z);
				}
				UIManager.instance.challengePanel[2].transform.GetChild(0).GetComponent<UISprite>().color = Color.white;
				UIManager.instance.challengePanel[3].transform.GetChild(0).GetComponent<UISprite>().color = new Color(0.5019608f, 0.5019608f, 0.5019608f, 1f);
				ChallengesManager.instance.UpdateAbilities();
				ChallengesManager.instance.UpdateArmorAndWeapons();
				ChallengesManager.instance.Initialize();
				ChallengesManager.instance.DisplayUpdates();
				break;
				
				case "Button_Bonus":
				// Shows panel 0 and hides panel 1, with the tints of 2 and 3 swapped. The camera
				// is still taken from panel 1's GUI_Position, and the five listed resolutions get
				// 5285 here instead of 4980.
				UIManager.instance.challengePanel[0].SetActive(true);
				var challengesViewCam2 = UIManager.instance.challengePanel[1].GetComponent<GUI_Position>().viewCam;
				if(UIManager.instance.is1136x640 || UIManager.instance.is600x1024 || UIManager.instance.is1200x1920 || UIManager.instance.is480x800 || UIManager.instance.is720x1280) 
				{
					challengesViewCam2.localPosition = new Vector3(challengesViewCam2.localPosition.x, 5285f, challengesViewCam2.localPosition.z);
				}
				else if(UIManager.instance.is1024x768 || UIManager.instance.is960x640) 
				{
					challengesViewCam2.localPosition = new Vector3(challengesViewCam2.localPosition.x, 5375f, challengesViewCam2.localPosition.z);
				}
				UIManager.instance.challengePanel[1].SetActive(false);
				UIManager.instance.challengePanel[2].transform.GetChild(0).GetComponent<UISprite>().color = new Color(0.5019608f, 0.5019608f, 0.5019608f, 1f);
				UIManager.instance.challengePanel[3].transform.GetChild(0).GetComponent<UISprite>().color = Color.white;
				break;
				
				//Character Select
				case "Button_Characters":
				// Character select always opens with positionInt 0. The active character's icon
				// sits at local zero and the other one 10 units to the left on x. The char1 text
				// is shown and locks[1] hidden, which is what the move coroutines also set when
				// the centred character is owned.
				UIManager.instance.EnableCharactersUI();
				UIManager.instance.locks[1].SetActive(false);
				UIManager.instance.positionInt = 0;
				//Sets character label name based on localization
				characterSelectLabel.text = Localization.instance.Get("char1");
				if(GameManager.instance.activePlayer == "Sting")
				{
					UIManager.instance.characterIcon[0].transform.localPosition = Vector3.zero;
					UIManager.instance.characterIcon[1].transform.localPosition = new Vector3(-10f, 0f, 0f);
					UIManager.instance.characterTitle.text = "Sting";	
				}
				else if(GameManager.instance.activePlayer == "Lioness")
				{
					UIManager.instance.characterIcon[1].transform.localPosition = Vector3.zero;
					UIManager.instance.characterIcon[0].transform.localPosition = new Vector3(-10f, 0f, 0f);
					UIManager.instance.characterTitle.text = "Lioness";
				}
				UpdateCollectibles();
				UIManager.instance.DisableMenuUI();
				break;
				
				//Back from Character Select
				case "Button_BackCharacters":
				UIManager.instance.EnableMenuUI();
				UpdateCollectibles();
				UIManager.instance.DisableCharactersUI();
				break;
				
				//Move Characters Right
				case "Button_MoveCharacterRight":
					// These two cases flip positionInt between 0 and 1 before the slide starts. 0
					// means the active character is centred and 1 means the other one is. Both
					// arrows flip it the same way; only the slide direction differs.
					if(UIManager.instance.positionInt == 0)
					{
						UIManager.instance.positionInt = 1;
					}
					else
					{
						UIManager.instance.positionInt = 0;
					}
				// The slide runs on this button's own MonoBehaviour, so deactivating the arrow
				// button stops it before the final snap to position.
				StartCoroutine(MoveCharacterRight());
				break;
				
				//Move Characters Left
				case "Button_MoveCharacterLeft":
					if(UIManager.instance.positionInt == 0)
					{
						UIManager.instance.positionInt = 1;
					}
					else
					{
						UIManager.instance.positionInt = 0;
					}
				StartCoroutine(MoveCharacterLeft ());
				break;
				
				//Play as that character
				case "Button_SelectCharacter":
				// The choice is read from the title text that Button_Characters and the move
				// coroutines set, not from positionInt. A character counts as owned when a
				// PlayerPrefs key with its exact name exists, which Button_YesCharacter creates.
				// Otherwise the store opens instead.
				if(UIManager.instance.characterTitle.text == "Sting")
				{
					if(PlayerPrefs.HasKey ("Sting"))
					{
				    // activePlayer and the ActivePlayer pref are written before the level, prefs,
				    // equipment, animation and life calls, so any of them that read the active
				    // character see the new one.
				    GameManager.instance.activePlayer = "Sting";
					PlayerPrefs.SetString("ActivePlayer", "Sting");
					// Sting's icon is characterIcon[0] and Lioness's is characterIcon[1]. The
					// Taunt and PlayerAudio coroutines are started on that icon's
					// IconAnimation_Idle component, by name.
					UIManager.instance.characterIcon[0].GetComponent<IconAnimation_Idle>().StartCoroutine("Taunt");
					UIManager.instance.characterIcon[0].GetComponent<IconAnimation_Idle>().StartCoroutine("PlayerAudio");
					XPManager.instance.CachePlayerLevel();
					XPManager.instance.XPMod();
					UIManager.instance.SetPrefs();
					UIManager.instance.EquipCurrentArmor();
					UIManager.instance.EquipCurrentWeapon();
					Player_Controller.instance.CacheAnimations();
					Player_Life.instance.StartLife();
					}
					else
					{
						UIManager.instance.EnableStoreUI();
					}
				}
				else if(UIManager.instance.characterTitle.text == "Lioness")
				{
					if(PlayerPrefs.HasKey ("Lioness"))
					{
					GameManager.instance.activePlayer = "Lioness";
					PlayerPrefs.SetString("ActivePlayer", "Lioness");
					UIManager.instance.characterIcon[1].GetComponent<IconAnimation_Idle>().StartCoroutine("Taunt");
					UIManager.instance.characterIcon[1].GetComponent<IconAnimation_Idle>().StartCoroutine("PlayerAudio");
					XPManager.instance.CachePlayerLevel();
					XPManager.instance.XPMod();
					UIManager.instance.SetPrefs();
					UIManager.instance.EquipCurrentArmor();
					UIManager.instance.EquipCurrentWeapon();
					Player_Controller.instance.CacheAnimations();
					Player_Life.instance.StartLife();
					}
					else
					{
						UIManager.instance.EnableStoreUI();
					}
				}
				break;
				
				//Start Game screens
				case "Button_Sting":
				// In the new-game flow, picking a character only sets activePlayer and shows
				// newGameAssets[1]; nothing is saved until Button_YesCharacter. The label text is
				// intro5 for Sting and intro4 for Lioness.
				GameManager.instance.activePlayer = "Sting";
				UIManager.instance.newGameAssets[1].SetActive(true);
				UIManager.instance.newGameAssets[2].SetActive(false);
				UIManager.instance.newGameAssets[3].SetActive(false);
				characterSelectLabel.text = Localization.instance.Get("intro5");
				break;
			
				case "Button_Lioness":
				GameManager.instance.activePlayer = "Lioness";
				UIManager.instance.newGameAssets[1].SetActive(true);
				UIManager.instance.newGameAssets[2].SetActive(false);
				UIManager.instance.newGameAssets[3].SetActive(false);
				characterSelectLabel.text = Localization.instance.Get("intro4");
				break;
				
				case "Button_NoCharacter":
				// Clears the pick: activePlayer becomes null, assets 2 and 3 are shown again, and
				// asset 1 is hidden.
				GameManager.instance.activePlayer = null;
				UIManager.instance.newGameAssets[2].SetActive(true);
				UIManager.instance.newGameAssets[3].SetActive(true);
				UIManager.instance.newGameAssets[1].SetActive(false);
				break;
				
				case "Button_YesCharacter":
				// Confirming makes the character owned. The key with its name is set to 1, which
				// is what the HasKey checks elsewhere look for. ActivePlayer is saved, and
				// Level_<name> starts at 1. Sting animates choosePlayer's child 2 and hides
				// children 0 and 1. Lioness animates children 0 and 1 and hides child 2. The
				// animated children are placed at local z -1.16.
				if(GameManager.instance.activePlayer == "Sting")
				{
					PlayerPrefs.SetInt("Sting", 1);
					PlayerPrefs.SetString("ActivePlayer", "Sting");
					PlayerPrefs.SetInt("Level_Sting", 1);
					UIManager.instance.choosePlayer.transform.GetChild(2).animation.CrossFade("CharSelect");
					UIManager.instance.choosePlayer.transform.GetChild(2).localPosition = new Vector3(0f, 0f, -1.16f);
					UIManager.instance.choosePlayer.transform.GetChild(0).gameObject.SetActive(false);
					UIManager.instance.choosePlayer.transform.GetChild(1).gameObject.SetActive(false);
				}
				else if(GameManager.instance.activePlayer == "Lioness")
				{
					PlayerPrefs.SetInt("Lioness", 1);
					PlayerPrefs.SetString("ActivePlayer", "Lioness");
					PlayerPrefs.SetInt("Level_Lioness", 1);
					UIManager.instance.choosePlayer.transform.GetChild(0).animation.CrossFade("L_CharSelect");
					UIManager.instance.choosePlayer.transform.GetChild(0).localPosition = new Vector3(0f, 0f, -1.16f);
					UIManager.instance.choosePlayer.transform.GetChild(1).animation.CrossFade("L_CharSelect");
					UIManager.instance.choosePlayer.transform.GetChild(1).localPosition = new Vector3(0f, 0f, -1.16f);
					UIManager.instance.choosePlayer.transform.GetChild(2).gameObject.SetActive(false);
				}
				// The same level, prefs and equipment setup as Button_SelectCharacter runs next.
				// Here Player_Life is found through the Player tag rather than through its
				// singleton.
				XPManager.instance.CachePlayerLevel();
				XPManager.instance.XPMod();
				UIManager.instance.SetPrefs();
				UIManager.instance.EquipCurrentArmor();
				UIManager.instance.EquipCurrentWeapon();
				GameObject.FindWithTag("Player").GetComponent<Player_Life>().StartLife();
				// PlayerSelect gets canAttack set, and then its PlayerAudio coroutine and its
				// Move2 coroutine are started by name, Move2 with the argument 15.
				UIManager.instance.choosePlayer.GetComponent<PlayerSelect>().canAttack = true;
				UIManager.instance.choosePlayer.GetComponent<PlayerSelect>().StartCoroutine("PlayerAudio");
				UIManager.instance.choosePlayer.GetComponent<PlayerSelect>().StartCoroutine("Move2", 15f);
				// The main camera follows the iTween path named CharOut at linear speed. The move
				// takes 6 seconds for Sting and 7 for Lioness.
				if(GameManager.instance.activePlayer == "Sting")
				{
					iTween.MoveTo(Camera.main.gameObject, iTween.Hash("path", iTweenPath.GetPath("CharOut"), "time", 6, "easeType", iTween.EaseType.linear));
				}
				else if(GameManager.instance.activePlayer == "Lioness")
				{
					iTween.MoveTo(Camera.main.gameObject, iTween.Hash("path", iTweenPath.GetPath("CharOut"), "time", 7, "easeType", iTween.EaseType.linear));
				}
				
				// The new-game UI is turned off last, after the camera move has started.
				UIManager.instance.DisableNewGameUI();
				break;
				
				//Tutorial Rage Buttons
				case "Button_RageTutorial":
				// Hides the tutorial prompt at index 4 and sets the time scale back to exactly 1.
				// From then on Button_Pause works again, because it only pauses at scale 1.
				UIManager.instance.tutorialObjects[4].SetActive(false);
				Time.timeScale = 1;
				break;
				
				//Armor Upgrades
				case "Button_UpgradeArmor":
				// Opens the confirmation panel armorUpgrades[0] with armorCam at depth 2, and
				// turns off every armor button collider; Button_UpgradeArmorYes and
				// Button_BackArmorUpgrade turn them on again. The rest of the case fills the panel
				// for the armor that armorCountSting or armorCountLioness selects, as set by
				// Button_Armor.
				UIManager.instance.armorUpgrades[0].SetActive(true);
				UIManager.instance.armorCam.depth = 2;
					foreach(Collider armorButtons in UIManager.instance.armorButtonColliders)
					{
						armorButtons.enabled = false;
					}		
					// The saved coin total as text, for the "have/cost" label; a missing CoinTotal
					// key reads as 0. Example: 1200 coins against Sting's second armor at level 0
					// shows 1200/1500 in red.
					string totalCoin = PlayerPrefs.GetInt("CoinTotal").ToString();
					if(GameManager.instance.activePlayer == "Sting")
					{
						// Panel slots: 1 is the armor name, 2 the progress text, and 3 and 4 two
						// value labels, where the one with the (+1) suffix is green and the other
						// white. 5 holds coins/cost, 9 is the buy button, and of the three labels
						// 11, 12 and 13 each branch below turns on one: 11 when the coins cover
						// the cost, 13 when they fall short, 12 at the final level.
						switch(UIManager.instance.armorCountSting)
						{
							case 0:
							UIManager.instance.armorUpgrades[1].GetComponent<UILabel>().text = Localization.instance.Get("armor15");
								// Costs per armor: 250 then 500 for armor 0, 1500 then 3000 for
								// armor 1, and 5000 then 10000 for armor 2. Stored levels 0 and 1
								// each show a cost. Level 2 is the final state: it clears labels 5
								// to 7, turns the buy button sprite grey and disables its
								// collider. A missing level key is shown the same way as level 0.
								if(PlayerPrefs.HasKey("Armor0Level_Sting"))
								{
									switch(PlayerPrefs.GetInt("Armor0Level_Sting"))
									{
										case 0:
										UIManager.instance.armorUpgrades[2].GetComponent<UILabel>().text = "(1/3)";
										UIManager.instance.armorUpgrades[3].GetComponent<UILabel>().text = "1";
										UIManager.instance.armorUpgrades[4].GetComponent<UILabel>().text = "1(+1)";
										UIManager.instance.armorUpgrades[3].GetComponent<UILabel>().color = Color.white;
										UIManager.instance.armorUpgrades[4].GetComponent<UILabel>().color = Color.green;
										UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().text = totalCoin + "/250";
											// The buy collider stays on whether or not the coins
											// are enough; a shortfall is handled on confirm, where
											// Button_UpgradeArmorYes opens the store. Example: 249
											// coins fails >= 250, so the cost text turns red and
											// label 13 is shown.
											if(PlayerPrefs.GetInt("CoinTotal") >= 250)
											{
												UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().color = Color.green;
												UIManager.instance.armorUpgrades[9].collider.enabled = true;
												UIManager.instance.armorUpgrades[11].GetComponent<UILabel>().enabled = true;
												UIManager.instance.armorUpgrades[12].GetComponent<UILabel>().enabled = false;
												UIManager.instance.armorUpgrades[13].GetComponent<UILabel>().enabled = false;
											}
											
											else if(PlayerPrefs.GetInt("CoinTotal") < 250)
											{
												UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().color = Color.red;
												UIManager.instance.armorUpgrades[9].collider.enabled = true;
												UIManager.instance.armorUpgrades[11].GetComponent<UILabel>().enabled = false;
												UIManager.instance.armorUpgrades[12].GetComponent<UILabel>().enabled = false;
												UIManager.instance.armorUpgrades[13].GetComponent<UILabel>().enabled = true;
											}
										break;
										
										case 1:
										UIManager.instance.armorUpgrades[2].GetComponent<UILabel>().text = "(2/3)";
										UIManager.instance.armorUpgrades[3].GetComponent<UILabel>().text = "2(+1)";
										UIManager.instance.armorUpgrades[3].GetComponent<UILabel>().color = Color.green;
										UIManager.instance.armorUpgrades[4].GetComponent<UILabel>().text = "1";
										UIManager.instance.armorUpgrades[4].GetComponent<UILabel>().color = Color.white;
										UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().text = totalCoin + "/500";
											if(PlayerPrefs.GetInt("CoinTotal") >= 500)
											{
												UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().color = Color.green;
												UIManager.instance.armorUpgrades[9].collider.enabled = true;
												UIManager.instance.armorUpgrades[11].GetComponent<UILabel>().enabled = true;
												UIManager.instance.armorUpgrades[12].GetComponent<UILabel>().enabled = false;
												UIManager.instance.armorUpgrades[13].GetComponent<UILabel>().enabled = false;
											}
											
											else if(PlayerPrefs.GetInt("CoinTotal") < 500)
											{
												UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().color = Color.red;
												UIManager.instance.armorUpgrades[9].collider.enabled = true;
												UIManager.instance.armorUpgrades[11].GetComponent<UILabel>().enabled = false;
												UIManager.instance.armorUpgrades[12].GetComponent<UILabel>().enabled = false;
												UIManager.instance.armorUpgrades[13].GetComponent<UILabel>().enabled = true;
											}
										break;
										
										case 2:
										// At the final level both value labels go back to white
										// and lose the (+1) suffix, showing the reached pair 2 and
										// 1.
										UIManager.instance.armorUpgrades[2].GetComponent<UILabel>().text = Localization.instance.Get("armor13");
										UIManager.instance.armorUpgrades[3].GetComponent<UILabel>().text = "2";
										UIManager.instance.armorUpgrades[4].GetComponent<UILabel>().text = "1";
										UIManager.instance.armorUpgrades[3].GetComponent<UILabel>().color = Color.white;
										UIManager.instance.armorUpgrades[4].GetComponent<UILabel>().color = Color.white;
										UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().text = null;
										UIManager.instance.armorUpgrades[6].GetComponent<UILabel>().text = null;
										UIManager.instance.armorUpgrades[7].GetComponent<UILabel>().text = null;
										UIManager.instance.armorUpgrades[11].GetComponent<UILabel>().enabled = false;
										UIManager.instance.armorUpgrades[12].GetComponent<UILabel>().enabled = true;
										UIManager.instance.armorUpgrades[13].GetComponent<UILabel>().enabled = false;
										UIManager.instance.armorUpgrades[9].collider.enabled = false;
										UIManager.instance.armorUpgrades[9].transform.GetChild(0).GetComponent<UISprite>().color = Color.gray;
										break;
									}
								}
								else
								{
									UIManager.instance.armorUpgrades[2].GetComponent<UILabel>().text = "(1/3)";
									UIManager.instance.armorUpgrades[3].GetComponent<UILabel>().text = "1";
									UIManager.instance.armorUpgrades[3].GetComponent<UILabel>().color = Color.white;
									UIManager.instance.armorUpgrades[4].GetComponent<UILabel>().text = "1(+1)";
									UIManager.instance.armorUpgrades[4].GetComponent<UILabel>().color = Color.green;
									UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().text = totalCoin + "/250";
									if(PlayerPrefs.GetInt("CoinTotal") >= 250)
											{
												UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().color = Color.green;
												UIManager.instance.armorUpgrades[9].collider.enabled = true;
												UIManager.instance.armorUpgrades[11].GetComponent<UILabel>().enabled = true;
												UIManager.instance.armorUpgrades[12].GetComponent<UILabel>().enabled = false;
												UIManager.instance.armorUpgrades[13].GetComponent<UILabel>().enabled = false;
											}
											
											else if(PlayerPrefs.GetInt("CoinTotal") < 250)
											{
												UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().color = Color.red;
												UIManager.instance.armorUpgrades[9].collider.enabled = true;
												UIManager.instance.armorUpgrades[11].GetComponent<UILabel>().enabled = false;
												UIManager.instance.armorUpgrades[12].GetComponent<UILabel>().enabled = false;
												UIManager.instance.armorUpgrades[13].GetComponent<UILabel>().enabled = true;
											}
								}
								break;
								
								case 1:
								// Armor 1 follows the same pattern with the armor16 name and the
								// value pairs 3/2(+1), 4(+1)/2 and finally 4/2.
								UIManager.instance.armorUpgrades[1].GetComponent<UILabel>().text = Localization.instance.Get("armor16");
								if(PlayerPrefs.HasKey("Armor1Level_Sting"))
								{
									switch(PlayerPrefs.GetInt("Armor1Level_Sting"))
									{
										case 0:
										UIManager.instance.armorUpgrades[2].GetComponent<UILabel>().text = "(1/3)";
										UIManager.instance.armorUpgrades[3].GetComponent<UILabel>().text = "3";
										UIManager.instance.armorUpgrades[3].GetComponent<UILabel>().color = Color.white;
										UIManager.instance.armorUpgrades[4].GetComponent<UILabel>().text = "2(+1)";
										UIManager.instance.armorUpgrades[4].GetComponent<UILabel>().color = Color.green;
										UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().text = totalCoin + "/1500";
											if(PlayerPrefs.GetInt("CoinTotal") >= 1500)
											{
												UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().color = Color.green;
												UIManager.instance.armorUpgrades[9].collider.enabled = true;
												UIManager.instance.armorUpgrades[11].GetComponent<UILabel>().enabled = true;
												UIManager.instance.armorUpgrades[12].GetComponent<UILabel>().enabled = false;
												UIManager.instance.armorUpgrades[13].GetComponent<UILabel>().enabled = false;
											}
											
											else if(PlayerPrefs.GetInt("CoinTotal") < 1500)
											{
												UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().color = Color.red;
												UIManager.instance.armorUpgrades[9].collider.enabled = true;
												UIManager.instance.armorUpgrades[11].GetComponent<UILabel>().enabled = false;
												UIManager.instance.armorUpgrades[12].GetComponent<UILabel>().enabled = false;
												UIManager.instance.armorUpgrades[13].GetComponent<UILabel>().enabled = true;
											}
										break;	
									
										case 1:
										UIManager.instance.armorUpgrades[2].GetComponent<UILabel>().text = "(2/3)";
										UIManager.instance.armorUpgrades[3].GetComponent<UILabel>().text = "4(+1)";
										UIManager.instance.armorUpgrades[4].GetComponent<UILabel>().text = "2";
										UIManager.instance.armorUpgrades[3].GetComponent<UILabel>().color = Color.green;
										UIManager.instance.armorUpgrades[4].GetComponent<UILabel>().color = Color.white;
										UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().text = totalCoin + "/3000";
											if(PlayerPrefs.GetInt("CoinTotal") >= 3000)
											{
												UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().color = Color.green;
												UIManager.instance.armorUpgrades[9].collider.enabled = true;
												UIManager.instance.armorUpgrades[11].GetComponent<UILabel>().enabled = true;
												UIManager.instance.armorUpgrades[12].GetComponent<UILabel>().enabled = false;
												UIManager.instance.armorUpgrades[13].GetComponent<UILabel>().enabled = false;
											}
											
											else if(PlayerPrefs.GetInt("CoinTotal") < 3000)
											{
												UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().color = Color.red;
												UIManager.instance.armorUpgrades[9].collider.enabled = true;
												UIManager.instance.armorUpgrades[11].GetComponent<UILabel>().enabled = false;
												UIManager.instance.armorUpgrades[12].GetComponent<UILabel>().enabled = false;
												UIManager.instance.armorUpgrades[13].GetComponent<UILabel>().enabled = true;
											}
										break;
	
										case 2:
										UIManager.instance.armorUpgrades[2].GetComponent<UILabel>().text = Localization.instance.Get("armor13");
										UIManager.instance.armorUpgrades[3].GetComponent<UILabel>().text = "4";
										UIManager.instance.armorUpgrades[4].GetComponent<UILabel>().text = "2";
										UIManager.instance.armorUpgrades[3].GetComponent<UILabel>().color = Color.white;
										UIManager.instance.armorUpgrades[4].GetComponent<UILabel>().color = Color.white;
										UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().text = null;
										UIManager.instance.armorUpgrades[6].GetComponent<UILabel>().text = null;
										UIManager.instance.armorUpgrades[7].GetComponent<UILabel>().text = null;
										UIManager.instance.armorUpgrades[9].collider.enabled = false;
										UIManager.instance.armorUpgrades[9].transform.GetChild(0).GetComponent<UISprite>().color = Color.gray;
										UIManager.instance.armorUpgrades[11].GetComponent<UILabel>().enabled = false;
										UIManager.instance.armorUpgrades[12].GetComponent<UILabel>().enabled = true;
										UIManager.instance.armorUpgrades[13].GetComponent<UILabel>().enabled = false;
										break;
									}
								}
								else
								{
									UIManager.instance.armorUpgrades[2].GetComponent<UILabel>().text = "(1/3)";
									UIManager.instance.armorUpgrades[3].GetComponent<UILabel>().text = "3";
									UIManager.instance.armorUpgrades[4].GetComponent<UILabel>().text = "2(+1)";
									UIManager.instance.armorUpgrades[4].GetComponent<UILabel>().color = Color.green;
									UIManager.instance.armorUpgrades[3].GetComponent<UILabel>().color = Color.white;
									UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().text = totalCoin + "/1500";
									if(PlayerPrefs.GetInt("CoinTotal") >= 1500)
											{
												UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().color = Color.green;
												UIManager.instance.armorUpgrades[9].collider.enabled = true;
												UIManager.instance.armorUpgrades[11].GetComponent<UILabel>().enabled = true;
												UIManager.instance.armorUpgrades[12].GetComponent<UILabel>().enabled = false;
												UIManager.instance.armorUpgrades[13].GetComponent<UILabel>().enabled = false;
											}
											
											else if(PlayerPrefs.GetInt("CoinTotal") < 1500)
											{
												UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().color = Color.red;
												UIManager.instance.armorUpgrades[9].collider.enabled = true;
												UIManager.instance.armorUpgrades[11].GetComponent<UILabel>().enabled = false;
												UIManager.instance.armorUpgrades[12].GetComponent<UILabel>().enabled = false;
												UIManager.instance.armorUpgrades[13].GetComponent<UILabel>().enabled = true;
											}
								}
								break;
								
								case 2:
								// Armor 2 follows the same pattern with the armor17 name and the
								// value pairs 5/3(+1), 6(+1)/3 and finally 6/3.
								UIManager.instance.armorUpgrades[1].GetComponent<UILabel>().text = Localization.instance.Get("armor17");
								if(PlayerPrefs.HasKey("Armor2Level_Sting"))
								{
									switch(PlayerPrefs.GetInt("Armor2Level_Sting"))
									{
										case 0:
										UIManager.instance.armorUpgrades[2].GetComponent<UILabel>().text = "(1/3)";
										UIManager.instance.armorUpgrades[3].GetComponent<UILabel>().text = "5";
										UIManager.instance.armorUpgrades[4].GetComponent<UILabel>().text = "3(+1)";
										UIManager.instance.armorUpgrades[4].GetComponent<UILabel>().color = Color.green;
										UIManager.instance.armorUpgrades[3].GetComponent<UILabel>().color = Color.white;
										UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().text = totalCoin + "/5000";
											if(PlayerPrefs.GetInt("CoinTotal") >= 5000)
											{
												UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().color = Color.green;
												UIManager.instance.armorUpgrades[9].collider.enabled = true;
												UIManager.instance.armorUpgrades[11].GetComponent<UILabel>().enabled = true;
												UIManager.instance.armorUpgrades[12].GetComponent<UILabel>().enabled = false;
												UIManager.instance.armorUpgrades[13].GetComponent<UILabel>().enabled = false;
											}
											
											else if(PlayerPrefs.GetInt("CoinTotal") < 5000)
											{
												UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().color = Color.red;
												UIManager.instance.armorUpgrades[9].collider.enabled = true;
												UIManager.instance.armorUpgrades[11].GetComponent<UILabel>().enabled = false;
												UIManager.instance.armorUpgrades[12].GetComponent<UILabel>().enabled = false;
												UIManager.instance.armorUpgrades[13].GetComponent<UILabel>().enabled = true;
											}
										break;
									
										case 1:
										UIManager.instance.armorUpgrades[2].GetComponent<UILabel>().text = "(2/3)";
										UIManager.instance.armorUpgrades[3].GetComponent<UILabel>().text = "6(+1)";
										UIManager.instance.armorUpgrades[4].GetComponent<UILabel>().text = "3";
										UIManager.instance.armorUpgrades[3].GetComponent<UILabel>().color = Color.green;
										UIManager.instance.armorUpgrades[4].GetComponent<UILabel>().color = Color.white;
										UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().text = totalCoin + "/10000";
											if(PlayerPrefs.GetInt("CoinTotal") >= 10000)
											{
												UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().color = Color.green;
												UIManager.instance.armorUpgrades[9].collider.enabled = true;
												UIManager.instance.armorUpgrades[11].GetComponent<UILabel>().enabled = true;
												UIManager.instance.armorUpgrades[12].GetComponent<UILabel>().enabled = false;
												UIManager.instance.armorUpgrades[13].GetComponent<UILabel>().enabled = false;
											}
											
											else if(PlayerPrefs.GetInt("CoinTotal") < 10000)
											{
												UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().color = Color.red;
												UIManager.instance.armorUpgrades[9].collider.enabled = true;
												UIManager.instance.armorUpgrades[11].GetComponent<UILabel>().enabled = false;
												UIManager.instance.armorUpgrades[12].GetComponent<UILabel>().enabled = false;
												UIManager.instance.armorUpgrades[13].GetComponent<UILabel>().enabled = true;
											}
										break;
										
										case 2:
										UIManager.instance.armorUpgrades[2].GetComponent<UILabel>().text = "(3/3) Upgrade Complete";
										UIManager.instance.armorUpgrades[3].GetComponent<UILabel>().text = "6";
										UIManager.instance.armorUpgrades[4].GetComponent<UILabel>().text = "3";
										UIManager.instance.armorUpgrades[3].GetComponent<UILabel>().color = Color.white;
										UIManager.instance.armorUpgrades[4].GetComponent<UILabel>().color = Color.white;
										UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().text = null;
										UIManager.instance.armorUpgrades[6].GetComponent<UILabel>().text = null;
										UIManager.instance.armorUpgrades[7].GetComponent<UILabel>().text = null;
										UIManager.instance.armorUpgrades[9].collider.enabled = false;
										UIManager.instance.armorUpgrades[9].transform.GetChild(0).GetComponent<UISprite>().color = Color.gray;
										UIManager.instance.armorUpgrades[11].GetComponent<UILabel>().enabled = false;
										UIManager.instance.armorUpgrades[12].GetComponent<UILabel>().enabled = true;
										UIManager.instance.armorUpgrades[13].GetComponent<UILabel>().enabled = false;
										break;
									}
								}
								else
								{
									UIManager.instance.armorUpgrades[2].GetComponent<UILabel>().text = "(1/3)";
									UIManager.instance.armorUpgrades[3].GetComponent<UILabel>().text = "5";
									UIManager.instance.armorUpgrades[4].GetComponent<UILabel>().text = "3(+1)";
									UIManager.instance.armorUpgrades[3].GetComponent<UILabel>().color = Color.white;
									UIManager.instance.armorUpgrades[4].GetComponent<UILabel>().color = Color.green;
									UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().text = totalCoin + "/5000";
									if(PlayerPrefs.GetInt("CoinTotal") >= 5000)
											{
												UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().color = Color.green;
												UIManager.instance.armorUpgrades[9].collider.enabled = true;
												UIManager.instance.armorUpgrades[11].GetComponent<UILabel>().enabled = true;
												UIManager.instance.armorUpgrades[12].GetComponent<UILabel>().enabled = false;
												UIManager.instance.armorUpgrades[13].GetComponent<UILabel>().enabled = false;
											}
											
											else if(PlayerPrefs.GetInt("CoinTotal") < 5000)
											{
												UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().color = Color.red;
												UIManager.instance.armorUpgrades[9].collider.enabled = true;
												UIManager.instance.armorUpgrades[11].GetComponent<UILabel>().enabled = false;
												UIManager.instance.armorUpgrades[12].GetComponent<UILabel>().enabled = false;
												UIManager.instance.armorUpgrades[13].GetComponent<UILabel>().enabled = true;
											}
								}
								break;
						}
					}
				else if(GameManager.instance.activePlayer == "Lioness")
					{
						// Lioness uses the same slots, costs and value pairs, reads the
						// ArmorNLevel_Lioness keys and names the armors with armor1, armor6 and
						// armor7.
						switch(UIManager.instance.armorCountLioness)
						{
							case 0:
							UIManager.instance.armorUpgrades[1].GetComponent<UILabel>().text = Localization.instance.Get("armor1");
							if(PlayerPrefs.HasKey("Armor0Level_Lioness"))
							{
								switch(PlayerPrefs.GetInt("Armor0Level_Lioness"))
								{
									case 0:
									UIManager.instance.armorUpgrades[2].GetComponent<UILabel>().text = "(1/3)";
									UIManager.instance.armorUpgrades[3].GetComponent<UILabel>().text = "1";
									UIManager.instance.armorUpgrades[4].GetComponent<UILabel>().text = "1(+1)";
									UIManager.instance.armorUpgrades[4].GetComponent<UILabel>().color = Color.green;
									UIManager.instance.armorUpgrades[3].GetComponent<UILabel>().color = Color.white;
									UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().text = totalCoin + "/250";
										if(PlayerPrefs.GetInt("CoinTotal") >= 250)
										{
											UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().color = Color.green;
											UIManager.instance.armorUpgrades[9].collider.enabled = true;
											UIManager.instance.armorUpgrades[11].GetComponent<UILabel>().enabled = true;
										UIManager.instance.armorUpgrades[12].GetComponent<UILabel>().enabled = false;
										UIManager.instance.armorUpgrades[13].GetComponent<UILabel>().enabled = false;
										}
										
										else if(PlayerPrefs.GetInt("CoinTotal") < 250)
										{
											UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().color = Color.red;
											UIManager.instance.armorUpgrades[9].collider.enabled = true;
											UIManager.instance.armorUpgrades[11].GetComponent<UILabel>().enabled = false;
									UIManager.instance.armorUpgrades[12].GetComponent<UILabel>().enabled = false;
									UIManager.instance.armorUpgrades[13].GetComponent<UILabel>().enabled = true;
										}
									break;
									
									case 1:
									UIManager.instance.armorUpgrades[2].GetComponent<UILabel>().text = "(2/3)";
									UIManager.instance.armorUpgrades[3].GetComponent<UILabel>().text = "2(+1)";
									UIManager.instance.armorUpgrades[3].GetComponent<UILabel>().color = Color.green;
									UIManager.instance.armorUpgrades[4].GetComponent<UILabel>().text = "1";
									UIManager.instance.armorUpgrades[4].GetComponent<UILabel>().color = Color.white;
									UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().text = totalCoin + "/500";
										if(PlayerPrefs.GetInt("CoinTotal") >= 500)
										{
											UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().color = Color.green;
											UIManager.instance.armorUpgrades[9].collider.enabled = true;
											UIManager.instance.armorUpgrades[11].GetComponent<UILabel>().enabled = true;
											UIManager.instance.armorUpgrades[12].GetComponent<UILabel>().enabled = false;
											UIManager.instance.armorUpgrades[13].GetComponent<UILabel>().enabled = false;
											}
											
											else if(PlayerPrefs.GetInt("CoinTotal") < 500)
											{
												UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().color = Color.red;
												UIManager.instance.armorUpgrades[9].collider.enabled = true;
												UIManager.instance.armorUpgrades[11].GetComponent<UILabel>().enabled = false;
										UIManager.instance.armorUpgrades[12].GetComponent<UILabel>().enabled = false;
										UIManager.instance.armorUpgrades[13].GetComponent<UILabel>().enabled = true;
											}
									break;
									
									case 2:
									UIManager.instance.armorUpgrades[2].GetComponent<UILabel>().text = "(3/3) Upgrade Complete";
									UIManager.instance.armorUpgrades[3].GetComponent<UILabel>().text = "2";
									UIManager.instance.armorUpgrades[4].GetComponent<UILabel>().text = "1";
									UIManager.instance.armorUpgrades[3].GetComponent<UILabel>().color = Color.white;
									UIManager.instance.armorUpgrades[4].GetComponent<UILabel>().color = Color.white;
									UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().text = null;
									UIManager.instance.armorUpgrades[6].GetComponent<UILabel>().text = null;
									UIManager.instance.armorUpgrades[7].GetComponent<UILabel>().text = null;
									UIManager.instance.armorUpgrades[9].collider.enabled = false;
									UIManager.instance.armorUpgrades[9].transform.GetChild(0).GetComponent<UISprite>().color = Color.gray;
									UIManager.instance.armorUpgrades[11].GetComponent<UILabel>().enabled = false;
									UIManager.instance.armorUpgrades[12].GetComponent<UILabel>().enabled = true;
									UIManager.instance.armorUpgrades[13].GetComponent<UILabel>().enabled = false;
									break;
								}
							}
							else
							{
								UIManager.instance.armorUpgrades[2].GetComponent<UILabel>().text = "(1/3)";
									UIManager.instance.armorUpgrades[3].GetComponent<UILabel>().text = "1";
									UIManager.instance.armorUpgrades[4].GetComponent<UILabel>().text = "1(+1)";
									UIManager.instance.armorUpgrades[4].GetComponent<UILabel>().color = Color.green;
									UIManager.instance.armorUpgrades[3].GetComponent<UILabel>().color = Color.white;
									UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().text = totalCoin + "/250";
									if(PlayerPrefs.GetInt("CoinTotal") >= 250)
										{
											UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().color = Color.green;
											UIManager.instance.armorUpgrades[9].collider.enabled = true;
											UIManager.instance.armorUpgrades[11].GetComponent<UILabel>().enabled = true;
										UIManager.instance.armorUpgrades[12].GetComponent<UILabel>().enabled = false;
										UIManager.instance.armorUpgrades[13].GetComponent<UILabel>().enabled = false;
										}
										
										else if(PlayerPrefs.GetInt("CoinTotal") < 250)
										{
											UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().color = Color.red;
											UIManager.instance.armorUpgrades[9].collider.enabled = true;
											UIManager.instance.armorUpgrades[11].GetComponent<UILabel>().enabled = false;
									UIManager.instance.armorUpgrades[12].GetComponent<UILabel>().enabled = false;
									UIManager.instance.armorUpgrades[13].GetComponent<UILabel>().enabled = true;
										}
							}
							break;
							
							case 1:
							UIManager.instance.armorUpgrades[1].GetComponent<UILabel>().text = Localization.instance.Get("armor6");
							if(PlayerPrefs.HasKey("Armor1Level_Lioness"))
							{
								switch(PlayerPrefs.GetInt("Armor1Level_Lioness"))
								{
									case 0:
									UIManager.instance.armorUpgrades[2].GetComponent<UILabel>().text = "(1/3)";
									UIManager.instance.armorUpgrades[3].GetComponent<UILabel>().text = "3";
									UIManager.instance.armorUpgrades[4].GetComponent<UILabel>().text = "2(+1)";
									UIManager.instance.armorUpgrades[4].GetComponent<UILabel>().color = Color.green;
									UIManager.instance.armorUpgrades[3].GetComponent<UILabel>().color = Color.white;
									UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().text = totalCoin + "/1500";
										if(PlayerPrefs.GetInt("CoinTotal") >= 1500)
										{
											UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().color = Color.green;
											UIManager.instance.armorUpgrades[9].collider.enabled = true;
											UIManager.instance.armorUpgrades[11].GetComponent<UILabel>().enabled = true;
										UIManager.instance.armorUpgrades[12].GetComponent<UILabel>().enabled = false;
										UIManager.instance.armorUpgrades[13].GetComponent<UILabel>().enabled = false;
										}
										
										else if(PlayerPrefs.GetInt("CoinTotal") < 1500)
										{
											UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().color = Color.red;
											UIManager.instance.armorUpgrades[9].collider.enabled = true;
											UIManager.instance.armorUpgrades[11].GetComponent<UILabel>().enabled = false;
									UIManager.instance.armorUpgrades[12].GetComponent<UILabel>().enabled = false;
									UIManager.instance.armorUpgrades[13].GetComponent<UILabel>().enabled = true;
										}
									break;	
								
									case 1:
									UIManager.instance.armorUpgrades[2].GetComponent<UILabel>().text = "(2/3)";
									UIManager.instance.armorUpgrades[3].GetComponent<UILabel>().text = "4(+1)";
									UIManager.instance.armorUpgrades[4].GetComponent<UILabel>().text = "2";
									UIManager.instance.armorUpgrades[3].GetComponent<UILabel>().color = Color.green;
									UIManager.instance.armorUpgrades[4].GetComponent<UILabel>().color = Color.white;
									UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().text = totalCoin + "/3000";
										if(PlayerPrefs.GetInt("CoinTotal") >= 3000)
										{
											UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().color = Color.green;
											UIManager.instance.armorUpgrades[9].collider.enabled = true;
											UIManager.instance.armorUpgrades[11].GetComponent<UILabel>().enabled = true;
											UIManager.instance.armorUpgrades[12].GetComponent<UILabel>().enabled = false;
											UIManager.instance.armorUpgrades[13].GetComponent<UILabel>().enabled = false;
											}
											
											else if(PlayerPrefs.GetInt("CoinTotal") < 3000)
											{
												UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().color = Color.red;
											UIManager.instance.armorUpgrades[9].collider.enabled = true;
											UIManager.instance.armorUpgrades[11].GetComponent<UILabel>().enabled = false;
									UIManager.instance.armorUpgrades[12].GetComponent<UILabel>().enabled = false;
									UIManager.instance.armorUpgrades[13].GetComponent<UILabel>().enabled = true;
											}
									break;

									case 2:
									UIManager.instance.armorUpgrades[2].GetComponent<UILabel>().text = "(3/3) Upgrade Complete";
									UIManager.instance.armorUpgrades[3].GetComponent<UILabel>().text = "4";
									UIManager.instance.armorUpgrades[4].GetComponent<UILabel>().text = "2";
									UIManager.instance.armorUpgrades[3].GetComponent<UILabel>().color = Color.white;
									UIManager.instance.armorUpgrades[4].GetComponent<UILabel>().color = Color.white;
									UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().text = null;
									UIManager.instance.armorUpgrades[6].GetComponent<UILabel>().text = null;
									UIManager.instance.armorUpgrades[7].GetComponent<UILabel>().text = null;
									UIManager.instance.armorUpgrades[9].collider.enabled = false;
									UIManager.instance.armorUpgrades[9].transform.GetChild(0).GetComponent<UISprite>().color = Color.gray;
									UIManager.instance.armorUpgrades[11].GetComponent<UILabel>().enabled = false;
									UIManager.instance.armorUpgrades[12].GetComponent<UILabel>().enabled = true;
									UIManager.instance.armorUpgrades[13].GetComponent<UILabel>().enabled = false;
									break;
								}
							}
							else
							{
								UIManager.instance.armorUpgrades[2].GetComponent<UILabel>().text = "(1/3)";
									UIManager.instance.armorUpgrades[3].GetComponent<UILabel>().text = "3";
									UIManager.instance.armorUpgrades[4].GetComponent<UILabel>().text = "2(+1)";
									UIManager.instance.armorUpgrades[4].GetComponent<UILabel>().color = Color.green;
									UIManager.instance.armorUpgrades[3].GetComponent<UILabel>().color = Color.white;
									UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().text = totalCoin + "/1500";
									if(PlayerPrefs.GetInt("CoinTotal") >= 1500)
										{
											UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().color = Color.green;
											UIManager.instance.armorUpgrades[9].collider.enabled = true;
											UIManager.instance.armorUpgrades[11].GetComponent<UILabel>().enabled = true;
										UIManager.instance.armorUpgrades[12].GetComponent<UILabel>().enabled = false;
										UIManager.instance.armorUpgrades[13].GetComponent<UILabel>().enabled = false;
										}
										
										else if(PlayerPrefs.GetInt("CoinTotal") < 1500)
										{
											UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().color = Color.red;
											UIManager.instance.armorUpgrades[9].collider.enabled = true;
											UIManager.instance.armorUpgrades[11].GetComponent<UILabel>().enabled = false;
									UIManager.instance.armorUpgrades[12].GetComponent<UILabel>().enabled = false;
									UIManager.instance.armorUpgrades[13].GetComponent<UILabel>().enabled = true;
										}
							}
							break;
							
							case 2:
							UIManager.instance.armorUpgrades[1].GetComponent<UILabel>().text = Localization.instance.Get("armor7");
							if(PlayerPrefs.HasKey("Armor2Level_Lioness"))
							{
								switch(PlayerPrefs.GetInt("Armor2Level_Lioness"))
								{
									case 1:
									UIManager.instance.armorUpgrades[2].GetComponent<UILabel>().text = "(2/3)";
									UIManager.instance.armorUpgrades[3].GetComponent<UILabel>().text = "6(+1)";
									UIManager.instance.armorUpgrades[4].GetComponent<UILabel>().text = "3";
									UIManager.instance.armorUpgrades[3].GetComponent<UILabel>().color = Color.green;
									UIManager.instance.armorUpgrades[4].GetComponent<UILabel>().color = Color.white;
									UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().text = totalCoin + "/10000";
										if(PlayerPrefs.GetInt("CoinTotal") >= 10000)
										{
											UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().color = Color.green;
											UIManager.instance.armorUpgrades[9].collider.enabled = true;
											UIManager.instance.armorUpgrades[11].GetComponent<UILabel>().enabled = true;
										UIManager.instance.armorUpgrades[12].GetComponent<UILabel>().enabled = false;
										UIManager.instance.armorUpgrades[13].GetComponent<UILabel>().enabled = false;
										}
										
										else if(PlayerPrefs.GetInt("CoinTotal") < 10000)
										{
											UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().color = Color.red;
											UIManager.instance.armorUpgrades[9].collider.enabled = true;
											UIManager.instance.armorUpgrades[11].GetComponent<UILabel>().enabled = false;
									UIManager.instance.armorUpgrades[12].GetComponent<UILabel>().enabled = false;
									UIManager.instance.armorUpgrades[13].GetComponent<UILabel>().enabled = true;
										}
									break;
									
									case 2:
									UIManager.instance.armorUpgrades[2].GetComponent<UILabel>().text = "(3/3) Upgrade Complete";
									UIManager.instance.armorUpgrades[3].GetComponent<UILabel>().text = "6";
									UIManager.instance.armorUpgrades[4].GetComponent<UILabel>().text = "3";
									UIManager.instance.armorUpgrades[3].GetComponent<UILabel>().color = Color.white;
									UIManager.instance.armorUpgrades[4].GetComponent<UILabel>().color = Color.white;
									UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().text = null;
									UIManager.instance.armorUpgrades[6].GetComponent<UILabel>().text = null;
									UIManager.instance.armorUpgrades[7].GetComponent<UILabel>().text = null;
									UIManager.instance.armorUpgrades[9].collider.enabled = false;
									UIManager.instance.armorUpgrades[9].transform.GetChild(0).GetComponent<UISprite>().color = Color.gray;
									UIManager.instance.armorUpgrades[11].GetComponent<UILabel>().enabled = false;
									UIManager.instance.armorUpgrades[12].GetComponent<UILabel>().enabled = true;
									UIManager.instance.armorUpgrades[13].GetComponent<UILabel>().enabled = false;
									break;
								}
							}
							else
							{
								UIManager.instance.armorUpgrades[2].GetComponent<UILabel>().text = "(1/3)";
									UIManager.instance.armorUpgrades[3].GetComponent<UILabel>().text = "5";
									UIManager.instance.armorUpgrades[4].GetComponent<UILabel>().text = "3(+1)";
									UIManager.instance.armorUpgrades[4].GetComponent<UILabel>().color = Color.green;
									UIManager.instance.armorUpgrades[3].GetComponent<UILabel>().color = Color.white;
									UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().text = totalCoin + "/5000";
									if(PlayerPrefs.GetInt("CoinTotal") >= 5000)
										{
											UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().color = Color.green;
											UIManager.instance.armorUpgrades[9].collider.enabled = true;
											UIManager.instance.armorUpgrades[11].GetComponent<UILabel>().enabled = true;
										UIManager.instance.armorUpgrades[12].GetComponent<UILabel>().enabled = false;
										UIManager.instance.armorUpgrades[13].GetComponent<UILabel>().enabled = false;
										}
										
										else if(PlayerPrefs.GetInt("CoinTotal") < 5000)
										{
											UIManager.instance.armorUpgrades[5].GetComponent<UILabel>().color = Color.red;
											UIManager.instance.armorUpgrades[9].collider.enabled = true;
											UIManager.instance.armorUpgrades[11].GetComponent<UILabel>().enabled = false;
									UIManager.instance.armorUpgrades[12].GetComponent<UILabel>().enabled = false;
									UIManager.instance.armorUpgrades[13].GetComponent<UILabel>().enabled = true;
										}
							}
							break;
						}
					}
				break;
				
				//Confirm!
			case "Button_UpgradeArmorYes":
				// Coins are read once into intCoin, and the new total is written as intCoin minus
				// the cost, so the deduction uses the value at the moment of confirming. The
				// colliders turned off by Button_UpgradeArmor are turned on first, whatever path
				// follows.
				int intCoin = PlayerPrefs.GetInt("CoinTotal");
				foreach(Collider armorButtons in UIManager.instance.armorButtonColliders)
				{
					armorButtons.enabled = true;
				}
				if(GameManager.instance.activePlayer == "Sting")
				{
					switch(UIManager.instance.armorCountSting)
					{
						case 0:
						// GetInt on a missing level key returns 0, so the first purchase takes the
						// case 0 path. Level 2 matches no case, so confirming a finished armor
						// only turns the colliders back on.
						switch(PlayerPrefs.GetInt("Armor0Level_Sting"))
							{
								case 0:
								// With enough coins, the level goes up by one and is saved, and
								// the particle effect is shown. UIManager's
								// DeactivateParticleArmor is scheduled for one second later.
								// armorLabels 2 and 3 get the new value pair. Example: 300 coins
								// at level 0 buys level 1 and leaves 50.
								if(intCoin >= 250)
								{
									UIManager.instance.armorCam.depth = 0;
									PlayerPrefs.SetInt("Armor0Level_Sting", 1);
									UIManager.instance.armorParticle.SetActive(true);
									UIManager.instance.Invoke("DeactivateParticleArmor", 1f);
									UIManager.instance.armorLabels[2].GetComponent<UILabel>().text = "1";
									UIManager.instance.armorLabels[3].GetComponent<UILabel>().text = "1";
										// The rage multiplier and life change only when the
										// upgraded armor is the one currently equipped; a missing
										// CurrentArmor key reads as 0, so armor 0 then counts as
										// equipped. By new level across the three armors, the
										// multiplier goes 2, 2, 3, 3, 4, 4 and life goes 1 to 6.
										if(PlayerPrefs.GetInt("CurrentArmor_Sting") == UIManager.instance.armorCountSting)
										{
											RageManager.instance.rageMultiplier = 2;
											PlayerPrefs.SetInt("RageMultiplier_Sting", 2);
											PlayerPrefs.SetInt("Life_Sting", 1);
										}
										AudioSound.instance.audio.PlayOneShot(AudioSound.instance.gemPowerup);
										// The pref is written first, and then CoinManager's
										// in-memory total and the coin label are both reloaded
										// from it, so all three agree.
										PlayerPrefs.SetInt("CoinTotal", intCoin - 250);
										CoinManager.instance.coinTotal = PlayerPrefs.GetInt("CoinTotal");
										coins.GetComponent<UILabel>().text = PlayerPrefs.GetInt("CoinTotal").ToString();
										// The confirmation panel closes only on success; armorCam
										// went back to depth 0 a few steps earlier.
										UIManager.instance.armorUpgrades[0].SetActive(false);
								}
								else if(intCoin < 250)
								{
									// With too few coins the store opens. The level, the coins,
									// the camera depth and the open confirmation panel stay as
									// they were.
									UIManager.instance.EnableStoreUI();
								}
								break;
								
								case 1:
								if(intCoin >= 500)
								{
									UIManager.instance.armorCam.depth = 0;
									PlayerPrefs.SetInt("Armor0Level_Sting", 2);
									UIManager.instance.armorParticle.SetActive(true);
									UIManager.instance.Invoke("DeactivateParticleArmor", 1f);
									UIManager.instance.armorLabels[2].GetComponent<UILabel>().text = "2";
									UIManager.instance.armorLabels[3].GetComponent<UILabel>().text = "1";
										if(PlayerPrefs.GetInt("CurrentArmor_Sting") == UIManager.instance.armorCountSting)
										{
											RageManager.instance.rageMultiplier = 2;
											PlayerPrefs.SetInt("RageMultiplier_Sting", 2);
											PlayerPrefs.SetInt("Life_Sting", 2);
										}
										AudioSound.instance.audio.PlayOneShot(AudioSound.instance.gemPowerup);
										PlayerPrefs.SetInt("CoinTotal", intCoin- 500);
										CoinManager.instance.coinTotal = PlayerPrefs.GetInt("CoinTotal");
										coins.GetComponent<UILabel>().text = PlayerPrefs.GetInt("CoinTotal").ToString();
										UIManager.instance.armorUpgrades[0].SetActive(false);
								}
								else if(intCoin < 500)
								{
									UIManager.instance.EnableStoreUI();
								}
								break;
							}
						break;
						
						case 1:
						switch(PlayerPrefs.GetInt("Armor1Level_Sting"))
							{
								case 0:
								if(intCoin >= 1500)
								{
									UIManager.instance.armorCam.depth = 0;
									PlayerPrefs.SetInt("Armor1Level_Sting", 1);
									UIManager.instance.armorParticle.SetActive(true);
									UIManager.instance.Invoke("DeactivateParticleArmor", 1f);
									UIManager.instance.armorLabels[2].GetComponent<UILabel>().text = "3";
									UIManager.instance.armorLabels[3].GetComponent<UILabel>().text = "2";
										if(PlayerPrefs.GetInt("CurrentArmor_Sting") == UIManager.instance.armorCountSting)
										{
											RageManager.instance.rageMultiplier = 3;
											PlayerPrefs.SetInt("RageMultiplier_Sting", 3);
											PlayerPrefs.SetInt("Life_Sting", 3);
										}
										AudioSound.instance.audio.PlayOneShot(AudioSound.instance.gemPowerup);
										PlayerPrefs.SetInt("CoinTotal", intCoin - 1500);
										CoinManager.instance.coinTotal = PlayerPrefs.GetInt("CoinTotal");
										coins.GetComponent<UILabel>().text = PlayerPrefs.GetInt("CoinTotal").ToString();
										UIManager.instance.armorUpgrades[0].SetActive(false);
								}
								else if(intCoin < 1500)
								{
									UIManager.instance.EnableStoreUI();
								}
								break;
								
								case 1:
								if(intCoin >= 3000)
								{
									UIManager.instance.armorCam.depth = 0;
									PlayerPrefs.SetInt("Armor1Level_Sting", 2);
									UIManager.instance.armorParticle.SetActive(true);
									UIManager.instance.Invoke("DeactivateParticleArmor", 1f);
									UIManager.instance.armorLabels[2].GetComponent<UILabel>().text = "4";
									UIManager.instance.armorLabels[3].GetComponent<UILabel>().text = "2";
										if(PlayerPrefs.GetInt("CurrentArmor_Sting") == UIManager.instance.armorCountSting)
										{
											RageManager.instance.rageMultiplier = 3;
											PlayerPrefs.SetInt("RageMultiplier_Sting", 3);
											PlayerPrefs.SetInt("Life_Sting", 4);
										}
										AudioSound.instance.audio.PlayOneShot(AudioSound.instance.gemPowerup);
										PlayerPrefs.SetInt("CoinTotal", intCoin - 3000);
										CoinManager.instance.coinTotal = PlayerPrefs.GetInt("CoinTotal");
										coins.GetComponent<UILabel>().text = PlayerPrefs.GetInt("CoinTotal").ToString();
										UIManager.instance.armorUpgrades[0].SetActive(false);
								}
								else if(intCoin < 3000)
								{
									UIManager.instance.EnableStoreUI();
								}
								break;
							}
						break;
						
						case 2:
						switch(PlayerPrefs.GetInt("Armor2Level_Sting"))
							{
								case 0:
								if(intCoin >= 5000)
								{
									UIManager.instance.armorCam.depth = 0;
									PlayerPrefs.SetInt("Armor2Level_Sting", 1);
									UIManager.instance.armorParticle.SetActive(true);
									UIManager.instance.Invoke("DeactivateParticleArmor", 1f);
									UIManager.instance.armorLabels[2].GetComponent<UILabel>().text = "5";
									UIManager.instance.armorLabels[3].GetComponent<UILabel>().text = "3";
										if(PlayerPrefs.GetInt("CurrentArmor_Sting") == UIManager.instance.armorCountSting)
										{
											RageManager.instance.rageMultiplier = 4;
											PlayerPrefs.SetInt("RageMultiplier_Sting", 4);
											PlayerPrefs.SetInt("Life_Sting", 5);
										}
										AudioSound.instance.audio.PlayOneShot(AudioSound.instance.gemPowerup);
										PlayerPrefs.SetInt("CoinTotal", intCoin - 5000);
										CoinManager.instance.coinTotal = PlayerPrefs.GetInt("CoinTotal");
										coins.GetComponent<UILabel>().text = PlayerPrefs.GetInt("CoinTotal").ToString();
										UIManager.instance.armorUpgrades[0].SetActive(false);
								}
								else if(intCoin < 5000)
								{
									UIManager.instance.EnableStoreUI();
								}
								break;
								
								case 1:
								if(intCoin >= 10000)
								{
									UIManager.instance.armorCam.depth = 0;
									PlayerPrefs.SetInt("Armor2Level_Sting", 2);
									UIManager.instance.armorParticle.SetActive(true);
									UIManager.instance.Invoke("DeactivateParticleArmor", 1f);
									UIManager.instance.armorLabels[2].GetComponent<UILabel>().text = "6";
									UIManager.instance.armorLabels[3].GetComponent<UILabel>().text = "3";
										if(PlayerPrefs.GetInt("CurrentArmor_Sting") == UIManager.instance.armorCountSting)
										{
											RageManager.instance.rageMultiplier = 4;
											PlayerPrefs.SetInt("RageMultiplier_Sting", 4);
											PlayerPrefs.SetInt("Life_Sting", 6);
										}
										AudioSound.instance.audio.PlayOneShot(AudioSound.instance.gemPowerup);
										PlayerPrefs.SetInt("CoinTotal", intCoin- 10000);
										CoinManager.instance.coinTotal = PlayerPrefs.GetInt("CoinTotal");
										coins.GetComponent<UILabel>().text = PlayerPrefs.GetInt("CoinTotal").ToString();
										UIManager.instance.armorUpgrades[0].SetActive(false);
								}
								else if(intCoin < 10000)
								{
									UIManager.instance.EnableStoreUI();
								}
								break;
							}
						break;
					}
				}
				else if(GameManager.instance.activePlayer == "Lioness")
				{
					// Lioness goes through the same costs, effects and value pairs, using the
					// ArmorNLevel_Lioness, CurrentArmor_Lioness, RageMultiplier_Lioness and
					// Life_Lioness keys.
					switch(UIManager.instance.armorCountLioness)
						{
							case 0:
							switch(PlayerPrefs.GetInt("Armor0Level_Lioness"))
								{
									case 0:
									if(intCoin >= 250)
									{
										UIManager.instance.armorCam.depth = 0;
										PlayerPrefs.SetInt("Armor0Level_Lioness", 1);
										UIManager.instance.armorParticle.SetActive(true);
										UIManager.instance.Invoke("DeactivateParticleArmor", 1f);
										UIManager.instance.armorLabels[2].GetComponent<UILabel>().text = "1";
										UIManager.instance.armorLabels[3].GetComponent<UILabel>().text = "1";
										if(PlayerPrefs.GetInt("CurrentArmor_Lioness") == UIManager.instance.armorCountLioness)
										{
											RageManager.instance.rageMultiplier = 2;
											PlayerPrefs.SetInt("RageMultiplier_Lioness", 2);
											PlayerPrefs.SetInt("Life_Lioness", 1);
										}
										AudioSound.instance.audio.PlayOneShot(AudioSound.instance.gemPowerup);
										PlayerPrefs.SetInt("CoinTotal", intCoin - 250);
										CoinManager.instance.coinTotal = PlayerPrefs.GetInt("CoinTotal");
										coins.GetComponent<UILabel>().text = PlayerPrefs.GetInt("CoinTotal").ToString();
										UIManager.instance.armorUpgrades[0].SetActive(false);
									}
									else if(intCoin < 250)
									{
										UIManager.instance.EnableStoreUI();
									}
									break;
									
									case 1:
									if(intCoin >= 500)
									{
										UIManager.instance.armorCam.depth = 0;
										PlayerPrefs.SetInt("Armor0Level_Lioness", 2);
										UIManager.instance.armorParticle.SetActive(true);
										UIManager.instance.Invoke("DeactivateParticleArmor", 1f);
										UIManager.instance.armorLabels[2].GetComponent<UILabel>().text = "2";
										UIManager.instance.armorLabels[3].GetComponent<UILabel>().text = "1";
										if(PlayerPrefs.GetInt("CurrentArmor_Lioness") == UIManager.instance.armorCountLioness)
										{
											RageManager.instance.rageMultiplier = 2;
											PlayerPrefs.SetInt("RageMultiplier_Lioness", 2);
											PlayerPrefs.SetInt("Life_Lioness", 2);
										}
										AudioSound.instance.audio.PlayOneShot(AudioSound.instance.gemPowerup);
										PlayerPrefs.SetInt("CoinTotal", intCoin - 500);
										CoinManager.instance.coinTotal = PlayerPrefs.GetInt("CoinTotal");
										coins.GetComponent<UILabel>().text = PlayerPrefs.GetInt("CoinTotal").ToString();
										UIManager.instance.armorUpgrades[0].SetActive(false);
									}
									else if(intCoin < 500)
									{
										UIManager.instance.EnableStoreUI();
									}
									break;
								}
							break;
					
							case 1:
							switch(PlayerPrefs.GetInt("Armor1Level_Lioness"))
								{
									case 0:
									if(intCoin >= 1500)
									{
										UIManager.instance.armorCam.depth = 0;
										PlayerPrefs.SetInt("Armor1Level_Lioness", 1);
										UIManager.instance.armorParticle.SetActive(true);
										UIManager.instance.Invoke("DeactivateParticleArmor", 1f);
										UIManager.instance.armorLabels[2].GetComponent<UILabel>().text = "3";
										UIManager.instance.armorLabels[3].GetComponent<UILabel>().text = "2";
										if(PlayerPrefs.GetInt("CurrentArmor_Lioness") == UIManager.instance.armorCountLioness)
										{
											RageManager.instance.rageMultiplier = 3;
											PlayerPrefs.SetInt("RageMultiplier_Lioness", 3);
											PlayerPrefs.SetInt("Life_Lioness", 3);
										}
										AudioSound.instance.audio.PlayOneShot(AudioSound.instance.gemPowerup);
										PlayerPrefs.SetInt("CoinTotal", intCoin - 1500);
										CoinManager.instance.coinTotal = PlayerPrefs.GetInt("CoinTotal");
										coins.GetComponent<UILabel>().text = PlayerPrefs.GetInt("CoinTotal").ToString();
										UIManager.instance.armorUpgrades[0].SetActive(false);
									}
									else if(intCoin < 1500)
									{
										UIManager.instance.EnableStoreUI();
									}
									break;
								
									case 1:
									if(intCoin >= 3000)
									{
										UIManager.instance.armorCam.depth = 0;
										PlayerPrefs.SetInt("Armor1Level_Lioness", 2);
										UIManager.instance.armorParticle.SetActive(true);
										UIManager.instance.Invoke("DeactivateParticleArmor", 1f);
										UIManager.instance.armorLabels[2].GetComponent<UILabel>().text = "4";
										UIManager.instance.armorLabels[3].GetComponent<UILabel>().text = "2";
										if(PlayerPrefs.GetInt("CurrentArmor_Lioness") == UIManager.instance.armorCountLioness)
										{
											RageManager.instance.rageMultiplier = 3;
											PlayerPrefs.SetInt("RageMultiplier_Lioness", 3);
											PlayerPrefs.SetInt("Life_Lioness", 4);
										}
										AudioSound.instance.audio.PlayOneShot(AudioSound.instance.gemPowerup);
										PlayerPrefs.SetInt("CoinTotal", intCoin - 3000);
										CoinManager.instance.coinTotal = PlayerPrefs.GetInt("CoinTotal");
										coins.GetComponent<UILabel>().text = PlayerPrefs.GetInt("CoinTotal").ToString();
										UIManager.instance.armorUpgrades[0].SetActive(false);
									}
									else if(intCoin < 3000)
									{
										UIManager.instance.EnableStoreUI();
									}
									break;
								}
							break;
						
							case 2:
							switch(PlayerPrefs.GetInt("Armor2Level_Lioness"))
								{
									case 0:
									if(intCoin >= 5000)
									{
										UIManager.instance.armorCam.depth = 0;
										PlayerPrefs.SetInt("Armor2Level_Lioness", 1);
										UIManager.instance.armorParticle.SetActive(true);
										UIManager.instance.Invoke("DeactivateParticleArmor", 1f);
										UIManager.instance.armorLabels[2].GetComponent<UILabel>().text = "5";
										UIManager.instance.armorLabels[3].GetComponent<UILabel>().text = "3";
										if(PlayerPrefs.GetInt("CurrentArmor_Lioness") == UIManager.instance.armorCountLioness)
										{
											RageManager.instance.rageMultiplier = 4;
											PlayerPrefs.SetInt("RageMultiplier_Lioness", 4);
											PlayerPrefs.SetInt("Life_Lioness", 5);
										}
										AudioSound.instance.audio.PlayOneShot(AudioSound.instance.gemPowerup);
										PlayerPrefs.SetInt("CoinTotal", intCoin - 5000);
										CoinManager.instance.coinTotal = PlayerPrefs.GetInt("CoinTotal");
										coins.GetComponent<UILabel>().text = PlayerPrefs.GetInt("CoinTotal").ToString();
										UIManager.instance.armorUpgrades[0].SetActive(false);
									}
									else if(intCoin < 5000)
									{
										UIManager.instance.EnableStoreUI();
									}
									break;
									
									case 1:
									if(intCoin >= 10000)
									{
										UIManager.instance.armorCam.depth = 0;
										PlayerPrefs.SetInt("Armor2Level_Lioness", 2);
										UIManager.instance.armorParticle.SetActive(true);
										UIManager.instance.Invoke("DeactivateParticleArmor", 1f);
										UIManager.instance.armorLabels[2].GetComponent<UILabel>().text = "6";
										UIManager.instance.armorLabels[3].GetComponent<UILabel>().text = "3";
										if(PlayerPrefs.GetInt("CurrentArmor_Lioness") == UIManager.instance.armorCountLioness)
										{
											RageManager.instance.rageMultiplier = 4;
											PlayerPrefs.SetInt("RageMultiplier_Lioness", 4);
											PlayerPrefs.SetInt("Life_Lioness", 6);
										}
										AudioSound.instance.audio.PlayOneShot(AudioSound.instance.gemPowerup);
										PlayerPrefs.SetInt("CoinTotal", intCoin - 10000);
										CoinManager.instance.coinTotal = PlayerPrefs.GetInt("CoinTotal");
										coins.GetComponent<UILabel>().text = PlayerPrefs.GetInt("CoinTotal").ToString();
										UIManager.instance.armorUpgrades[0].SetActive(false);
									}
									else if(intCoin < 10000)
									{
										UIManager.instance.EnableStoreUI();
									}
									break;
								}
							break;
						}
				}
				break;
				//Whoops
				case "Button_BackArmorUpgrade":
				// Cancelling undoes Button_UpgradeArmor: armorCam goes back to depth 0, every
				// armor button collider is turned on and the panel closes. Nothing is saved.
				UIManager.instance.armorCam.depth = 0;
					foreach(Collider armorButtons in UIManager.instance.armorButtonColliders)
					{
						armorButtons.enabled = true;
					}	
				UIManager.instance.armorUpgrades[0].SetActive(false);
				break;
			
				//Tournaments (opens the Store)
				case "Button_Tournaments":
				UIManager.instance.EnableStoreUI();
				break;
			
				//Ability icons: an owned one asks to be equipped, the others open the store
				case "Button_Protection":
				case "Button_FrenziedBlade":
				case "Button_KingOfThieves":
				case "Button_SwiftRunner":
				case "Button_FavorOfGods":
				case "Button_Faedora":
				// All six names share the 7-character prefix Button_, so Substring(7) gives the
				// ability name; for example, Button_KingOfThieves gives KingOfThieves. Protection
				// passes without any key. Every other ability passes only if a PlayerPrefs key
				// with that exact name exists; otherwise the store opens.
				string chosenAbility = gameObject.name.Substring(7);
				if(chosenAbility == "Protection" || PlayerPrefs.HasKey(chosenAbility))
				{
					// The pick is held in newAbility and only applied by Button_YesAbility. While
					// the set panel is open, the ability camera is at depth 0 and the ability
					// buttons' colliders are off.
					UIManager.instance.newAbility = chosenAbility;
					UIManager.instance.abilitySetLabel.text = chosenAbility;
					UIManager.instance.abilityCam.depth = 0;
					foreach(Collider buttonColliders in UIManager.instance.abilityButtonColliders)
					{
						buttonColliders.enabled = false;
					}
					UIManager.instance.abilitySetPanel.SetActive(true);
				}
				else
				{
					UIManager.instance.EnableStoreUI();
				}
				break;
			
				//No' abilities
				case "Button_NoAbility":
				// Declining puts the ability camera back to depth 1, turns the colliders on and
				// closes the panel without changing the current ability.
				UIManager.instance.abilityCam.depth = 1;
					foreach(Collider buttonColliders in UIManager.instance.abilityButtonColliders)
					{
						buttonColliders.enabled = true;
					}
					UIManager.instance.abilitySetPanel.SetActive(false);
				break;
			
				//Yes' Ability! (Swap that foo!)
				case "Button_YesAbility":
				// Applies the held ability to RageManager and saves it under RageAbility.
				// UIManager's DeactivateParticleAbilities is scheduled one second out before the
				// chosen particle is switched on below; Invoke only schedules the call, so the
				// order does not matter.
				RageManager.instance.rageAbility = UIManager.instance.newAbility;
				PlayerPrefs.SetString("RageAbility", UIManager.instance.newAbility);
				UIManager.instance.Invoke("DeactivateParticleAbilities", 1f);
					// The labels in UIManager.ability and the entries in abilityParticles follow
					// the order Protection, FrenziedBlade, KingOfThieves, SwiftRunner,
					// FavorOfGods, Faedora. A newAbility that matches none of these still saves
					// but changes no label or particle.
					switch(UIManager.instance.newAbility)
					{
						case "Protection":
						// The chosen label gets the localized ability13 text, and any other label
						// that still shows ability13 is rewritten to ability14. After a swap, only
						// the chosen ability carries the ability13 text.
						UIManager.instance.ability[0].text = Localization.instance.Get("ability13");
						UIManager.instance.abilityParticles[0].SetActive(true);
						foreach(UILabel labels in UIManager.instance.ability)
						{
							if(labels != UIManager.instance.ability[0])
							{
								if(labels.text == Localization.instance.Get("ability13"))
								{
									labels.text = Localization.instance.Get("ability14");
								}
							}
						}
						break;
						
						case "FrenziedBlade":
						UIManager.instance.ability[1].text = Localization.instance.Get("ability13");
						UIManager.instance.abilityParticles[1].SetActive(true);
						foreach(UILabel labels1 in UIManager.instance.ability)
						{
							if(labels1 != UIManager.instance.ability[1])
							{
								if(labels1.text == Localization.instance.Get("ability13"))
								{
									labels1.text = Localization.instance.Get("ability14");
								}
							}
						}
						break;
						
						case "KingOfThieves":
						UIManager.instance.ability[2].text = Localization.instance.Get("ability13");
						UIManager.instance.abilityParticles[2].SetActive(true);
						foreach(UILabel labels2 in UIManager.instance.ability)
						{
							if(labels2 != UIManager.instance.ability[2])
							{
								if(labels2.text == Localization.instance.Get("ability13"))
								{
									labels2.text = Localization.instance.Get("ability14");
								}
							}
						}
						break;
						
						case "SwiftRunner":
						UIManager.instance.ability[3].text = Localization.instance.Get("ability13");
						UIManager.instance.abilityParticles[3].SetActive(true);
						foreach(UILabel labels3 in UIManager.instance.ability)
						{
							if(labels3 != UIManager.instance.ability[3])
							{
								if(labels3.text == Localization.instance.Get("ability13"))
								{
									labels3.text = Localization.instance.Get("ability14");
								}
							}
						}
						break;
						
						case "FavorOfGods":
						UIManager.instance.ability[4].text = Localization.instance.Get("ability13");
						UIManager.instance.abilityParticles[4].SetActive(true);
						foreach(UILabel labels4 in UIManager.instance.ability)
						{
							if(labels4 != UIManager.instance.ability[4])
							{
								if(labels4.text == Localization.instance.Get("ability13"))
								{
									labels4.text = Localization.instance.Get("ability14");
								}
							}
						}
						break;
						
						case "Faedora":
						UIManager.instance.ability[5].text = Localization.instance.Get("ability13");
						UIManager.instance.abilityParticles[5].SetActive(true);
						foreach(UILabel labels5 in UIManager.instance.ability)
						{
							if(labels5 != UIManager.instance.ability[5])
							{
								if(labels5.text == Localization.instance.Get("ability13"))
								{
									labels5.text = Localization.instance.Get("ability14");
								}
							}
						}
						break;
					}
					// Every path, matched or not, plays the power-up sound, puts the ability
					// camera back to depth 1, turns the button colliders on and closes the set
					// panel.
					AudioSound.instance.audio.PlayOneShot(AudioSound.instance.gemPowerup);
					UIManager.instance.abilityCam.depth = 1;
					foreach(Collider buttonColliders in UIManager.instance.abilityButtonColliders)
					{
						buttonColliders.enabled = true;
					}
					UIManager.instance.abilitySetPanel.SetActive(false);
				break;
			
				//Run Again Button!
				case "Button_RunAgain":
				// Starts the same GameManager ResetGame coroutine as Button_PlayGameFromMenu, but
				// without turning off the menu UI.
				GameManager.instance.StartCoroutine("ResetGame");
				break;
				
				//Skip Game Over Screen
				case "Button_SkipSaveMe":
				// The music fade and the game-over screen start as two separate coroutines on
				// their own singletons, so they run side by side.
				AudioMusic.instance.StartCoroutine("FadeMusic");
				GameManager.instance.StartCoroutine("ShowGameOverUI");
				break;
				
				//Google Plus Achievements
				case "Button_GCAchievements":
				// The achievement and leaderboard screens are shown through the game's facade
				// singleton; this script only forwards the request.
				TaltetixFacade.Instance.ShowAchievements();
				break;
				
				//Google Plus Leaderboards
				case "Button_GCLeaderboards":
				TaltetixFacade.Instance.ShowAllLeaderBoards();
				break;
			
				case "Button_AttackTutorial":
				UIManager.instance.StartCoroutine("ShowFirstAttackTutorial");
				break;
				
				//Review
				case "Button_RateGame":
				// Opens an Android market details URL through Application.OpenURL, which hands it
				// to the operating system.
				Application.OpenURL("market://details?id=com.taltetix.magicstone");
				break;
				
				//More Games
				case "Button_MoreGames":
				TaltetixFacade.Instance.ShowMoreGame(true);
				break;
				
				case "Button_SetLocalization":
				// Opens the language picker; Button_CancelLocalization closes it again by swapping
				// mainUIPanels back.
				UIManager.instance.EnableLocalizationUI();
				break;
				
				case "Button_CancelLocalization":
				// Undoes EnableLocalizationUI, so a first launch keeps Button_NewGame.
				UIManager.instance.mainUIPanels[0].SetActive(true);
				UIManager.instance.mainUIPanels[1].SetActive(false);
				break;
				
				case "Button_ChinaS":
				// Each language button sets currentLanguage and saves the same string under
				// Language, then branches on the loaded scene. In scene index 1 the language
				// icon's sprite is swapped; in any other scene IntroManager's CloseLanguage
				// coroutine runs.
				Localization.instance.currentLanguage = "Chinese";
				PlayerPrefs.SetString("Language", "Chinese");
					if(Application.loadedLevel == 1)
					{
						Localization.instance.languageIcon.spriteName = "china_square_icon_64";
					}
					else
					{
						IntroManager.instance.StartCoroutine("CloseLanguage");
					}
				// LoadFont is started with the value read back from PlayerPrefs, which is the
				// string written two lines above.
				Localization.instance.StartCoroutine("LoadFont", PlayerPrefs.GetString("Language"));
				break;
				
				case "Button_ChinaT_HongKong":
				// Same steps as Button_ChinaS, with the HongKong string and its own icon sprite.
				Localization.instance.currentLanguage = "HongKong";
				PlayerPrefs.SetString("Language", "HongKong");
					if(Application.loadedLevel == 1)
					{
						Localization.instance.languageIcon.spriteName = "hong_kong_square_icon_64";
					}
					else
					{
						IntroManager.instance.StartCoroutine("CloseLanguage");
					}
				Localization.instance.StartCoroutine("LoadFont", PlayerPrefs.GetString("Language"));
				break;
				
				case "Button_ChinaT_Taiwan":
				// Same steps as Button_ChinaS, with the Taiwan string and its own icon sprite.
				Localization.instance.currentLanguage = "Taiwan";
				PlayerPrefs.SetString("Language", "Taiwan");
					if(Application.loadedLevel == 1)
					{
						Localization.instance.languageIcon.spriteName = "republic_of_china_square_icon_64";
					}
					else
					{
						IntroManager.instance.StartCoroutine("CloseLanguage");
					}
				Localization.instance.StartCoroutine("LoadFont", PlayerPrefs.GetString("Language"));
				break;
				
				case "Button_Japan":
				// Same steps again, with the Japanese string; the string saved here is what
				// LoadFont receives.
				Localization.instance.currentLanguage = "Japanese";
				PlayerPrefs.SetString("Language", "Japanese");
					if(Application.loadedLevel == 1)
					{
						Localization.instance.languageIcon.spriteName = "japan_square_icon_64";
					}
					else
					{
						IntroManager.instance.StartCoroutine("CloseLanguage");
					}
				Localization.instance.StartCoroutine("LoadFont", PlayerPrefs.GetString("Language"));
				break;
				
				case "Button_Mexico":
				Localization.instance.currentLanguage = "Mexico";
				PlayerPrefs.SetString("Language", "Mexico");
					if(Application.loadedLevel == 1)
					{
						Localization.instance.languageIcon.spriteName = "mexico_square_icon_64";
					}
					else
					{
						IntroManager.instance.StartCoroutine("CloseLanguage");
					}
				Localization.instance.StartCoroutine("LoadFont", PlayerPrefs.GetString("Language"));
				break;
				
				case "Button_Spain":
				Localization.instance.currentLanguage = "Spanish";
				PlayerPrefs.SetString("Language", "Spanish");
					if(Application.loadedLevel == 1)
					{
						Localization.instance.languageIcon.spriteName = "spain_square_icon_64";
					}
					else
					{
						IntroManager.instance.StartCoroutine("CloseLanguage");
					}
				Localization.instance.StartCoroutine("LoadFont", PlayerPrefs.GetString("Language"));
				break;
				
				case "Button_USA":
				// Same steps again, with the English string.
				Localization.instance.currentLanguage = "English";
				PlayerPrefs.SetString("Language", "English");
					if(Application.loadedLevel == 1)
					{
						Localization.instance.languageIcon.spriteName = "united_states_of_america_square_icon_64";
					}
					else
					{
						IntroManager.instance.StartCoroutine("CloseLanguage");
					}
				Localization.instance.StartCoroutine("LoadFont", PlayerPrefs.GetString("Language"));
				break;
				
				case "Button_France":
				Localization.instance.currentLanguage = "French";
				PlayerPrefs.SetString("Language", "French");
					if(Application.loadedLevel == 1)
					{
						Localization.instance.languageIcon.spriteName = "france_square_icon_64";
					}
					else
					{
						IntroManager.instance.StartCoroutine("CloseLanguage");
					}
				Localization.instance.StartCoroutine("LoadFont", PlayerPrefs.GetString("Language"));
				break;
				
				case "Button_Germany":
				Localization.instance.currentLanguage = "German";
				PlayerPrefs.SetString("Language", "German");
					if(Application.loadedLevel == 1)
					{
						Localization.instance.languageIcon.spriteName = "germany_square_icon_64";
					}
					else
					{
						IntroManager.instance.StartCoroutine("CloseLanguage");
					}
				Localization.instance.StartCoroutine("LoadFont", PlayerPrefs.GetString("Language"));
				break;
				
				case "Button_Italy":
				Localization.instance.currentLanguage = "Italian";
				PlayerPrefs.SetString("Language", "Italian");
					if(Application.loadedLevel == 1)
					{
						Localization.instance.languageIcon.spriteName = "italy_square_icon_64";
					}
					else
					{
						IntroManager.instance.StartCoroutine("CloseLanguage");
					}
				Localization.instance.StartCoroutine("LoadFont", PlayerPrefs.GetString("Language"));
				break;
			
				case "Button_ContinueCutscene":
			// The next step is chosen by comparing the story label's text with localized strings,
			// so the label has to hold exactly the cutscene text of the current language. The
			// cutscene2 text starts Cutscene2, and the cutscene3 text starts Cutscene3. On the
			// cutscene4 text, loading starts and this button deactivates itself, after which it
			// gets no more clicks. Any other text does nothing.
			if(IntroManager.instance.story.text == Localization.instance.Get("cutscene2"))
			{
				IntroManager.instance.StartCoroutine("Cutscene2");
			}
			else if(IntroManager.instance.story.text == Localization.instance.Get("cutscene3"))
			{
				IntroManager.instance.StartCoroutine("Cutscene3");
			}
			else if(IntroManager.instance.story.text == Localization.instance.Get("cutscene4"))
			{
				IntroManager.instance.StartCoroutine("LoadGame");
				gameObject.SetActive(false);
			}
			break;
		}
	}
	
	/// <summary>
	/// Copies the saved totals into the labels. Each label is optional and skipped when unassigned,
	/// and a missing key shows as 0.
	/// </summary>
	void UpdateCollectibles()
	{
		if(gems != null)
		{
			gems.text = PlayerPrefs.GetInt("GemTotal").ToString();
		}
		if(coins != null)
		{
			coins.text = PlayerPrefs.GetInt("CoinTotal").ToString();
		}
	}
	
	/// <summary>
	/// Slides the two character icons one step to the right over about one second of scaled time.
	/// The icon leaving the centre moves from middle to right, and the arriving one moves from left
	/// to middle. Which icon is which comes from activePlayer together with the positionInt already
	/// flipped by the click. Every frame, the title, label and lock are rewritten for the arriving
	/// character.
	/// </summary>
	private IEnumerator MoveCharacterRight()
	{
		// World positions 2 units apart on x: left at -109.778, middle at -107.778, right at
		// -105.778, with y and z shared. Example: at t = 0.5, a Lerp from middle to right gives x
		// = -106.778.
		var middle = new Vector3(-107.778f, 1.003524f, -4000.212f);
		var left = new Vector3(-109.778f, 1.003524f, -4000.212f);
		var right = new Vector3(-105.778f, 1.003524f, -4000.212f);
		var t = 0f;
		
		
		// t grows by Time.deltaTime after each frame, so at 60 frames per second the loop runs
		// about 60 times. Dividing t by 1 leaves it unchanged.
		while(t < 1)
		{
			if(GameManager.instance.activePlayer == "Sting")
				{
					// For active Sting, positionInt 0 brings icon 0 (Sting) to the centre and 1
					// brings icon 1 (Lioness). The Lioness branch below does the reverse.
					if(UIManager.instance.positionInt == 0)
					{
						UIManager.instance.characterIcon[1].transform.position = Vector3.Lerp(middle, right, t);
						UIManager.instance.characterIcon[0].transform.position = Vector3.Lerp(left, middle, t);
						UIManager.instance.characterTitle.text = "Sting";
						
						// The lock and label follow the ownership key of the character being
						// centred: char1 with the lock hidden when the key exists, char2 with
						// locks[1] shown when it doesn't.
						if(PlayerPrefs.HasKey("Sting"))
						{
							characterSelectLabel.text = Localization.instance.Get("char1");
							UIManager.instance.locks[1].SetActive(false);
						}
						else
						{
							characterSelectLabel.text = Localization.instance.Get("char2");
							UIManager.instance.locks[1].SetActive(true);
						}
					}
				
					else if(UIManager.instance.positionInt == 1)
					{
						UIManager.instance.characterIcon[1].transform.position = Vector3.Lerp(left, middle, t/1);
						UIManager.instance.characterIcon[0].transform.position = Vector3.Lerp(middle, right, t/1);
						UIManager.instance.characterTitle.text = "Lioness";
							
						if(PlayerPrefs.HasKey("Lioness"))
						{
							characterSelectLabel.text = Localization.instance.Get("char1");
							UIManager.instance.locks[1].SetActive(false);
						}
						else
						{
							characterSelectLabel.text = Localization.instance.Get("char2");
							UIManager.instance.locks[1].SetActive(true);
						}
					}
				}
				
				else if(GameManager.instance.activePlayer == "Lioness")
				{
					// With Lioness active, positionInt 0 brings icon 1 to the centre and pushes
					// icon 0 to the right.
					if(UIManager.instance.positionInt == 0)
					{
						UIManager.instance.characterIcon[0].transform.position = Vector3.Lerp(middle, right, t/1);
						UIManager.instance.characterIcon[1].transform.position = Vector3.Lerp(left, middle, t/1);
						UIManager.instance.characterTitle.text = "Lioness";
						
						if(PlayerPrefs.HasKey("Lioness"))
						{
							characterSelectLabel.text = Localization.instance.Get("char1");
							UIManager.instance.locks[1].SetActive(false);
						}
						else
						{
							characterSelectLabel.text = Localization.instance.Get("char2");
							UIManager.instance.locks[1].SetActive(true);
						}
					}
				
					else if(UIManager.instance.positionInt == 1)
					{
						UIManager.instance.characterIcon[0].transform.position = Vector3.Lerp(left, middle, t/1);
						UIManager.instance.characterIcon[1].transform.position = Vector3.Lerp(middle, right, t/1);
						UIManager.instance.characterTitle.text = "Sting";
							
						if(PlayerPrefs.HasKey("Sting"))
						{
							characterSelectLabel.text = Localization.instance.Get("char1");
							UIManager.instance.locks[1].SetActive(false);
						}
						else
						{
							characterSelectLabel.text = Localization.instance.Get("char2");
							UIManager.instance.locks[1].SetActive(true);
						}
					}
				}
		// Yields one frame before advancing t, so the first frame draws the start positions at t =
		// 0.
		yield return null;
		t += Time.deltaTime;
		}
		
		// The last pass inside the loop ran with t just under 1, so the icons are set exactly onto
		// their end positions here. If activePlayer is neither name, nothing is moved during the
		// loop or here.
		switch(GameManager.instance.activePlayer)
		{
			case "Lioness":
			switch(UIManager.instance.positionInt)
			{
				case 0:
				UIManager.instance.characterIcon[0].transform.position = right;
				UIManager.instance.characterIcon[1].transform.position = middle;
				break;
				
				case 1:
				UIManager.instance.characterIcon[0].transform.position = middle;
				UIManager.instance.characterIcon[1].transform.position = right;
				break;
			}
			break;
			
			case "Sting":
			switch(UIManager.instance.positionInt)
			{
				case 0:
				UIManager.instance.characterIcon[1].transform.position = right;
				UIManager.instance.characterIcon[0].transform.position = middle;
				break;
				
				case 1:
				UIManager.instance.characterIcon[1].transform.position = middle;
				UIManager.instance.characterIcon[0].transform.position = right;
				break;
			}
			break;
		}
	}
	
	/// <summary>
	/// Mirror of MoveCharacterRight: the outgoing icon goes from middle to left and the arriving
	/// one from right to middle, with the same per-frame title and lock updates and the same final
	/// snap.
	/// </summary>
	private IEnumerator MoveCharacterLeft()
	{
		var middle = new Vector3(-107.778f, 1.003524f, -4000.212f);
		var left = new Vector3(-109.778f, 1.003524f, -4000.212f);
		var right = new Vector3(-105.778f, 1.003524f, -4000.212f);
		var t = 0f;
		
		
		// Same timing as the right slide: about one second of scaled time, one Lerp step per
		// frame.
		while(t < 1)
		{
			if(GameManager.instance.activePlayer == "Sting")
				{
					if(UIManager.instance.positionInt == 0)
					{
						UIManager.instance.characterIcon[1].transform.position = Vector3.Lerp(middle, left, t);
						UIManager.instance.characterIcon[0].transform.position = Vector3.Lerp(right, middle, t);
						UIManager.instance.characterTitle.text = "Sting";
						
						if(PlayerPrefs.HasKey("Sting"))
						{
							characterSelectLabel.text = Localization.instance.Get("char1");
							UIManager.instance.locks[1].SetActive(false);
						}
						else
						{
							characterSelectLabel.text = Localization.instance.Get("char2");
							UIManager.instance.locks[1].SetActive(true);
						}
					}
				
					else if(UIManager.instance.positionInt == 1)
					{
						UIManager.instance.characterIcon[1].transform.position = Vector3.Lerp(right, middle, t/1);
						UIManager.instance.characterIcon[0].transform.position = Vector3.Lerp(middle, left, t/1);
						UIManager.instance.characterTitle.text = "Lioness";
						
						if(PlayerPrefs.HasKey("Lioness"))
						{
							characterSelectLabel.text = Localization.instance.Get("char1");
							UIManager.instance.locks[1].SetActive(false);
						}
						else
						{
							characterSelectLabel.text = Localization.instance.Get("char2");
							UIManager.instance.locks[1].SetActive(true);
						}
					}
				}
				
				else if(GameManager.instance.activePlayer == "Lioness")
				{
					if(UIManager.instance.positionInt == 0)
					{
						UIManager.instance.characterIcon[0].transform.position = Vector3.Lerp(middle, left, t/1);
						UIManager.instance.characterIcon[1].transform.position = Vector3.Lerp(right, middle, t/1);
						UIManager.instance.characterTitle.text = "Lioness";
							
						if(PlayerPrefs.HasKey("Lioness"))
						{
							characterSelectLabel.text = Localization.instance.Get("char1");
							UIManager.instance.locks[1].SetActive(false);
						}
						else
						{
							characterSelectLabel.text = Localization.instance.Get("char2");
							UIManager.instance.locks[1].SetActive(true);
						}
					}
				
					else if(UIManager.instance.positionInt == 1)
					{
						UIManager.instance.characterIcon[0].transform.position = Vector3.Lerp(right, middle, t/1);
						UIManager.instance.characterIcon[1].transform.position = Vector3.Lerp(middle, left, t/1);
						UIManager.instance.characterTitle.text = "Sting";
							
						if(PlayerPrefs.HasKey("Sting"))
						{
							characterSelectLabel.text = Localization.instance.Get("char1");
							UIManager.instance.locks[1].SetActive(false);
						}
						else
						{
							characterSelectLabel.text = Localization.instance.Get("char2");
							UIManager.instance.locks[1].SetActive(true);
						}
					}
				}
		yield return null;
		t += Time.deltaTime;
		}
		
		// Final snap for the left slide: the centred icon lands on middle and the other on left,
		// chosen by activePlayer and positionInt as during the loop.
		switch(GameManager.instance.activePlayer)
		{
			case "Lioness":
			switch(UIManager.instance.positionInt)
			{
				case 0:
				UIManager.instance.characterIcon[0].transform.position = left;
				UIManager.instance.characterIcon[1].transform.position = middle;
				break;
				
				case 1:
				UIManager.instance.characterIcon[0].transform.position = middle;
				UIManager.instance.characterIcon[1].transform.position = left;
				break;
			}
			break;
			
			case "Sting":
			switch(UIManager.instance.positionInt)
			{
				case 0:
				UIManager.instance.characterIcon[1].transform.position = left;
				UIManager.instance.characterIcon[0].transform.position = middle;
				break;
				
				case 1:
				UIManager.instance.characterIcon[1].transform.position = middle;
				UIManager.instance.characterIcon[0].transform.position = left;
				break;
			}
			break;
		}
	}
}
