using UnityEngine;

/// <summary>
/// Loads eighteen challenge flags from PlayerPrefs and drives the challenge screen. Each challenge
/// index i pairs with iconSprite[i], progressBar[i], rewardButtons[i] and rewards[2*i] and
/// rewards[2*i+1], so all these arrays must stay in the same order.
/// </summary>
public class ChallengesManager : MonoBehaviour
{
	/// <summary>
	/// Set in Start, not Awake, so any script that reads it before this object's Start runs will
	/// get null.
	/// </summary>
	public static ChallengesManager instance;
	
	//Write Challenge functions to be true or false here
	public bool[] challenge;
	
	//Challenge UIProgress
	public UISlider[] progressBar;
	
	//Challenge VoidScale, and Challenge Claim Buttons
	public GameObject[] rewardButtons;
	
	//Challenge rewards, two entries per challenge
	//-----------------------------------
	//Even indexes hold the reward icon sprite, odd indexes hold the reward label,
	//starting with Challenge0 at index 0 and 1 through Challenge17 at index 34 and 35
	public GameObject[] rewards;

	//Challenge Data
	private int armorA;
	/// <summary>
	/// armorA counts the Sting armor keys and armorB counts the Lioness ones, each from 0 to 2.
	/// Challenge 4's bar follows whichever count is higher.
	/// </summary>
	private int armorB;
	/// <summary>
	/// weaponA counts the Sting weapon keys and weaponB counts the Lioness ones, each from 0 to 5.
	/// Challenge 5's bar follows whichever count is higher.
	/// </summary>
	private int weaponA;
	private int weaponB;
	/// <summary>
	/// Counts the five ability keys, from 0 to 5. Challenge 8's bar uses it.
	/// </summary>
	private int abilityCount;
	
	
	//Challenge Icon Sprites
	public UISprite[] iconSprite;

	
	/// <summary>
	/// Nothing in this class reads or writes these three fields.
	/// </summary>
	public int reviveCount;
	public UILabel gemLabel;
	public UILabel coinLabel;
	
	//Scene Challenge Arrow
	public GameObject challengeArrow;
	
	// Use this for initialization
	void Start () 
	{
		// The array is rebuilt with every entry false before Initialize runs. Any branch in
		// Initialize that assigns nothing therefore leaves that challenge false.
		instance = this;
		challenge = new bool[18];
		// The counts must be filled before the challenge screen draws. DisplayUpdates reads
		// armorA, armorB, weaponA, weaponB and abilityCount but never recomputes them.
		UpdateArmorAndWeapons();
		UpdateAbilities();
		Initialize();
	}
	
	/// <summary>
	/// Recomputes every challenge flag from the keys in PlayerPrefs. Some checks only test that a
	/// key exists, while others compare the stored int against a threshold. Call it again after
	/// progress changes so the flags are current before DisplayUpdates or DetermineMenu run.
	/// </summary>
	public void Initialize()
	{
		//Challenge 1: Best of the Best: Complete 10,000,000 Points in a single mission game
		if (PlayerPrefs.HasKey("ChallengeScore"))
		{
			// The threshold is inclusive. A score of exactly 10,000,000 completes the challenge.
			if (PlayerPrefs.GetInt("ChallengeScore") >= 10000000)
			{
				challenge[0] = true;
			}
			else
			{
				challenge[0] = false;
			}
		}
		else
		{
			// This branch writes a different key from the one tested above, so ChallengeScore
			// stays absent.
			PlayerPrefs.SetInt("Challenge0", 0);
			challenge[0] = false;
		}		
			
		//Challenge 2: Man Slayer: Kill 1,000 Enemies throughout Eternal Mode or Mission Mode
		if (PlayerPrefs.HasKey("TotalKills"))
		{
			if (PlayerPrefs.GetInt("TotalKills") >= 1000)
			{
				challenge[1] = true;
			}
			else
			{
				challenge[1] = false;
			}
		}
		else
		{
			// Seeds the key with 0 so later reads find it present. The progress bars test HasKey
			// before they divide.
			PlayerPrefs.SetInt("TotalKills", 0);
			challenge[1] = false;
		}
		
		//Challenge 3: Complete 1,000 games across Eternal Mode or Mission Mode
		if (PlayerPrefs.HasKey("TotalGames"))
		{
			if (PlayerPrefs.GetInt("TotalGames") >= 1000)
			{
				challenge[2] = true;
			}
			else
			{
				challenge[2] = false;
			}
		}
		else
		{
			PlayerPrefs.SetInt("TotalGames", 0);
			challenge[2] = false;
		}
		
		//Challenge 4: Unlock the Sting or Lioness Armor Set
		if (PlayerPrefs.HasKey("Armor_Sting1") && PlayerPrefs.HasKey("Armor_Sting2") || PlayerPrefs.HasKey("Armor_Lioness1") && PlayerPrefs.HasKey("Armor_Lioness2"))
		{
			challenge[3] = true;
		}
		else
		{
			challenge[3] = false;
		}
		
		//Challenge 5: Unlock the Sting or Lioness weapon category
		if (PlayerPrefs.HasKey("Weapon1_Sting") && PlayerPrefs.HasKey("Weapon2_Sting") && PlayerPrefs.HasKey("Weapon3_Sting") && PlayerPrefs.HasKey("Weapon4_Sting") && PlayerPrefs.HasKey("Weapon5_Sting") || PlayerPrefs.HasKey("Weapon1_Lioness") && PlayerPrefs.HasKey("Weapon2_Lioness") && PlayerPrefs.HasKey("Weapon3_Lioness") && PlayerPrefs.HasKey("Weapon4_Lioness") && PlayerPrefs.HasKey("Weapon5_Lioness"))
		{
			challenge[4] = true;
		}
		else
		{
			challenge[4] = false;
		}
		
		//Challenge 6: Complete an Eternal Mode or Mission game as Sting or Lioness
		//NOTE: This challenge will be completed in a game using either Sting or Lioness
		//		Once challenge is complete, we'll create a playerpref.
		if (PlayerPrefs.HasKey("Sting") && PlayerPrefs.HasKey("Lioness"))
		{
			challenge[5] = true;
		}
		else
		{
			challenge[5] = false;
		}
		
		//Challenge 7: Upgrade a character to Level 10
		if (PlayerPrefs.HasKey("Level_Sting") && PlayerPrefs.HasKey("Level_Lioness"))
		{
			if (PlayerPrefs.GetInt("Level_Sting") >= 10 || PlayerPrefs.GetInt("Level_Lioness") >= 10)
			{
				challenge[6] = true;
			}
			else if (PlayerPrefs.GetInt("Level_Sting") < 10 && PlayerPrefs.GetInt("Level_Lioness") < 10)
			{
				challenge[6] = false;
			}
		}
		else if (PlayerPrefs.HasKey("Level_Sting") && !PlayerPrefs.HasKey("Level_Lioness"))
		{
			if (PlayerPrefs.GetInt("Level_Sting") < 10)
			{
				challenge[6] = false;
			}
			else
			{
				challenge[6] = true;
			}
		}
		else if (PlayerPrefs.HasKey("Level_Lioness") && !PlayerPrefs.HasKey("Level_Sting"))
		{
			if (PlayerPrefs.GetInt("Level_Lioness") < 10)
			{
				challenge[6] = false;
			}
			else
			{
				challenge[6] = true;
			}
		}
		
		//Challenge 8: Master the use of all five abilities

		string[] abilityNames = new string[] {"FrenziedBlade", "SwiftRunner", "KingOfThieves", "FavorOfGods", "Faedora"};
		// Starts true and is cleared by any missing ability key, so all five ability keys must
		// exist. With an empty name list it would stay true.
		challenge[7] = true;
		foreach (string ability in abilityNames)
		{
			if (!PlayerPrefs.HasKey(ability))
			{
				challenge[7] = false;
			}
		}
		
		//Challenge 9: Kill 10,000 Enemies throughout Eternal Mode or Mission Mode		
		if (PlayerPrefs.HasKey("TotalKills"))
		{
			if (PlayerPrefs.GetInt("TotalKills") >= 10000)
			{
				challenge[8] = true;
			}
			else
			{
				challenge[8] = false;
			}
		}
		
		//Challenge 10: Complete 100,000,000 Points in a single mission game
		if (PlayerPrefs.HasKey("ChallengeScore"))
		{
			if (PlayerPrefs.GetInt("ChallengeScore") >= 100000000)
			{
				challenge[9] = true;
			}
			else
			{
				challenge[9] = false;
			}
		}
		
		//Challenge 11: Eradicate the infestation in Nimus by killing the boss
		if (PlayerPrefs.HasKey("KillNimus"))
		{
			challenge[10] = true;
		}
		else
		{
			challenge[10] = false;
		}
		
		//Challenge 12: Escape Mines of Nimus without using the Escape-Pod
		if (PlayerPrefs.HasKey("SwampRun"))
		{
			challenge[11] = true;
		}
		else
		{
			challenge[11] = false;
		}
		
		//Challenge 13: Eliminate the entire infestation in Mines of Nimus
		if (PlayerPrefs.HasKey("SwampKing"))
		{
			challenge[12] = true;
		}
		else
		{
			challenge[12] = false;
		}
		
		//Challenge 14: Escape Temple of Nimus without using the Escape-Pod
		if (PlayerPrefs.HasKey("ClockRun"))
		{
			challenge[13] = true;
		}
		else
		{
			challenge[13] = false;
		}
		
		//Challenge 15: Eliminate the entire infestation in Temple of Nimus
		if (PlayerPrefs.HasKey("ClockKing"))
		{
			challenge[14] = true;
		}
		else
		{
			challenge[14] = false;
		}
			
		//Challenge 16: Escape Tower of Nimus without using the Escape-Pod
		if (PlayerPrefs.HasKey("FactoryRun"))
		{
			challenge[15] = true;
		}
		else
		{
			challenge[15] = false;
		}
		
		//Challenge 17: Eliminate the entire infestation in Tower of Nimus	
		if (PlayerPrefs.HasKey("FactoryKing"))
		{
			challenge[16] = true;
		}
		else
		{
			challenge[16] = false;
		}
		
		//Final Challenge: Colony Overload - Eradicate the entire infestation of Nimus
		if (PlayerPrefs.HasKey("NimusKing"))
		{
			challenge[17] = true;
		}
		else
		{
			challenge[17] = false;
		}
	}
	
