/*
 * Drives a weapon shop screen in which one script serves three buttons, told apart by GameObject
 * name. The left and right arrows step the shared UIManager.instance.weaponCount through indexes 0
 * to 5, and the Buy/Equip button acts on the weapon at the current index. Moving to an index swaps
 * the active weapon models and sets fixed stat numbers and a localized title. It then checks the
 * XPManager level and a per-player ownership key in PlayerPrefs to decide whether the button buys,
 * equips or is locked. Equipping writes damage and thievery to the live managers and to
 * PlayerPrefs, while buying goes through BuyWeapon and then DeterminePurchase.
 */
using UnityEngine;

public class Button_WeaponIcon : MonoBehaviour {
    
    /// <summary>
    /// Buy/Equip button. Its collider is turned off to block clicks on a locked weapon, and its
    /// child at index 1 holds the UILabel for the button text. Navigation and purchase both write
    /// to it, so it must be assigned on every instance.
    /// </summary>
    public GameObject button_Buy_Equip;
    /// <summary>
    /// Object whose UILabel shows the localized name of the weapon at the current index.
    /// </summary>
    public GameObject weaponTitle;
    /// <summary>
    /// Shows one of four things: the price line for an unowned weapon, the locked-level message,
    /// the weapon17 text for the equipped weapon, or nothing for an owned weapon that is not
    /// equipped.
    /// </summary>
    public UILabel labelLevel;
    /// <summary>
    /// BuyWeapon sets this just before DeterminePurchase reads it. It keeps its last value between
    /// clicks.
    /// </summary>
    private int price;
    
    /// <summary>
    /// Two stat labels that receive fixed number strings for each weapon index during navigation.
    /// Both elements must be assigned.
    /// </summary>
    public GameObject[] statLabel;
    
    /// <summary>
    /// Object holding the UILabel with the coin total, which is refreshed after a purchase.
    /// </summary>
    public GameObject menuCoinLabel;
    public GameObject swordIconGO;

    /// <summary>
    /// Picks the price for the weapon at the current index and hands off to DeterminePurchase. Only
    /// indexes 1 to 5 have prices (250, 500, 1000, 5000, 10000). For index 0 or any other value
    /// nothing happens, and price keeps its old value. These figures must match the amounts the
    /// arrow handlers write into labelLevel as text.
    /// </summary>
    void BuyWeapon()
    {
        switch(UIManager.instance.weaponCount)
        {
            // Each case sets price and then calls DeterminePurchase. OnClick checks the level gate
            // before it calls here.
            case 1:
                price = 250;
                DeterminePurchase();
                break;
            case 2:
                price = 500;
                DeterminePurchase();
                break;
            case 3:
                price = 1000;
                DeterminePurchase();
                break;
            case 4:
                price = 5000;
                DeterminePurchase();
                break;
            case 5:
                price = 10000;
                DeterminePurchase();
                break;
        }
    }
    
    /// <summary>
    /// Charges price against CoinManager.instance.coinTotal, so BuyWeapon must set price first.
    /// With enough coins it deducts, saves the total, marks the weapon owned and refreshes the
    /// labels; an equal amount counts as enough, so 250 coins against a 250 price leaves 0.
    /// Otherwise it only plays the not-enough-coins clip and changes nothing.
    /// </summary>
    void DeterminePurchase()
    {
        if(CoinManager.instance.coinTotal >= price)
        {
            // Deducts in memory and then saves under CoinTotal at once, so the stored balance
            // matches the one displayed.
            CoinManager.instance.coinTotal -= price;
            PlayerPrefs.SetInt("CoinTotal", CoinManager.instance.coinTotal);
            // Switches the button to the armor14 text, the same one the arrow handlers show for an
            // owned weapon, because the weapon is now owned but not yet equipped.
            button_Buy_Equip.transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("armor14");
            AudioSound.instance.audio.PlayOneShot(AudioSound.instance.coinsMenu);
            // Ownership is just the presence of this key, for example Weapon2_Sting for index 2;
            // the stored 1 is never read here. Once the key is set, HasKey in OnClick sends the
            // next click to the equip branch instead of BuyWeapon.
            PlayerPrefs.SetInt ("Weapon" + UIManager.instance.weaponCount + "_" + GameManager.instance.activePlayer, 1);
            // Cleared to match the arrow handlers, which show no level text for an owned weapon
            // that is not the current one.
            labelLevel.text = null;
            
             // Update labels
            menuCoinLabel.GetComponent<UILabel>().text = CoinManager.instance.coinTotal.ToString();

            //Check challenges
            ChallengesManager.instance.Initialize();
            // Both challenge calls run only after the new coin total and the ownership key have
            // been saved, with Initialize first.
            ChallengesManager.instance.UpdateArmorAndWeapons();
        }
        else if(CoinManager.instance.coinTotal < price)
        {
            // Play need more coins clip
            AudioSound.instance.audio.PlayOneShot(AudioSound.instance.needMoreCoin);
        }
    }