	/// <summary>
	/// Rebuilds the per-character armor and weapon counts from scratch. Each key present adds one,
	/// and its stored value is ignored.
	/// </summary>
	public void UpdateArmorAndWeapons()
	{
		// Reset before counting, so repeated calls don't pile up totals from earlier calls.
		armorA = 0;
		//Check Sting and Lioness Armor
		if (PlayerPrefs.HasKey("Armor_Sting1"))
		{
			armorA++;
		}
		if (PlayerPrefs.HasKey("Armor_Sting2"))
		{
			armorA++;
		}
		
		armorB = 0;
		if (PlayerPrefs.HasKey("Armor_Lioness1"))
		{
			armorB++;
		}
		if (PlayerPrefs.HasKey("Armor_Lioness2"))
		{
			armorB++;
		}
		
		//Check Sting and Lioness Weapons
		weaponA = 0;
		if (PlayerPrefs.HasKey("Weapon1_Sting"))
		{
			weaponA++;
		}
		if (PlayerPrefs.HasKey("Weapon2_Sting"))
		{
			weaponA++;
		}
		if (PlayerPrefs.HasKey("Weapon3_Sting"))
		{
			weaponA++;
		}
		if (PlayerPrefs.HasKey("Weapon4_Sting"))
		{
			weaponA++;
		}
		if (PlayerPrefs.HasKey("Weapon5_Sting"))
		{
			weaponA++;
		}
		
		weaponB = 0;
		if (PlayerPrefs.HasKey("Weapon1_Lioness"))
		{
			weaponB++;
		}
		if (PlayerPrefs.HasKey("Weapon2_Lioness"))
		{
			weaponB++;
		}
		if (PlayerPrefs.HasKey("Weapon3_Lioness"))
		{
			weaponB++;
		}
		if (PlayerPrefs.HasKey("Weapon4_Lioness"))
		{
			weaponB++;
		}
		if (PlayerPrefs.HasKey("Weapon5_Lioness"))
		{
			weaponB++;
		}
	}
	
	/// <summary>
	/// Rebuilds abilityCount from scratch. It uses the same five key names that Challenge 8 checks
	/// in Initialize, and the two lists must match.
	/// </summary>
	public void UpdateAbilities()
	{
		abilityCount = 0;
		//Check Abilities
		if (PlayerPrefs.HasKey("FrenziedBlade"))
		{
			abilityCount++;
		}
		if (PlayerPrefs.HasKey("SwiftRunner"))
		{
			abilityCount++;
		}
		if (PlayerPrefs.HasKey("KingOfThieves"))
		{
			abilityCount++;
		}
		if (PlayerPrefs.HasKey("FavorOfGods"))
		{
			abilityCount++;
		}
		if (PlayerPrefs.HasKey("Faedora"))
		{
			abilityCount++;
		}
	}

	/// <summary>
	/// Paints all eighteen challenge rows from the challenge flags. It reads the counts left by
	/// UpdateArmorAndWeapons and UpdateAbilities, so call those and Initialize first. Every row
	/// follows the same pattern. A completed row gets a white icon and a full bar. Its claim button
	/// is live and white until a ChallengeReward&lt;i&gt; key exists, and gray with the claimed
	/// text after that. An incomplete row is gray, with blank button text and a partial bar.
	/// </summary>
	public void DisplayUpdates()
	{
		//Challenge 1
		if (challenge[0]) //If a player completes the Challenge
		{
			iconSprite[0].color = Color.white; //Color Completed Challenge Icon White
			progressBar[0].sliderValue = 1;		//Show full progressBar
			//Check if the player has claimed the voidScale
			if (!PlayerPrefs.HasKey("ChallengeReward0"))
			{
				// The button's collider is what takes the click. Turning it off blocks claiming
				// even while the button is visible.
				rewardButtons[0].collider.enabled = true; //Enable Claim Button
				// Assumes each reward button has its sprite as child 0 and its label as child 1.
				// Reordering the children would break every row.
				rewardButtons[0].transform.GetChild(0).GetComponent<UISprite>().color = Color.white;
				rewardButtons[0].transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("challenge5"); //Change Text to Claim
				rewardButtons[0].transform.GetChild(1).GetComponent<UILabel>().color = Color.white;
				// rewards[2*i] must carry a UISprite and rewards[2*i+1] a UILabel, or GetComponent
				// returns null here.
				rewards[0].GetComponent<UISprite>().color = Color.white;
				rewards[1].GetComponent<UILabel>().color = Color.white;
			}
			else
			{
				rewardButtons[0].collider.enabled = false; //Disable Claim Button
				rewardButtons[0].transform.GetChild(0).GetComponent<UISprite>().color = Color.gray;
				rewardButtons[0].transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("challenge6"); //Change Text to Claimed
				rewardButtons[0].transform.GetChild(1).GetComponent<UILabel>().color = Color.gray;
				rewards[0].GetComponent<UISprite>().color = Color.gray;
				rewards[1].GetComponent<UILabel>().color = Color.gray;
			}
		}
		else //If a player hasn't completed a challenge
		{
			iconSprite[0].color = Color.gray; //Color Challenge Icon Gray
			rewardButtons[0].collider.enabled = false; //Disable Claim Button
			rewardButtons[0].transform.GetChild(0).GetComponent<UISprite>().color = Color.gray;
			// null clears the label, so an incomplete challenge shows no claim text.
			rewardButtons[0].transform.GetChild(1).GetComponent<UILabel>().text = null; //Change Text to Blank
			rewards[0].GetComponent<UISprite>().color = Color.gray;
			rewards[1].GetComponent<UILabel>().color = Color.gray;
		
		    if (PlayerPrefs.HasKey("ChallengeScore"))
			{
				// The int is converted to float before dividing. Integer division would floor
				// every partial value to 0. Example: 2,500,000 / 10,000,000 = 0.25.
				float score = PlayerPrefs.GetInt("ChallengeScore");
				progressBar[0].sliderValue = score/10000000;
			}
			else
			{
				// With no saved score the bar is shown empty.
				progressBar[0].sliderValue = 0;
			}
		}
		
		//Challenge 2
		if (challenge[1]) //If a player completes the Challenge
		{
			iconSprite[1].color = Color.white; //Color Completed Challenge Icon White
			progressBar[1].sliderValue = 1;		//Show full progressBar
			//Check if the player has claimed the voidScale
			if (!PlayerPrefs.HasKey("ChallengeReward1"))
			{
				rewardButtons[1].collider.enabled = true; //Enable Claim Button
				rewardButtons[1].transform.GetChild(0).GetComponent<UISprite>().color = Color.white;
				rewardButtons[1].transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("challenge5"); //Change Text to Claim
				rewardButtons[1].transform.GetChild(1).GetComponent<UILabel>().color = Color.white;
				rewards[2].GetComponent<UISprite>().color = Color.white;
				rewards[3].GetComponent<UILabel>().color = Color.white;
			}
			else
			{
				rewardButtons[1].collider.enabled = false; //Disable Claim Button
				rewardButtons[1].transform.GetChild(0).GetComponent<UISprite>().color = Color.gray;
				rewardButtons[1].transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("challenge6"); //Change Text to Claimed
				rewardButtons[1].transform.GetChild(1).GetComponent<UILabel>().color = Color.gray;
				rewards[2].GetComponent<UISprite>().color = Color.gray;
				rewards[3].GetComponent<UILabel>().color = Color.gray;
			}
		}
		else //If a player hasn't completed a challenge
		{
			iconSprite[1].color = Color.gray; //Color Challenge Icon Gray
			rewardButtons[1].collider.enabled = false; //Disable Claim Button
			rewardButtons[1].transform.GetChild(0).GetComponent<UISprite>().color = Color.gray;
			rewardButtons[1].transform.GetChild(1).GetComponent<UILabel>().text = null; //Change Text to Blank
			rewards[2].GetComponent<UISprite>().color = Color.gray;
			rewards[3].GetComponent<UILabel>().color = Color.gray;
			
			if (PlayerPrefs.HasKey("TotalKills"))
			{
				float kills = PlayerPrefs.GetInt("TotalKills");
				// Example: 250 kills / 1,000 = 0.25 of the bar.
				progressBar[1].sliderValue = kills/1000;
			}
			else
			{
				progressBar[1].sliderValue = 0;
			}
		}
		
		//Challenge 3
		if (challenge[2]) //If a player completes the Challenge
		{
			iconSprite[2].color = Color.white; //Color Completed Challenge Icon White
			progressBar[2].sliderValue = 1;		//Show full progressBar
			//Check if the player has claimed the voidScale
			if (!PlayerPrefs.HasKey("ChallengeReward2"))
			{
				rewardButtons[2].collider.enabled = true; //Enable Claim Button
				rewardButtons[2].transform.GetChild(0).GetComponent<UISprite>().color = Color.white;
				rewardButtons[2].transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("challenge5"); //Change Text to Claim
				rewardButtons[2].transform.GetChild(1).GetComponent<UILabel>().color = Color.white;
				rewards[4].GetComponent<UISprite>().color = Color.white;
				rewards[5].GetComponent<UILabel>().color = Color.white;
			}
			else
			{
				rewardButtons[2].collider.enabled = false; //Disable Claim Button
				rewardButtons[2].transform.GetChild(0).GetComponent<UISprite>().color = Color.gray;
				rewardButtons[2].transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("challenge6"); //Change Text to Claimed
				rewardButtons[2].transform.GetChild(1).GetComponent<UILabel>().color = Color.gray;
				rewards[4].GetComponent<UISprite>().color = Color.gray;
				rewards[5].GetComponent<UILabel>().color = Color.gray;
			}
		}
		else //If a player hasn't completed a challenge
		{
			iconSprite[2].color = Color.gray; //Color Challenge Icon Gray
			rewardButtons[2].collider.enabled = false; //Disable Claim Button
			rewardButtons[2].transform.GetChild(0).GetComponent<UISprite>().color = Color.gray;
			rewardButtons[2].transform.GetChild(1).GetComponent<UILabel>().text = null; //Change Text to Blank
			rewards[4].GetComponent<UISprite>().color = Color.gray;
			rewards[5].GetComponent<UILabel>().color = Color.gray;
			
			if (PlayerPrefs.HasKey("TotalGames"))
			{
				float games = PlayerPrefs.GetInt("TotalGames");
				// Example: 40 games / 1,000 = 0.04 of the bar.
				progressBar[2].sliderValue = games/1000;
			}
			else
			{
				progressBar[2].sliderValue = 0;
			}
		}
		
		//Challenge 4
		if (challenge[3]) //If a player completes the Challenge
		{
			iconSprite[3].color = Color.white; //Color Completed Challenge Icon White
			progressBar[3].sliderValue = 1;		//Show full progressBar
			//Check if the player has claimed the voidScale
			if (!PlayerPrefs.HasKey("ChallengeReward3"))
			{
				rewardButtons[3].collider.enabled = true; //Enable Claim Button
				rewardButtons[3].transform.GetChild(0).GetComponent<UISprite>().color = Color.white;
				rewardButtons[3].transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("challenge5"); //Change Text to Claim
				rewardButtons[3].transform.GetChild(1).GetComponent<UILabel>().color = Color.white;
				rewards[6].GetComponent<UISprite>().color = Color.white;
				rewards[7].GetComponent<UILabel>().color = Color.white;
			}
			else
			{
				rewardButtons[3].collider.enabled = false; //Disable Claim Button
				rewardButtons[3].transform.GetChild(0).GetComponent<UISprite>().color = Color.gray;
				rewardButtons[3].transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("challenge6"); //Change Text to Claimed
				rewardButtons[3].transform.GetChild(1).GetComponent<UILabel>().color = Color.gray;
				rewards[6].GetComponent<UISprite>().color = Color.gray;
				rewards[7].GetComponent<UILabel>().color = Color.gray;
			}
		}
		else //If a player hasn't completed a challenge
		{
			iconSprite[3].color = Color.gray; //Color Challenge Icon Gray
			rewardButtons[3].collider.enabled = false; //Disable Claim Button
			rewardButtons[3].transform.GetChild(0).GetComponent<UISprite>().color = Color.gray;
			rewardButtons[3].transform.GetChild(1).GetComponent<UILabel>().text = null; //Change Text to Blank
			rewards[6].GetComponent<UISprite>().color = Color.gray;
			rewards[7].GetComponent<UILabel>().color = Color.gray;
			
			// Ties go to Sting. The bar follows the character with more armor pieces.
			if (armorA >= armorB)
			{
				// The bar is one step ahead of the count: 0 pieces show .33 and 1 piece shows .66.
				// Case 2 can only be reached if both counts are 2. Any other value leaves the bar
				// as it was.
				switch (armorA)
				{
					case 0:
						progressBar[3].sliderValue = .33f;
						break;
					case 1:
						progressBar[3].sliderValue = .66f;
						break;
					case 2:
						progressBar[3].sliderValue = 1;
						break;
				}
			}
			else
			{
				switch (armorB)
				{
					case 0:
						progressBar[3].sliderValue = .33f;
						break;
					case 1:
						progressBar[3].sliderValue = .66f;
						break;
					case 2:
						progressBar[3].sliderValue = 1;
						break;
				}
			}
		}
		
		//Challenge 5
		if (challenge[4]) //If a player completes the Challenge
		{
			iconSprite[4].color = Color.white; //Color Completed Challenge Icon White
			progressBar[4].sliderValue = 1;		//Show full progressBar
			//Check if the player has claimed the voidScale
			if (!PlayerPrefs.HasKey("ChallengeReward4"))
			{
				rewardButtons[4].collider.enabled = true; //Enable Claim Button
				rewardButtons[4].transform.GetChild(0).GetComponent<UISprite>().color = Color.white;
				rewardButtons[4].transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("challenge5"); //Change Text to Claim
				rewardButtons[4].transform.GetChild(1).GetComponent<UILabel>().color = Color.white;
				rewards[8].GetComponent<UISprite>().color = Color.white;
				rewards[9].GetComponent<UILabel>().color = Color.white;
			}
			else
			{
				rewardButtons[4].collider.enabled = false; //Disable Claim Button
				rewardButtons[4].transform.GetChild(0).GetComponent<UISprite>().color = Color.gray;
				rewardButtons[4].transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("challenge6"); //Change Text to Claimed
				rewardButtons[4].transform.GetChild(1).GetComponent<UILabel>().color = Color.gray;
				rewards[8].GetComponent<UISprite>().color = Color.gray;
				rewards[9].GetComponent<UILabel>().color = Color.gray;
			}
		}
		else //If a player hasn't completed a challenge
		{
			iconSprite[4].color = Color.gray; //Color Challenge Icon Gray
			rewardButtons[4].collider.enabled = false; //Disable Claim Button
			rewardButtons[4].transform.GetChild(0).GetComponent<UISprite>().color = Color.gray;
			rewardButtons[4].transform.GetChild(1).GetComponent<UILabel>().text = null; //Change Text to Blank
			rewards[8].GetComponent<UISprite>().color = Color.gray;
			rewards[9].GetComponent<UILabel>().color = Color.gray;
			
			// Ties go to Sting, as in the armor bar.
			if (weaponA >= weaponB)
			{
				// The bar is roughly (count + 1) / 6, so 0 weapons show .16 and 4 weapons show
				// .83. Five weapons means the challenge is complete, so there is no case for it
				// here.
				switch (weaponA)
				{
					case 0:
						progressBar[4].sliderValue = .16f;
						break;
					case 1:
						progressBar[4].sliderValue = .33f;
						break;
					case 2:
						progressBar[4].sliderValue = .50f;
						break;
					case 3:
						progressBar[4].sliderValue = .66f;
						break;
					case 4:
						progressBar[4].sliderValue = .83f;
						break;
				}
			}
			else
			{
				switch (weaponB)
				{
					case 0:
						progressBar[4].sliderValue = .16f;
						break;
					case 1:
						progressBar[4].sliderValue = .33f;
						break;
					case 2:
						progressBar[4].sliderValue = .50f;
						break;
					case 3:
						progressBar[4].sliderValue = .66f;
						break;
					case 4:
						progressBar[4].sliderValue = .83f;
						break;
				}
			}
		}
		
		//Challenge 6
		if (challenge[5]) //If a player completes the Challenge
		{
			iconSprite[5].color = Color.white; //Color Completed Challenge Icon White
			progressBar[5].sliderValue = 1;		//Show full progressBar
			//Check if the player has claimed the voidScale
			if (!PlayerPrefs.HasKey("ChallengeReward5"))
			{
				rewardButtons[5].collider.enabled = true; //Enable Claim Button
				rewardButtons[5].transform.GetChild(0).GetComponent<UISprite>().color = Color.white;
				rewardButtons[5].transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("challenge5"); //Change Text to Claim
				rewardButtons[5].transform.GetChild(1).GetComponent<UILabel>().color = Color.white;
				rewards[10].GetComponent<UISprite>().color = Color.white;
				rewards[11].GetComponent<UILabel>().color = Color.white;
			}
			else
			{
				rewardButtons[5].collider.enabled = false; //Disable Claim Button
				rewardButtons[5].transform.GetChild(0).GetComponent<UISprite>().color = Color.gray;
				rewardButtons[5].transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("challenge6"); //Change Text to Claimed
				rewardButtons[5].transform.GetChild(1).GetComponent<UILabel>().color = Color.gray;
				rewards[10].GetComponent<UISprite>().color = Color.gray;
				rewards[11].GetComponent<UILabel>().color = Color.gray;
			}
		}
		else //If a player hasn't completed a challenge
		{
			iconSprite[5].color = Color.gray; //Color Challenge Icon Gray
			rewardButtons[5].collider.enabled = false; //Disable Claim Button
			rewardButtons[5].transform.GetChild(0).GetComponent<UISprite>().color = Color.gray;
			rewardButtons[5].transform.GetChild(1).GetComponent<UILabel>().text = null; //Change Text to Blank
			rewards[10].GetComponent<UISprite>().color = Color.gray;
			rewards[11].GetComponent<UILabel>().color = Color.gray;
			
			// Half the bar means exactly one of the two character keys exists. With neither key,
			// the bar keeps its previous value.
			if (PlayerPrefs.HasKey("Sting") && !PlayerPrefs.HasKey("Lioness") || PlayerPrefs.HasKey("Lioness") && !PlayerPrefs.HasKey("Sting"))
			{
				progressBar[5].sliderValue = .50f;
			}
		}
		
		//Challenge 7
		if (challenge[6]) //If a player completes the Challenge
		{
			iconSprite[6].color = Color.white; //Color Completed Challenge Icon White
			progressBar[6].sliderValue = 1;		//Show full progressBar
			//Check if the player has claimed the voidScale
			if (!PlayerPrefs.HasKey("ChallengeReward6"))
			{
				rewardButtons[6].collider.enabled = true; //Enable Claim Button
				rewardButtons[6].transform.GetChild(0).GetComponent<UISprite>().color = Color.white;
				rewardButtons[6].transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("challenge5"); //Change Text to Claim
				rewardButtons[6].transform.GetChild(1).GetComponent<UILabel>().color = Color.white;
				rewards[12].GetComponent<UISprite>().color = Color.white;
				rewards[13].GetComponent<UILabel>().color = Color.white;
			}
			else
			{
				rewardButtons[6].collider.enabled = false; //Disable Claim Button
				rewardButtons[6].transform.GetChild(0).GetComponent<UISprite>().color = Color.gray;
				rewardButtons[6].transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("challenge6"); //Change Text to Claimed
				rewardButtons[6].transform.GetChild(1).GetComponent<UILabel>().color = Color.gray;
				rewards[12].GetComponent<UISprite>().color = Color.gray;
				rewards[13].GetComponent<UILabel>().color = Color.gray;
			}
		}
		else //If a player hasn't completed a challenge
		{
			iconSprite[6].color = Color.gray; //Color Challenge Icon Gray
			rewardButtons[6].collider.enabled = false; //Disable Claim Button
			rewardButtons[6].transform.GetChild(0).GetComponent<UISprite>().color = Color.gray;
			rewardButtons[6].transform.GetChild(1).GetComponent<UILabel>().text = null; //Change Text to Blank
			rewards[12].GetComponent<UISprite>().color = Color.gray;
			rewards[13].GetComponent<UILabel>().color = Color.gray;
			
			// Reads the level of the active player only, not the higher of the two. The key is
			// built as "Level_" plus activePlayer. GetInt returns 0 for a missing key.
			switch (PlayerPrefs.GetInt("Level_" + GameManager.instance.activePlayer))
			{
				// The bar shows level / 10, so level 4 shows .40. A level of 0, or 10 and above,
				// matches no case and leaves the bar as it was.
				case 1:
					progressBar[6].sliderValue = .10f;
					break;
				
				case 2:
					progressBar[6].sliderValue = .20f;
					break;
					
				case 3:
					progressBar[6].sliderValue = .30f;
					break;
					
				case 4:
					progressBar[6].sliderValue = .40f;
					break;
					
				case 5:
					progressBar[6].sliderValue = .50f;
					break;
					
				case 6:
					progressBar[6].sliderValue = .60f;
					break;
					
				case 7:
					progressBar[6].sliderValue = .70f;
					break;
					
				case 8:
					progressBar[6].sliderValue = .80f;
					break;
					
				case 9:
					progressBar[6].sliderValue = .90f;
					break;
			}
		}
		
		//Challenge 8
		if (challenge[7]) //If a player completes the Challenge
		{
			iconSprite[7].color = Color.white; //Color Completed Challenge Icon White
			progressBar[7].sliderValue = 1;		//Show full progressBar
			//Check if the player has claimed the voidScale
			if (!PlayerPrefs.HasKey("ChallengeReward7"))
			{
				rewardButtons[7].collider.enabled = true; //Enable Claim Button
				rewardButtons[7].transform.GetChild(0).GetComponent<UISprite>().color = Color.white;
				rewardButtons[7].transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("challenge5"); //Change Text to Claim
				rewardButtons[7].transform.GetChild(1).GetComponent<UILabel>().color = Color.white;
				rewards[14].GetComponent<UISprite>().color = Color.white;
				rewards[15].GetComponent<UILabel>().color = Color.white;
			}
			else
			{
				rewardButtons[7].collider.enabled = false; //Disable Claim Button
				rewardButtons[7].transform.GetChild(0).GetComponent<UISprite>().color = Color.gray;
				rewardButtons[7].transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("challenge6"); //Change Text to Claimed
				rewardButtons[7].transform.GetChild(1).GetComponent<UILabel>().color = Color.gray;
				rewards[14].GetComponent<UISprite>().color = Color.gray;
				rewards[15].GetComponent<UILabel>().color = Color.gray;
			}
		}
		else //If a player hasn't completed a challenge
		{
			iconSprite[7].color = Color.gray; //Color Challenge Icon Gray		
			rewardButtons[7].collider.enabled = false; //Disable Claim Button
			rewardButtons[7].transform.GetChild(0).GetComponent<UISprite>().color = Color.gray;
			rewardButtons[7].transform.GetChild(1).GetComponent<UILabel>().text = null; //Change Text to Blank
			rewards[14].GetComponent<UISprite>().color = Color.gray;
			rewards[15].GetComponent<UILabel>().color = Color.gray;
			
			// The bar is (count + 1) × .165, so 0 abilities show .165 and 4 show .825. A count of
			// 5 means the challenge is complete, so there is no case for it.
			switch (abilityCount)
			{
				case 0:
					progressBar[7].sliderValue = .165f;
					break;
				
				case 1:
					progressBar[7].sliderValue = .33f;
					break;
					
				case 2:
					progressBar[7].sliderValue = .495f;
					break;
					
				case 3:
					progressBar[7].sliderValue = .66f;
					break;
					
				case 4:
					progressBar[7].sliderValue = .825f;
					break;
			}
		}
		
		//Challenge 9
		if (challenge[8]) //If a player completes the Challenge
		{
			iconSprite[8].color = Color.white; //Color Completed Challenge Icon White
			progressBar[8].sliderValue = 1;		//Show full progressBar
			//Check if the player has claimed the voidScale
			if (!PlayerPrefs.HasKey("ChallengeReward8"))
			{
				rewardButtons[8].collider.enabled = true; //Enable Claim Button
				rewardButtons[8].transform.GetChild(0).GetComponent<UISprite>().color = Color.white;
				rewardButtons[8].transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("challenge5"); //Change Text to Claim
				rewardButtons[8].transform.GetChild(1).GetComponent<UILabel>().color = Color.white;
				rewards[16].GetComponent<UISprite>().color = Color.white;
				rewards[17].GetComponent<UILabel>().color = Color.white;
			}
			else
			{
				rewardButtons[8].collider.enabled = false; //Disable Claim Button
				rewardButtons[8].transform.GetChild(0).GetComponent<UISprite>().color = Color.gray;
				rewardButtons[8].transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("challenge6"); //Change Text to Claimed
				rewardButtons[8].transform.GetChild(1).GetComponent<UILabel>().color = Color.gray;
				rewards[16].GetComponent<UISprite>().color = Color.gray;
				rewards[17].GetComponent<UILabel>().color = Color.gray;
			}
		}
		else //If a player hasn't completed a challenge
		{
			iconSprite[8].color = Color.gray; //Color Challenge Icon Gray
			rewardButtons[8].collider.enabled = false; //Disable Claim Button
			rewardButtons[8].transform.GetChild(0).GetComponent<UISprite>().color = Color.gray;
			rewardButtons[8].transform.GetChild(1).GetComponent<UILabel>().text = null; //Change Text to Blank
			rewards[16].GetComponent<UISprite>().color = Color.gray;
			rewards[17].GetComponent<UILabel>().color = Color.gray;
			
			if (PlayerPrefs.HasKey("TotalKills"))
			{
				float kills = PlayerPrefs.GetInt("TotalKills");
				// Example: 2,500 kills / 10,000 = 0.25 of the bar.
				progressBar[8].sliderValue = kills/10000;
			}
			else
			{
				progressBar[8].sliderValue = 0;
			}
		}
		
		//Challenge 10
		if (challenge[9]) //If a player completes the Challenge
		{
			iconSprite[9].color = Color.white; //Color Completed Challenge Icon White
			progressBar[9].sliderValue = 1;		//Show full progressBar
			//Check if the player has claimed the voidScale
			if (!PlayerPrefs.HasKey("ChallengeReward9"))
			{
				rewardButtons[9].collider.enabled = true; //Enable Claim Button
				rewardButtons[9].transform.GetChild(0).GetComponent<UISprite>().color = Color.white;
				rewardButtons[9].transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("challenge5"); //Change Text to Claim
				rewardButtons[9].transform.GetChild(1).GetComponent<UILabel>().color = Color.white;
				rewards[18].GetComponent<UISprite>().color = Color.white;
				rewards[19].GetComponent<UILabel>().color = Color.white;
			}
			else
			{
				rewardButtons[9].collider.enabled = false; //Disable Claim Button
				rewardButtons[9].transform.GetChild(0).GetComponent<UISprite>().color = Color.gray;
				rewardButtons[9].transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("challenge6"); //Change Text to Claimed
				rewardButtons[9].transform.GetChild(1).GetComponent<UILabel>().color = Color.gray;
				rewards[18].GetComponent<UISprite>().color = Color.gray;
				rewards[19].GetComponent<UILabel>().color = Color.gray;
			}
		}
		else //If a player hasn't completed a challenge
		{
			iconSprite[9].color = Color.gray; //Color Challenge Icon Gray
			rewardButtons[9].collider.enabled = false; //Disable Claim Button
			rewardButtons[9].transform.GetChild(0).GetComponent<UISprite>().color = Color.gray;
			rewardButtons[9].transform.GetChild(1).GetComponent<UILabel>().text = null; //Change Text to Blank
			rewards[18].GetComponent<UISprite>().color = Color.gray;
			rewards[19].GetComponent<UILabel>().color = Color.gray;
			
		    if (PlayerPrefs.HasKey("ChallengeScore"))
			{
				float score = PlayerPrefs.GetInt("ChallengeScore");
				// Example: 10,000,000 points / 100,000,000 = 0.1 of the bar. The same score
				// completes Challenge 1 but shows only a tenth here.
				progressBar[9].sliderValue = score/100000000;
			}
			else
			{
				progressBar[9].sliderValue = 0;
			}
		}
		
		//Challenge 11
		if (challenge[10]) //If a player completes the Challenge
		{
			iconSprite[10].color = Color.white; //Color Completed Challenge Icon White
			progressBar[10].sliderValue = 1;		//Show full progressBar
			//Check if the player has claimed the voidScale
			if (!PlayerPrefs.HasKey("ChallengeReward10"))
			{
				rewardButtons[10].collider.enabled = true; //Enable Claim Button
				rewardButtons[10].transform.GetChild(0).GetComponent<UISprite>().color = Color.white;
				rewardButtons[10].transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("challenge5"); //Change Text to Claim
				rewardButtons[10].transform.GetChild(1).GetComponent<UILabel>().color = Color.white;
				rewards[20].GetComponent<UISprite>().color = Color.white;
				rewards[21].GetComponent<UILabel>().color = Color.white;
			}
			else
			{
				rewardButtons[10].collider.enabled = false; //Disable Claim Button
				rewardButtons[10].transform.GetChild(0).GetComponent<UISprite>().color = Color.gray;
				rewardButtons[10].transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("challenge6"); //Change Text to Claimed
				rewardButtons[10].transform.GetChild(1).GetComponent<UILabel>().color = Color.gray;
				rewards[20].GetComponent<UISprite>().color = Color.gray;
				rewards[21].GetComponent<UILabel>().color = Color.gray;
			}
		}
		else //If a player hasn't completed a challenge
		{
			iconSprite[10].color = Color.gray; //Color Challenge Icon Gray
			rewardButtons[10].collider.enabled = false; //Disable Claim Button
			rewardButtons[10].transform.GetChild(0).GetComponent<UISprite>().color = Color.gray;
			rewardButtons[10].transform.GetChild(1).GetComponent<UILabel>().text = null; //Change Text to Blank
			rewards[20].GetComponent<UISprite>().color = Color.gray;
			rewards[21].GetComponent<UILabel>().color = Color.gray;
			
			// challenge[10] is set from this same key. This branch only runs when that flag is
			// false, so this branch can show a full bar only if the flag and the key are out of
			// step.
			if (PlayerPrefs.HasKey("KillNimus"))
			{
				progressBar[10].sliderValue = 1;
			}
			else
			{
				progressBar[10].sliderValue = 0;
			}
		}

		//Challenge 12
		if (challenge[11]) //If a player completes the Challenge
		{
			iconSprite[11].color = Color.white; //Color Completed Challenge Icon White
			progressBar[11].sliderValue = 1;		//Show full progressBar
			//Check if the player has claimed the voidScale
			if (!PlayerPrefs.HasKey("ChallengeReward11"))
			{
				rewardButtons[11].collider.enabled = true; //Enable Claim Button
				rewardButtons[11].transform.GetChild(0).GetComponent<UISprite>().color = Color.white;
				rewardButtons[11].transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("challenge5"); //Change Text to Claim
				rewardButtons[11].transform.GetChild(1).GetComponent<UILabel>().color = Color.white;
				rewards[22].GetComponent<UISprite>().color = Color.white;
				rewards[23].GetComponent<UILabel>().color = Color.white;
			}
			else
			{
				rewardButtons[11].collider.enabled = false; //Disable Claim Button
				rewardButtons[11].transform.GetChild(0).GetComponent<UISprite>().color = Color.gray;
				rewardButtons[11].transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("challenge6"); //Change Text to Claimed
				rewardButtons[11].transform.GetChild(1).GetComponent<UILabel>().color = Color.gray;
				rewards[22].GetComponent<UISprite>().color = Color.gray;
				rewards[23].GetComponent<UILabel>().color = Color.gray;
			}
		}
		else //If a player hasn't completed a challenge
		{
			iconSprite[11].color = Color.gray; //Color Challenge Icon Gray
			// The stage challenges have no partial progress. They are all or nothing, so the bar
			// is cleared here.
			progressBar[11].sliderValue = 0;	//Not Completed - Progress Bar = 0;
			rewardButtons[11].collider.enabled = false; //Disable Claim Button
			rewardButtons[11].transform.GetChild(0).GetComponent<UISprite>().color = Color.gray;
			rewardButtons[11].transform.GetChild(1).GetComponent<UILabel>().text = null; //Change Text to Blank
			rewards[22].GetComponent<UISprite>().color = Color.gray;
			rewards[23].GetComponent<UILabel>().color = Color.gray;
		}
		
		//Challenge 13
		if (challenge[12]) //If a player completes the Challenge
		{
			iconSprite[12].color = Color.white; //Color Completed Challenge Icon White
			progressBar[12].sliderValue = 1;		//Show full progressBar
			//Check if the player has claimed the voidScale
			if (!PlayerPrefs.HasKey("ChallengeReward12"))
			{
				rewardButtons[12].collider.enabled = true; //Enable Claim Button
				rewardButtons[12].transform.GetChild(0).GetComponent<UISprite>().color = Color.white;
				rewardButtons[12].transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("challenge5"); //Change Text to Claim
				rewardButtons[12].transform.GetChild(1).GetComponent<UILabel>().color = Color.white;
				rewards[24].GetComponent<UISprite>().color = Color.white;
				rewards[25].GetComponent<UILabel>().color = Color.white;
			}
			else
			{
				rewardButtons[12].collider.enabled = false; //Disable Claim Button
				rewardButtons[12].transform.GetChild(0).GetComponent<UISprite>().color = Color.gray;
				rewardButtons[12].transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("challenge6"); //Change Text to Claimed
				rewardButtons[12].transform.GetChild(1).GetComponent<UILabel>().color = Color.gray;
				rewards[24].GetComponent<UISprite>().color = Color.gray;
				rewards[25].GetComponent<UILabel>().color = Color.gray;
			}
		}
		else //If a player hasn't completed a challenge
		{
			iconSprite[12].color = Color.gray; //Color Challenge Icon Gray
			progressBar[12].sliderValue = 0; //Not Completed - Progress Bar = 0;
			rewardButtons[12].collider.enabled = false; //Disable Claim Button
			rewardButtons[12].transform.GetChild(0).GetComponent<UISprite>().color = Color.gray;
			rewardButtons[12].transform.GetChild(1).GetComponent<UILabel>().text = null; //Change Text to Blank
			rewards[24].GetComponent<UISprite>().color = Color.gray;
			rewards[25].GetComponent<UILabel>().color = Color.gray;
		}
		
		//Challenge 14
		if (challenge[13]) //If a player completes the Challenge
		{
			iconSprite[13].color = Color.white; //Color Completed Challenge Icon White
			progressBar[13].sliderValue = 1;		//Show full progressBar
			//Check if the player has claimed the voidScale
			if (!PlayerPrefs.HasKey("ChallengeReward13"))
			{
				rewardButtons[13].collider.enabled = true; //Enable Claim Button
				rewardButtons[13].transform.GetChild(0).GetComponent<UISprite>().color = Color.white;
				rewardButtons[13].transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("challenge5"); //Change Text to Claim
				rewardButtons[13].transform.GetChild(1).GetComponent<UILabel>().color = Color.white;
				rewards[26].GetComponent<UISprite>().color = Color.white;
				rewards[27].GetComponent<UILabel>().color = Color.white;
			}
			else
			{
				rewardButtons[13].collider.enabled = false; //Disable Claim Button
				rewardButtons[13].transform.GetChild(0).GetComponent<UISprite>().color = Color.gray;
				rewardButtons[13].transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("challenge6"); //Change Text to Claimed
				rewardButtons[13].transform.GetChild(1).GetComponent<UILabel>().color = Color.gray;
				rewards[26].GetComponent<UISprite>().color = Color.gray;
				rewards[27].GetComponent<UILabel>().color = Color.gray;
			}
		}
		else //If a player hasn't completed a challenge
		{
			iconSprite[13].color = Color.gray; //Color Challenge Icon Gray
			progressBar[13].sliderValue = 0; //Not Completed - Progress Bar = 0;
			rewardButtons[13].collider.enabled = false; //Disable Claim Button
			rewardButtons[13].transform.GetChild(0).GetComponent<UISprite>().color = Color.gray;
			rewardButtons[13].transform.GetChild(1).GetComponent<UILabel>().text = null; //Change Text to Blank
			rewards[26].GetComponent<UISprite>().color = Color.gray;
			rewards[27].GetComponent<UILabel>().color = Color.gray;
		}
		
		//Challenge 15
		if (challenge[14]) //If a player completes the Challenge
		{
			iconSprite[14].color = Color.white; //Color Completed Challenge Icon White
			progressBar[14].sliderValue = 1;		//Show full progressBar
			//Check if the player has claimed the voidScale
			if (!PlayerPrefs.HasKey("ChallengeReward14"))
			{
				rewardButtons[14].collider.enabled = true; //Enable Claim Button
				rewardButtons[14].transform.GetChild(0).GetComponent<UISprite>().color = Color.white;
				rewardButtons[14].transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("challenge5"); //Change Text to Claim
				rewardButtons[14].transform.GetChild(1).GetComponent<UILabel>().color = Color.white;
				rewards[28].GetComponent<UISprite>().color = Color.white;
				rewards[29].GetComponent<UILabel>().color = Color.white;
			}
			else
			{
				rewardButtons[14].collider.enabled = false; //Disable Claim Button
				rewardButtons[14].transform.GetChild(0).GetComponent<UISprite>().color = Color.gray;
				rewardButtons[14].transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("challenge6"); //Change Text to Claimed
				rewardButtons[14].transform.GetChild(1).GetComponent<UILabel>().color = Color.gray;
				rewards[28].GetComponent<UISprite>().color = Color.gray;
				rewards[29].GetComponent<UILabel>().color = Color.gray;
			}
		}
		else //If a player hasn't completed a challenge
		{
			iconSprite[14].color = Color.gray; //Color Challenge Icon Gray
			progressBar[14].sliderValue = 0; //Not Completed - Progress Bar = 0;
			rewardButtons[14].collider.enabled = false; //Disable Claim Button
			rewardButtons[14].transform.GetChild(0).GetComponent<UISprite>().color = Color.gray;
			rewardButtons[14].transform.GetChild(1).GetComponent<UILabel>().text = null; //Change Text to Blank
			rewards[28].GetComponent<UISprite>().color = Color.gray;
			rewards[29].GetComponent<UILabel>().color = Color.gray;
		}
		
		//Challenge 16
		if (challenge[15]) //If a player completes the Challenge
		{
			iconSprite[15].color = Color.white; //Color Completed Challenge Icon White
			progressBar[15].sliderValue = 1;		//Show full progressBar
			//Check if the player has claimed the voidScale
			if (!PlayerPrefs.HasKey("ChallengeReward15"))
			{
				rewardButtons[15].collider.enabled = true; //Enable Claim Button
				rewardButtons[15].transform.GetChild(0).GetComponent<UISprite>().color = Color.white;
				rewardButtons[15].transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("challenge5"); //Change Text to Claim
				rewardButtons[15].transform.GetChild(1).GetComponent<UILabel>().color = Color.white;
				rewards[30].GetComponent<UISprite>().color = Color.white;
				rewards[31].GetComponent<UILabel>().color = Color.white;
			}
			else
			{
				rewardButtons[15].collider.enabled = false; //Disable Claim Button
				rewardButtons[15].transform.GetChild(0).GetComponent<UISprite>().color = Color.gray;
				rewardButtons[15].transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("challenge6"); //Change Text to Claimed
				rewardButtons[15].transform.GetChild(1).GetComponent<UILabel>().color = Color.gray;
				rewards[30].GetComponent<UISprite>().color = Color.gray;
				rewards[31].GetComponent<UILabel>().color = Color.gray;
			}
		}
		else //If a player hasn't completed a challenge
		{
			iconSprite[15].color = Color.gray; //Color Challenge Icon Gray
			progressBar[15].sliderValue = 0; //Not Completed - Progress Bar = 0;
			rewardButtons[15].collider.enabled = false; //Disable Claim Button
			rewardButtons[15].transform.GetChild(0).GetComponent<UISprite>().color = Color.gray;
			rewardButtons[15].transform.GetChild(1).GetComponent<UILabel>().text = null; //Change Text to Blank
			rewards[30].GetComponent<UISprite>().color = Color.gray;
			rewards[31].GetComponent<UILabel>().color = Color.gray;
		}
		
		//Challenge 17
		if (challenge[16]) //If a player completes the Challenge
		{
			iconSprite[16].color = Color.white; //Color Completed Challenge Icon White
			progressBar[16].sliderValue = 1;		//Show full progressBar
			//Check if the player has claimed the voidScale
			if (!PlayerPrefs.HasKey("ChallengeReward16"))
			{
				rewardButtons[16].collider.enabled = true; //Enable Claim Button
				rewardButtons[16].transform.GetChild(0).GetComponent<UISprite>().color = Color.white;
				rewardButtons[16].transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("challenge5"); //Change Text to Claim
				rewardButtons[16].transform.GetChild(1).GetComponent<UILabel>().color = Color.white;
				rewards[32].GetComponent<UISprite>().color = Color.white;
				rewards[33].GetComponent<UILabel>().color = Color.white;
			}
			else
			{
				rewardButtons[16].collider.enabled = false; //Disable Claim Button
				rewardButtons[16].transform.GetChild(0).GetComponent<UISprite>().color = Color.gray;
				rewardButtons[16].transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("challenge6"); //Change Text to Claimed
				rewardButtons[16].transform.GetChild(1).GetComponent<UILabel>().color = Color.gray;
				rewards[32].GetComponent<UISprite>().color = Color.gray;
				rewards[33].GetComponent<UILabel>().color = Color.gray;
			}
		}
		else //If a player hasn't completed a challenge
		{
			iconSprite[16].color = Color.gray; //Color Challenge Icon Gray
			progressBar[16].sliderValue = 0; //Not Completed - Progress Bar = 0;
			rewardButtons[16].collider.enabled = false; //Disable Claim Button
			rewardButtons[16].transform.GetChild(0).GetComponent<UISprite>().color = Color.gray;
			rewardButtons[16].transform.GetChild(1).GetComponent<UILabel>().text = null; //Change Text to Blank
			rewards[32].GetComponent<UISprite>().color = Color.gray;
			rewards[33].GetComponent<UILabel>().color = Color.gray;
		}
		
		//Challenge 18
		if (challenge[17]) //If a player completes the Challenge
		{
			iconSprite[17].color = Color.white; //Color Completed Challenge Icon White
			progressBar[17].sliderValue = 1;		//Show full progressBar
			//Check if the player has claimed the voidScale
			if (!PlayerPrefs.HasKey("ChallengeReward17"))
			{
				rewardButtons[17].collider.enabled = true; //Enable Claim Button
				rewardButtons[17].transform.GetChild(0).GetComponent<UISprite>().color = Color.white;
				rewardButtons[17].transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("challenge5"); //Change Text to Claim
				rewardButtons[17].transform.GetChild(1).GetComponent<UILabel>().color = Color.white;
				rewards[34].GetComponent<UISprite>().color = Color.white;
				rewards[35].GetComponent<UILabel>().color = Color.white;
			}
			else
			{
				rewardButtons[17].collider.enabled = false; //Disable Claim Button
				rewardButtons[17].transform.GetChild(0).GetComponent<UISprite>().color = Color.gray;
				rewardButtons[17].transform.GetChild(1).GetComponent<UILabel>().text = Localization.instance.Get("challenge6"); //Change Text to Claimed
				rewardButtons[17].transform.GetChild(1).GetComponent<UILabel>().color = Color.gray;
				rewards[34].GetComponent<UISprite>().color = Color.gray;
				rewards[35].GetComponent<UILabel>().color = Color.gray;
			}
		}
		else //If a player hasn't completed a challenge
		{
			iconSprite[17].color = Color.gray; //Color Challenge Icon Gray
			progressBar[17].sliderValue = 0; //Not Completed - Progress Bar = 0;
			rewardButtons[17].collider.enabled = false; //Disable Claim Button
			rewardButtons[17].transform.GetChild(0).GetComponent<UISprite>().color = Color.gray;
			rewardButtons[17].transform.GetChild(1).GetComponent<UILabel>().text = null; //Change Text to Blank
			rewards[34].GetComponent<UISprite>().color = Color.gray;
			rewards[35].GetComponent<UILabel>().color = Color.gray;
		}
	}
	