    /// <summary>
    /// Click handler shared by three buttons and dispatched on this GameObject's name, so renaming
    /// an object in the scene disconnects it. All three read and write the shared
    /// UIManager.instance.weaponCount, which is how the arrows choose what the Buy/Equip button
    /// acts on.
    /// </summary>
    void OnClick()
    {
        switch (this.gameObject.name)
        {
            // Buy/Equip: each index above 0 has a level gate (1:3, 2:5, 3:7, 4:9, 5:10) and an
            // ownership key. An owned weapon is equipped and an unowned one goes to BuyWeapon.
            // Below the gate neither branch runs and the click does nothing; the arrow handlers
            // also disable the collider in that case.
            case "Button_Buy_Equip":
                switch(UIManager.instance.weaponCount)
                {
                    // Index 0 has no level or ownership check, so it can always be equipped.
                    case 0:
                        AudioSound.instance.audio.PlayOneShot(AudioSound.instance.weaponSelect);
                        // Stores the index as the player's current weapon. The arrow handlers
                        // compare this same key with weaponCount to decide whether to show the
                        // weapon17 text.
                        PlayerPrefs.SetInt("CurrentWeapon_" + GameManager.instance.activePlayer, UIManager.instance.weaponCount);
                        UIManager.instance.EquipCurrentWeapon();
                        labelLevel.text = Localization.instance.Get("weapon17");
                        // Damage and thievery are set on the live objects and saved under
                        // per-player keys. The values per index are 0:1/1, 1:1/2, 2:2/2, 3:3/2,
                        // 4:3/3 and 5:4/4.
                        Player_Battle.instance.damage = 1;
                        PlayerPrefs.SetInt("Damage_" + GameManager.instance.activePlayer, 1);
                        CoinManager.instance.thievery = 1;
                        PlayerPrefs.SetInt("Thievery_" + GameManager.instance.activePlayer, 1);
                        break;
                    case 1:
                        // Needs both level 3 and the Weapon1_ key for this player. A level 3
                        // player with the key equips; one without it buys.
                        if (XPManager.instance.level >= 3 && PlayerPrefs.HasKey("Weapon1_" + GameManager.instance.activePlayer))
                        {
                            AudioSound.instance.audio.PlayOneShot(AudioSound.instance.weaponSelect);
                            PlayerPrefs.SetInt("CurrentWeapon_" + GameManager.instance.activePlayer, UIManager.instance.weaponCount);
                            UIManager.instance.EquipCurrentWeapon();
                            labelLevel.text = Localization.instance.Get("weapon17");
                            Player_Battle.instance.damage = 1;
                            PlayerPrefs.SetInt("Damage_" + GameManager.instance.activePlayer, 1);
                            CoinManager.instance.thievery = 2;
                            PlayerPrefs.SetInt("Thievery_" + GameManager.instance.activePlayer, 2);
                        }
                        else if (XPManager.instance.level >= 3 && PlayerPrefs.HasKey("Weapon1_" + GameManager.instance.activePlayer) == false)
                        {
                            // BuyWeapon prices index 1 at 250.
                            BuyWeapon();
                        }
                        break;
                    case 2:
                        // Same pattern as index 1, with a level 5 gate and the Weapon2_ key.
                        if (XPManager.instance.level >= 5 && PlayerPrefs.HasKey("Weapon2_" + GameManager.instance.activePlayer))
                        {
                            AudioSound.instance.audio.PlayOneShot (AudioSound.instance.weaponSelect);
                            PlayerPrefs.SetInt ("CurrentWeapon_" + GameManager.instance.activePlayer, UIManager.instance.weaponCount);
                             UIManager.instance.EquipCurrentWeapon();
                            labelLevel.text = Localization.instance.Get("weapon17");
                            Player_Battle.instance.damage = 2;
                            PlayerPrefs.SetInt ("Damage_" + GameManager.instance.activePlayer, 2);
                            CoinManager.instance.thievery = 2;
                            PlayerPrefs.SetInt ("Thievery_" + GameManager.instance.activePlayer, 2);
                        } else if(XPManager.instance.level >= 5 && PlayerPrefs.HasKey("Weapon2_" + GameManager.instance.activePlayer) == false)
                        {
                            BuyWeapon();
                        }
                        break;
                    case 3:
                        // Index 3 needs level 7 and the Weapon3_ key.
                        if (XPManager.instance.level >= 7 && PlayerPrefs.HasKey("Weapon3_" + GameManager.instance.activePlayer))
                        {
                            AudioSound.instance.audio.PlayOneShot (AudioSound.instance.weaponSelect);
                            PlayerPrefs.SetInt ("CurrentWeapon_" + GameManager.instance.activePlayer, UIManager.instance.weaponCount);
                            UIManager.instance.EquipCurrentWeapon();
                            labelLevel.text = Localization.instance.Get("weapon17");
                            Player_Battle.instance.damage = 3;
                            PlayerPrefs.SetInt ("Damage_" + GameManager.instance.activePlayer, 3);
                            CoinManager.instance.thievery = 2;
                            PlayerPrefs.SetInt ("Thievery_" + GameManager.instance.activePlayer, 2);
                        } else if(XPManager.instance.level >= 7 && PlayerPrefs.HasKey("Weapon3_" + GameManager.instance.activePlayer) == false)
                        {
                           BuyWeapon();
                        }
                        break;
                    case 4:
                        // Index 4 needs level 9 and the Weapon4_ key. Damage stays at 3 as for
                        // index 3, while thievery rises to 3.
                        if (XPManager.instance.level >= 9 && PlayerPrefs.HasKey("Weapon4_" + GameManager.instance.activePlayer))
                        {
                            AudioSound.instance.audio.PlayOneShot (AudioSound.instance.weaponSelect);
                            PlayerPrefs.SetInt ("CurrentWeapon_" + GameManager.instance.activePlayer, UIManager.instance.weaponCount);
                            UIManager.instance.EquipCurrentWeapon();
                            labelLevel.text = Localization.instance.Get("weapon17");
                            Player_Battle.instance.damage = 3;
                            PlayerPrefs.SetInt ("Damage_" + GameManager.instance.activePlayer, 3);
                            CoinManager.instance.thievery = 3;
                            PlayerPrefs.SetInt ("Thievery_" + GameManager.instance.activePlayer, 3);
                        } else if(XPManager.instance.level >= 9 && PlayerPrefs.HasKey("Weapon4_" + GameManager.instance.activePlayer) == false)
                        {
                            BuyWeapon();
                        }
                        break;
                    case 5:
                        // Index 5, the last one, needs level 10 and the Weapon5_ key, and gives
                        // damage 4 and thievery 4.
                        if (XPManager.instance.level >= 10 && PlayerPrefs.HasKey("Weapon5_" + GameManager.instance.activePlayer))
                        {
                            AudioSound.instance.audio.PlayOneShot (AudioSound.instance.weaponSelect);
                            PlayerPrefs.SetInt ("CurrentWeapon_" + GameManager.instance.activePlayer, UIManager.instance.weaponCount);
                            UIManager.instance.EquipCurrentWeapon();
                            labelLevel.text = Localization.instance.Get("weapon17");
                            Player_Battle.instance.damage = 4;
                            PlayerPrefs.SetInt ("Damage_" + GameManager.instance.activePlayer, 4);
                            CoinManager.instance.thievery = 4;
                            PlayerPrefs.SetInt ("Thievery_" + GameManager.instance.activePlayer, 4);
                        }
                        else if(XPManager.instance.level >= 10 && PlayerPrefs.HasKey("Weapon5_" + GameManager.instance.activePlayer) == false)
                        {
                            BuyWeapon();
                        }
                        break;
                }
                break;

            // Left arrow: each case moves from index n to n-1 and redraws the screen for the new
            // index. There is no case 0, so a click on the first weapon does nothing, which keeps
            // weaponCount from dropping below 0.
            case "Button_Left":
                switch(UIManager.instance.weaponCount)
                {
                    // From 1 to 0: index 0 has no gate or ownership key, so the lock is hidden,
                    // the button is enabled and it shows the armor14 text.
                    case 1:
                        // Decrements first, so the CurrentWeapon_ comparison below tests the index
                        // now shown.
                        UIManager.instance.weaponCount--;
                        UIManager.instance.locks[2].SetActive(false);
                        // Stat texts are fixed per destination index; index 0 shows 1 and 0.
                        statLabel[0].GetComponent<UILabel>().text = "1";
                        statLabel[1].GetComponent<UILabel>().text = "0";
                        // Re-enables the button in case the previous index was locked.
                        button_Buy_Equip.collider.enabled = true;
                        button_Buy_Equip.transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("armor14");

                        // Only Sting and Lioness are handled. For any other activePlayer the
                        // models and title stay as they were, while the rest of the screen still
                        // updates.
                        if(GameManager.instance.activePlayer == "Sting")
                        {
                            // Sting has one model per index at weapons[n]. Here weapons[0] is
                            // shown and weapons[1], the weapon being left, is hidden.
                            UIManager.instance.weapons[0].SetActive(true);
                            UIManager.instance.weapons[1].SetActive(false);
                            // Sting titles use weapon11 plus the index, from weapon11 for index 0
                            // to weapon16 for index 5.
                            weaponTitle.GetComponent<UILabel>().text = Localization.instance.Get("weapon11");
                        } else if (GameManager.instance.activePlayer == "Lioness")
                        {
                            // Lioness uses two models per index, at weapons[6+2n] and
                            // weapons[7+2n]. Index 0 is the pair 6 and 7, and the pair 8 and 9 for
                            // index 1 is hidden.
                            UIManager.instance.weapons[6].SetActive(true);
                            UIManager.instance.weapons[7].SetActive(true);
                            UIManager.instance.weapons[8].SetActive(false);
                            UIManager.instance.weapons[9].SetActive(false);
                            // Lioness titles use weapon1 plus the index, from weapon1 to weapon6.
                            weaponTitle.GetComponent<UILabel>().text = Localization.instance.Get("weapon1");
                        }
                        
                        // Shows weapon17 only if the saved current weapon equals the new index.
                        // PlayerPrefs.GetInt returns 0 for a missing key, so with nothing saved
                        // index 0 counts as equipped.
                        if(PlayerPrefs.GetInt("CurrentWeapon_" + GameManager.instance.activePlayer) == UIManager.instance.weaponCount)
                        {
                            labelLevel.text = Localization.instance.Get("weapon17");
                        } else {
                            labelLevel.text = null;
                        }
                        break;
                    
                    // From 2 to 1: the lock, price and button state now depend on the level 3 gate
                    // and the Weapon1_ key.
                    case 2:
                        UIManager.instance.weaponCount--;

                        statLabel[0].GetComponent<UILabel>().text = "1";
                        statLabel[1].GetComponent<UILabel>().text = "1";

                        if(GameManager.instance.activePlayer == "Sting")
                        {
                            UIManager.instance.weapons[1].SetActive(true);
                            UIManager.instance.weapons[2].SetActive(false);
                            weaponTitle.GetComponent<UILabel>().text = Localization.instance.Get("weapon12");
                        } else if (GameManager.instance.activePlayer == "Lioness")
                        {
                            UIManager.instance.weapons[8].SetActive(true);
                            UIManager.instance.weapons[9].SetActive(true);
                            UIManager.instance.weapons[10].SetActive(false);
                            UIManager.instance.weapons[11].SetActive(false);
                            weaponTitle.GetComponent<UILabel>().text = Localization.instance.Get("weapon2");
                        }

                        // At or above the gate the button is usable and its text depends on
                        // ownership. Below the gate the lock shows and the collider is turned off,
                        // so clicks cannot reach the Buy/Equip handler. labelLevel then shows that
                        // index's message, from ability15 for index 1 up to ability19 for index 5.
                        if(XPManager.instance.level >= 3)
                        {
                            button_Buy_Equip.collider.enabled = true;
                             if(PlayerPrefs.HasKey("Weapon1_" + GameManager.instance.activePlayer) == false)
                             {
                                // Unowned weapon: the price text is built from fixed numbers that
                                // copy BuyWeapon's table, here 250. Changing one without the other
                                // makes the shown price differ from the charge. The button gets
                                // the char2 text.
                                labelLevel.text = Localization.instance.Get("store6") + ": 250 " + Localization.instance.Get("store76");
                                button_Buy_Equip.transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("char2");
                             } else {
                                // Owned weapon: armor14 goes on the button, and weapon17 shows
                                // only when this index is the saved current weapon.
                                button_Buy_Equip.transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("armor14");
                                if(PlayerPrefs.GetInt("CurrentWeapon_" + GameManager.instance.activePlayer) == UIManager.instance.weaponCount)
                                {
                                    labelLevel.text = Localization.instance.Get("weapon17");
                                } else {
                                    labelLevel.text = null;
                                }
                             }
                          // locks[2] is the single lock indicator for every index and is reset on
                          // each move.
                          UIManager.instance.locks[2].SetActive(false);
                        } else {
                            UIManager.instance.locks[2].SetActive(true); 
                            button_Buy_Equip.collider.enabled = false;
                            labelLevel.text = Localization.instance.Get("ability15");
                        }
                        break;
                    
                    // From 3 to 2: level 5 gate, Weapon2_ key, price 500 and locked message
                    // ability16.
                    case 3:
                         UIManager.instance.weaponCount--;

                         statLabel[0].GetComponent<UILabel>().text = "2";
                         statLabel[1].GetComponent<UILabel>().text = "1";

                        if(GameManager.instance.activePlayer == "Sting")
                        {
                            UIManager.instance.weapons[2].SetActive(true);
                             UIManager.instance.weapons[3].SetActive(false);
                             weaponTitle.GetComponent<UILabel>().text = Localization.instance.Get("weapon13");
                        } else if (GameManager.instance.activePlayer == "Lioness")
                        {
                             UIManager.instance.weapons[10].SetActive(true);
                             UIManager.instance.weapons[11].SetActive(true);
                             UIManager.instance.weapons[12].SetActive(false);
                             UIManager.instance.weapons[13].SetActive(false);
                             weaponTitle.GetComponent<UILabel>().text = Localization.instance.Get("weapon3");
                        }

                         if(XPManager.instance.level >= 5)
                         {
                            button_Buy_Equip.collider.enabled = true;
                             if(PlayerPrefs.HasKey("Weapon2_" + GameManager.instance.activePlayer) == false)
                             {
                                labelLevel.text = Localization.instance.Get("store6") + ": 500 " + Localization.instance.Get("store76");
                                button_Buy_Equip.transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("char2");
                             } else {
                                button_Buy_Equip.transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("armor14");
                                if(PlayerPrefs.GetInt("CurrentWeapon_" + GameManager.instance.activePlayer) == UIManager.instance.weaponCount)
                                {
                                    labelLevel.text = Localization.instance.Get("weapon17");
                                }else{
                                    labelLevel.text = null;
                                }
                             }
                            UIManager.instance.locks[2].SetActive(false);
                        } else {
                            UIManager.instance.locks[2].SetActive(true); 
                            button_Buy_Equip.collider.enabled = false;
                            labelLevel.text = Localization.instance.Get("ability16");
                        }
                    break;
                    
                    // From 4 to 3: level 7 gate, Weapon3_ key, price 1000 and locked message
                    // ability17.
                    case 4:
                        UIManager.instance.weaponCount--;

                        statLabel[0].GetComponent<UILabel>().text = "3";
                        statLabel[1].GetComponent<UILabel>().text = "1";

                        if(GameManager.instance.activePlayer == "Sting")
                        {
                            UIManager.instance.weapons[3].SetActive(true);
                            UIManager.instance.weapons[4].SetActive(false);
                            weaponTitle.GetComponent<UILabel>().text = Localization.instance.Get("weapon14");
                        } else if (GameManager.instance.activePlayer == "Lioness")
                        {
                            UIManager.instance.weapons[12].SetActive(true);
                            UIManager.instance.weapons[13].SetActive(true);
                            UIManager.instance.weapons[14].SetActive(false);
                            UIManager.instance.weapons[15].SetActive(false);
                            weaponTitle.GetComponent<UILabel>().text = Localization.instance.Get("weapon4");
                        }
                        if(XPManager.instance.level >= 7)
                        {
                            button_Buy_Equip.collider.enabled = true;
                             if(PlayerPrefs.HasKey("Weapon3_" + GameManager.instance.activePlayer) == false)
                             {
                                labelLevel.text = Localization.instance.Get("store6") + ": 1000 " + Localization.instance.Get("store76");
                                button_Buy_Equip.transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("char2");
                             } else {
                                button_Buy_Equip.transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("armor14");
                                if(PlayerPrefs.GetInt("CurrentWeapon_" + GameManager.instance.activePlayer) == UIManager.instance.weaponCount)
                                {
                                    labelLevel.text = Localization.instance.Get("weapon17");
                                }else{
                                    labelLevel.text = null;
                                }
                             }
                            UIManager.instance.locks[2].SetActive(false);
                        } else {
                            UIManager.instance.locks[2].SetActive(true); 
                            button_Buy_Equip.collider.enabled = false;
                            labelLevel.text = Localization.instance.Get("ability17");
                        }
                    break;

                    // From 5 to 4: level 9 gate, Weapon4_ key, price 5000 and locked message
                    // ability18.
                    case 5:
                        UIManager.instance.weaponCount--;

                        statLabel[0].GetComponent<UILabel>().text = "3";
                        statLabel[1].GetComponent<UILabel>().text = "2";

                        if(GameManager.instance.activePlayer == "Sting")
                        {
                            UIManager.instance.weapons[4].SetActive(true);
                            UIManager.instance.weapons[5].SetActive(false);
                            weaponTitle.GetComponent<UILabel>().text = Localization.instance.Get("weapon15");
                        } else if (GameManager.instance.activePlayer == "Lioness")
                        {
                            UIManager.instance.weapons[14].SetActive(true);
                            UIManager.instance.weapons[15].SetActive(true);
                            UIManager.instance.weapons[16].SetActive(false);
                            UIManager.instance.weapons[17].SetActive(false);
                            weaponTitle.GetComponent<UILabel>().text = Localization.instance.Get("weapon5");
                        }

                        if(XPManager.instance.level >= 9)
                        {
                            button_Buy_Equip.collider.enabled = true;
                             if(PlayerPrefs.HasKey("Weapon4_" + GameManager.instance.activePlayer) == false)
                             {
                                labelLevel.text = Localization.instance.Get("store6") + ": 5000 " + Localization.instance.Get("store76");
                                button_Buy_Equip.transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("char2");
                             } else {
                                button_Buy_Equip.transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("armor14");
                                if(PlayerPrefs.GetInt("CurrentWeapon_" + GameManager.instance.activePlayer) == UIManager.instance.weaponCount)
                                {
                                    labelLevel.text = Localization.instance.Get("weapon17");
                                }else{
                                    labelLevel.text = null;
                                }
                             }
                            UIManager.instance.locks[2].SetActive(false);
                        } else {
                            UIManager.instance.locks[2].SetActive(true); 
                            button_Buy_Equip.collider.enabled = false;
                            labelLevel.text = Localization.instance.Get("ability18");
                        }
                    break;
                }
                break;
            
            // Right arrow mirrors the left one: each case moves from n to n+1, hides the old
            // models, shows the new ones and applies the new index's gate. There is no case 5, so
            // the last weapon is the upper bound and further clicks do nothing.
            case "Button_Right":
                switch(UIManager.instance.weaponCount)
                {
                    // From 0 to 1, for a level 2 player: locks[2] shows, the button is disabled
                    // and labelLevel gets ability15. A level 3 player without Weapon1_ instead
                    // sees the store6 text, then ": 250 ", then the store76 text.
                    case 0:
                        // Increments before the labels are set, so the CurrentWeapon_ comparison
                        // below tests the weapon now shown.
                        UIManager.instance.weaponCount++;

                        statLabel[0].GetComponent<UILabel>().text = "1";
                        statLabel[1].GetComponent<UILabel>().text = "1";
                    
                         if(GameManager.instance.activePlayer == "Sting")
                         {
                            // Sting hides weapons[0] and shows weapons[1]; the Lioness branch
                            // swaps the pair 6 and 7 for 8 and 9.
                            UIManager.instance.weapons[0].SetActive(false);
                            UIManager.instance.weapons[1].SetActive(true);
                            weaponTitle.GetComponent<UILabel>().text = Localization.instance.Get("weapon12");
                        } else if (GameManager.instance.activePlayer == "Lioness")
                        {
                            UIManager.instance.weapons[6].SetActive(false);
                            UIManager.instance.weapons[7].SetActive(false);
                            UIManager.instance.weapons[8].SetActive(true);
                            UIManager.instance.weapons[9].SetActive(true);
                            weaponTitle.GetComponent<UILabel>().text = Localization.instance.Get("weapon2");
                        }

                        if(XPManager.instance.level >= 3)
                        {
                            button_Buy_Equip.collider.enabled = true;
                             if(PlayerPrefs.HasKey("Weapon1_" + GameManager.instance.activePlayer) == false)
                             {
                                labelLevel.text = Localization.instance.Get("store6") + ": 250 " + Localization.instance.Get("store76");
                                button_Buy_Equip.transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("char2");
                             } else {
                                button_Buy_Equip.transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("armor14");
                                if(PlayerPrefs.GetInt("CurrentWeapon_" + GameManager.instance.activePlayer) == UIManager.instance.weaponCount)
                                {
                                    labelLevel.text = Localization.instance.Get("weapon17");
                                } else {
                                    labelLevel.text = null;
                                }
                            }
                          UIManager.instance.locks[2].SetActive(false);
                        } else {
                            UIManager.instance.locks[2].SetActive(true); 
                            button_Buy_Equip.collider.enabled = false;
                            labelLevel.text = Localization.instance.Get("ability15");
                        }
                        break;
                    // From 1 to 2: level 5 gate, Weapon2_ key, price 500.
                    case 1:
                        UIManager.instance.weaponCount++;

                        statLabel[0].GetComponent<UILabel>().text = "2";
                        statLabel[1].GetComponent<UILabel>().text = "1";

                        if(GameManager.instance.activePlayer == "Sting")
                        {
                            UIManager.instance.weapons[1].SetActive(false);
                            UIManager.instance.weapons[2].SetActive(true);
                            weaponTitle.GetComponent<UILabel>().text = Localization.instance.Get("weapon13");
                        } else if (GameManager.instance.activePlayer == "Lioness")
                        {
                            UIManager.instance.weapons[8].SetActive(false);
                            UIManager.instance.weapons[9].SetActive(false);
                            UIManager.instance.weapons[10].SetActive(true);
                            UIManager.instance.weapons[11].SetActive(true);
                            weaponTitle.GetComponent<UILabel>().text = Localization.instance.Get("weapon3");
                        }
                        if(XPManager.instance.level >= 5)
                        {
                            button_Buy_Equip.collider.enabled = true;
                            if(PlayerPrefs.HasKey("Weapon2_" + GameManager.instance.activePlayer) == false)
                            {
                               labelLevel.text = Localization.instance.Get("store6") + ": 500 " + Localization.instance.Get("store76");
                               button_Buy_Equip.transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("char2");
                            } else {
                               button_Buy_Equip.transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("armor14");
                               if(PlayerPrefs.GetInt("CurrentWeapon_" + GameManager.instance.activePlayer) == UIManager.instance.weaponCount)
                               {
                                   labelLevel.text = Localization.instance.Get("weapon17");
                               } else {
                                   labelLevel.text = null;
                               }
                            }
                            UIManager.instance.locks[2].SetActive(false);
                        } else {
                            UIManager.instance.locks[2].SetActive(true); 
                            button_Buy_Equip.collider.enabled = false;
                            labelLevel.text = Localization.instance.Get("ability16");
                        }
                        break;
                    // From 2 to 3: level 7 gate, Weapon3_ key, price 1000.
                    case 2:
                        UIManager.instance.weaponCount++;

                        statLabel[0].GetComponent<UILabel>().text = "3";
                        statLabel[1].GetComponent<UILabel>().text = "1";

                        if(GameManager.instance.activePlayer == "Sting")
                        {
                            UIManager.instance.weapons[2].SetActive(false);
                            UIManager.instance.weapons[3].SetActive(true);
                            weaponTitle.GetComponent<UILabel>().text = Localization.instance.Get("weapon14");
                        } else if (GameManager.instance.activePlayer == "Lioness")
                        {
                             UIManager.instance.weapons[10].SetActive(false);
                             UIManager.instance.weapons[11].SetActive(false);
                             UIManager.instance.weapons[12].SetActive(true);
                             UIManager.instance.weapons[13].SetActive(true);    
                             weaponTitle.GetComponent<UILabel>().text = Localization.instance.Get("weapon4");
                        }
                        
                        if(XPManager.instance.level >= 7)
                        {
                            button_Buy_Equip.collider.enabled = true;
                             if(PlayerPrefs.HasKey("Weapon3_" + GameManager.instance.activePlayer) == false)
                             {
                                labelLevel.text = Localization.instance.Get("store6") + ": 1000 " + Localization.instance.Get("store76");
                                button_Buy_Equip.transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("char2");
                             } else {
                                button_Buy_Equip.transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("armor14");
                                if(PlayerPrefs.GetInt("CurrentWeapon_" + GameManager.instance.activePlayer) == UIManager.instance.weaponCount)
                                {
                                    labelLevel.text = Localization.instance.Get("weapon17");
                                }else{
                                    labelLevel.text = null;
                                }
                            }
                          UIManager.instance.locks[2].SetActive(false);
                     } else {
                            UIManager.instance.locks[2].SetActive(true); 
                            button_Buy_Equip.collider.enabled = false;
                            labelLevel.text = Localization.instance.Get("ability17");
                      }
                        break;
                    // From 3 to 4: level 9 gate, Weapon4_ key, price 5000.
                    case 3:
                        UIManager.instance.weaponCount++;

                        statLabel[0].GetComponent<UILabel>().text = "3";
                        statLabel[1].GetComponent<UILabel>().text = "2";

                        if(GameManager.instance.activePlayer == "Sting")
                        {
                            UIManager.instance.weapons[3].SetActive(false);
                            UIManager.instance.weapons[4].SetActive(true);
                            weaponTitle.GetComponent<UILabel>().text = Localization.instance.Get("weapon15");
                        } else if (GameManager.instance.activePlayer == "Lioness")
                        {
                            UIManager.instance.weapons[12].SetActive(false);
                            UIManager.instance.weapons[13].SetActive(false);
                            UIManager.instance.weapons[14].SetActive(true);
                            UIManager.instance.weapons[15].SetActive(true);
                            weaponTitle.GetComponent<UILabel>().text = Localization.instance.Get("weapon5");
                        }
                        if(XPManager.instance.level >= 9)
                        {
                              button_Buy_Equip.collider.enabled = true;
                             if(PlayerPrefs.HasKey("Weapon4_" + GameManager.instance.activePlayer) == false)
                             {
                                labelLevel.text = Localization.instance.Get("store6") + ": 5000 " + Localization.instance.Get("store76");
                                button_Buy_Equip.transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("char2");
                             } else {
                                button_Buy_Equip.transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("armor14");
                                if(PlayerPrefs.GetInt("CurrentWeapon_" + GameManager.instance.activePlayer) == UIManager.instance.weaponCount)
                                {
                                   labelLevel.text = Localization.instance.Get("weapon17");
                                }else{
                                   labelLevel.text = null;
                                }
                             }
                            UIManager.instance.locks[2].SetActive(false);
                        } else {
                            UIManager.instance.locks[2].SetActive(true);
                            button_Buy_Equip.collider.enabled = false;
                            labelLevel.text = Localization.instance.Get("ability18");
                        }
                        break;
                        
                    // From 4 to 5, the last index: level 10 gate, Weapon5_ key, price 10000 and
                    // locked message ability19.
                    case 4:
                        UIManager.instance.weaponCount++;

                        // Stat texts for index 5 are 4 and 3.
                        statLabel[0].GetComponent<UILabel>().text = "4";
                        statLabel[1].GetComponent<UILabel>().text = "3";

                        if(GameManager.instance.activePlayer == "Sting")
                        {
                             // Sting's last model is weapons[5], and Lioness's last pair is
                             // weapons[16] and weapons[17], so weapons needs at least 18 entries
                             // when Lioness is played.
                             UIManager.instance.weapons[4].SetActive(false);
                             UIManager.instance.weapons[5].SetActive(true);
                             weaponTitle.GetComponent<UILabel>().text = Localization.instance.Get("weapon16");
                        } else if (GameManager.instance.activePlayer == "Lioness")
                        {
                             UIManager.instance.weapons[14].SetActive(false);
                             UIManager.instance.weapons[15].SetActive(false);
                             UIManager.instance.weapons[16].SetActive(true);
                             UIManager.instance.weapons[17].SetActive(true);
                             weaponTitle.GetComponent<UILabel>().text = Localization.instance.Get("weapon6");
                        }

                        if(XPManager.instance.level >= 10)
                        {
                            button_Buy_Equip.collider.enabled = true;
                             if(PlayerPrefs.HasKey("Weapon5_" + GameManager.instance.activePlayer) == false)
                             {
                                labelLevel.text = Localization.instance.Get("store6") + ": 10000 " + Localization.instance.Get("store76");
                                button_Buy_Equip.transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("char2");
                             } else {
                                button_Buy_Equip.transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("armor14");
                                if(PlayerPrefs.GetInt("CurrentWeapon_" + GameManager.instance.activePlayer) == UIManager.instance.weaponCount)
                                {
                                    labelLevel.text = Localization.instance.Get("weapon17");
                                }else{
                                    labelLevel.text = null;
                                }
                             }
                            UIManager.instance.locks[2].SetActive(false);
                        } else {
                            UIManager.instance.locks[2].SetActive(true); 
                            button_Buy_Equip.collider.enabled = false;
                            labelLevel.text = Localization.instance.Get("ability19");
                        }
                        break;
                }
                break;
        }
    }
}