	/// <summary>
	/// Shows the challenge arrow when any completed challenge has no ChallengeReward&lt;i&gt; key
	/// yet, meaning a reward is waiting to be claimed. Otherwise the arrow is hidden.
	/// </summary>
	public void DetermineMenu()
	{
		// Short-circuits at the first unclaimed completed challenge. The flags come from the last
		// Initialize call, so run Initialize first for an up-to-date answer.
		if ((challenge[0] && !PlayerPrefs.HasKey("ChallengeReward0")) ||
			(challenge[1] && !PlayerPrefs.HasKey("ChallengeReward1")) ||
			(challenge[2] && !PlayerPrefs.HasKey("ChallengeReward2")) ||
			(challenge[3] && !PlayerPrefs.HasKey("ChallengeReward3")) ||
			(challenge[4] && !PlayerPrefs.HasKey("ChallengeReward4")) ||
			(challenge[5] && !PlayerPrefs.HasKey("ChallengeReward5")) ||
			(challenge[6] && !PlayerPrefs.HasKey("ChallengeReward6")) ||
			(challenge[7] && !PlayerPrefs.HasKey("ChallengeReward7")) ||
			(challenge[8] && !PlayerPrefs.HasKey("ChallengeReward8")) ||
			(challenge[9] && !PlayerPrefs.HasKey("ChallengeReward9")) ||
			(challenge[10] && !PlayerPrefs.HasKey("ChallengeReward10")) ||
			(challenge[11] && !PlayerPrefs.HasKey("ChallengeReward11")) ||
			(challenge[12] && !PlayerPrefs.HasKey("ChallengeReward12")) ||
			(challenge[13] && !PlayerPrefs.HasKey("ChallengeReward13")) ||
			(challenge[14] && !PlayerPrefs.HasKey("ChallengeReward14")) ||
			(challenge[15] && !PlayerPrefs.HasKey("ChallengeReward15")) ||
			(challenge[16] && !PlayerPrefs.HasKey("ChallengeReward16")) ||
			(challenge[17] && !PlayerPrefs.HasKey("ChallengeReward17")))
		{
			// Assumes challengeArrow is assigned, or this throws.
			challengeArrow.SetActive(true);
		}
		else
		{
			challengeArrow.SetActive(false);
		}
	}
}
