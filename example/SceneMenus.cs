using System.Collections.Generic;
using UnityEngine;

public static partial class Scene
{
	/// <summary>
	/// Scene 1's menus: the UI root with UIManager and the menu managers, the panels of
	/// UIManager.UIPanels with the buttons (named as the cases of their scripts), labels and widgets
	/// that the code finds or reads, each in the panel where it shows, the UI fields of the world's
	/// managers, the hero's armor and weapon models that UIManager equips, and "PlayerChoose".
	/// </summary>
	static void Menus()
	{
		GameObject root = Make("UI Root").At(0, 0, -4000);
		UIManager ui = root.AddComponent<UIManager>();
		ChallengesManager challenges = root.AddComponent<ChallengesManager>();
		IAP_Manager iap = root.AddComponent<IAP_Manager>();
		FreeOffersManager offers = root.AddComponent<FreeOffersManager>();
		root.AddComponent<GameCenterAchievements>();
		// Scene 0's Localization and PluginsManager are used when they were kept; PluginsManager keeps itself.
		Once<StatsManager>(root);
		Localization loc = Once<Localization>(root);
		if (Engine.FindAll<PluginsManager>(true).Count == 0) Make<PluginsManager>("PluginsManager");

		// UIManager switches on these names; GameManager and IAP_Manager read UIPanels[1] as the game-over screen.
		string[] screens = { "UI_Game", "UI_GameOver", "UI_Cutscene", "UI_Main", "UI_Tutorial", "UI_Menu", "UI_Abilities", "UI_Store", "UI_Tournaments", "UI_Armor", "UI_Stats", "UI_Weapons", "UI_Options", "UI_Pause", "UI_Challenges", "UI_Characters", "UI_NewGame" };
		Dictionary<string, GameObject> panel = new Dictionary<string, GameObject>();
		ui.UIPanels = new GameObject[screens.Length];
		for (int i = 0; i < screens.Length; i++) {
			ui.UIPanels[i] = panel[screens[i]] = Make(screens[i], root);
			if (screens[i] != "UI_Main") ui.UIPanels[i].Off();
		}
		// The coin and gem labels of each screen that shows them; a button refreshes those of the screen it opens.
		Dictionary<string, UILabel[]> purse = new Dictionary<string, UILabel[]>();
		foreach (string s in new[] { "UI_Menu", "UI_Abilities", "UI_Armor", "UI_Weapons", "UI_Stats", "UI_Options", "UI_Challenges", "UI_Characters", "UI_Store" }) {
			purse[s] = new[] { Make<UILabel>("coins", panel[s]), Make<UILabel>("gems", panel[s]) };
		}
		Dictionary<string, string> opens = new Dictionary<string, string> { { "Button_Credits", "UI_Options" }, { "Button_BackCredits", "UI_Options" }, { "Button_UpgradeArmorYes", "UI_Armor" } };
		foreach (string s in new[] { "Abilities", "Armor", "Weapons", "Stats", "Options", "Challenges", "Characters" }) opens["Button_" + s] = "UI_" + s;
		foreach (string b in new[] { "Button_Menu", "Button_MenuGameOver", "Button_Upgrade", "Button_MenuUpgrade", "Button_YesMenu", "Button_BackAbilities", "Button_BackStore", "Button_BackArmor", "Button_BackStats", "Button_BackWeapons", "Button_BackOptions", "Button_BackChallenges", "Button_BackCharacters" }) {
			opens[b] = "UI_Menu";
		}

		// The run: score, coins, life, the rage meter, the pause buttons (pro and free) and the level-up banner.
		GameObject game = panel["UI_Game"];
		ui.pauseButtons = new[] { Button("Button_Pause", game).Off(), Button("Button_Pause", game).Off() };
		ScoreManager score = Engine.FindAll<ScoreManager>(true)[0];
		score.scoreLabel = Make<UILabel>("scoreLabel", game);
		score.scoreSprite = Make<UISprite>("scoreSprite", game).gameObject;
		Engine.FindAll<CoinManager>(true)[0].coinLabel = Make<UILabel>("coinLabel", game);
		Engine.FindAll<Player_Life>(true)[0].labelHP = Make<UILabel>("labelHP", game);
		Engine.FindAll<RageManager>(true)[0].rageSlider = Make<UISlider>("rageSlider", game);
		GameObject levelUp = Make("Panel_LevelUpBanner", game).Off();
		ui.panelLevelUp = levelUp.transform;
		ui.levelUpLabels = Many<UILabel>("levelUpLabels", levelUp, 3);

		// Game over: a sliding panel holding the revive offer (0), the results (1), the revive countdown (2),
		// too few gems (3), the purchase answer (4), the level-up reward (5), the new best score (6), new abilities (7).
		GameObject over = panel["UI_GameOver"];
		ui.gameOverStartPosition = Make("gameOverStartPosition", over).At(0, 1000, 0).transform;
		ui.gameOverEndPosition = Make("gameOverEndPosition", over).transform;
		GameObject slide = Make("panelGameOver", over);
		ui.panelGameOver = slide.transform;
		GameObject[] page = ui.gameOverPanels = Named(slide, "Panel_Revive", "Panel_Results", "Panel_Countdown", "Panel_NoGems", "Panel_Purchase", "Panel_LevelUp", "Panel_HighScore", "Panel_NewAbilities");
		foreach (GameObject p in page) p.Off();
		Button_GemRevive revive = Make<Button_GemRevive>("Button_GemRevive", page[0]);
		revive.gemSlider = Make<UISlider>("gemSlider", revive.gameObject);
		revive.gemLabel = Make<UILabel>("gemLabel", revive.gameObject);
		Button("Button_SkipSaveMe", page[0]);
		// Results: gems (0), coins (1), score (2), the run's coins (3), experience (4, 7); 5 and 6 show when the count ends.
		ui.gameOverAssets = new[] { Label("gameOverAssets0", page[1]), Label("gameOverAssets1", page[1]), Label("gameOverAssets2", page[1]), Label("gameOverAssets3", page[1]),
			Make<UISlider>("gameOverAssets4", page[1]).gameObject, Caption(Button("Button_RunAgain", page[1]), "Label_RunAgain"), Caption(Button("Button_Upgrade", page[1]), "Label_Upgrade"), Label("gameOverAssets7", page[1]) };
		Button("Button_MenuGameOver", page[1]);
		Engine.FindAll<CoinManager>(true)[0].coinLabelGameOverTotal = ui.gameOverAssets[1].GetComponent<UILabel>();
		score.scoreLabelGameOverGO = ui.gameOverAssets[2];
		ui.countDownNumber = Make<UILabel>("countDownNumber", page[2]);
		Make<Button_BuyIAP>("Button_BuyIAP", page[3]);
		Button("Button_NoGems", page[3]);
		ui.purchaseTitle = new[] { null, Make<UILabel>("purchaseTitle1", page[4]) };
		ui.purchaseMessage = new[] { null, Make<UILabel>("purchaseMessage1", page[4]) };
		Button("Button_BackToGameOver", page[4]);
		ui.levelUpAssets = new[] { Label("levelUpAssets0", page[5]), Label("levelUpAssets1", page[5]), Make("levelUpAssets2", page[5]), Make("levelUpAssets3", page[5]), Make("levelUpAssets4", page[5]) };
		Button("Button_BackFromLevelUp", page[5]);
		Button("Button_MenuUpgrade", page[7]);

		Engine.FindAll<CutsceneManager>(true)[0].swipes = Many<UISprite>("swipes", panel["UI_Cutscene"], 2);

		// The main screen: its assets (2 the logo, 3 the first launch's new game, 4 the black backdrop,
		// 5 the language icon) and the language panel.
		GameObject main = panel["UI_Main"];
		ui.mainUIPanels = Named(main, "Panel_Main", "Panel_Language");
		GameObject front = ui.mainUIPanels[0];
		GameObject logo = Make<UITexture>("mainUIAssets2", front).gameObject;
		Make("mainUIAssets2Child", logo);
		UISprite icon = Make<UISprite>("Button_SetLocalization", front);
		icon.gameObject.AddComponent<Button_SubMenu>();
		ui.mainUIAssets = new[] { Make<Button_Play>("Button_Play", front).gameObject, Button("Button_Menu", front), logo, Make<Button_Play>("Button_NewGame", front).gameObject, Make<UISprite>("mainUIAssets4", front).gameObject, icon.gameObject };
		foreach (Button_Play play in front.GetComponentsInChildren<Button_Play>()) {
			play.gameUI = game;
			play.mainButtons = new[] { ui.mainUIAssets[0], ui.mainUIAssets[1], ui.mainUIAssets[5] };
		}
		ui.languageIcon = loc.languageIcon = icon;
		Buttons(ui.mainUIPanels[1].Off(), "Button_USA", "Button_Mexico", "Button_Spain", "Button_France", "Button_Germany", "Button_Italy", "Button_Japan", "Button_ChinaS", "Button_ChinaT_HongKong", "Button_ChinaT_Taiwan", "Button_CancelLocalization");

		// Tutorial steps: a caption (child 0) and sprites that fade with it; step 3's third child is a model.
		GameObject[] step = ui.tutorialObjects = Plain("Panel_Tutorial", panel["UI_Tutorial"], 11);
		foreach (int i in new[] { 0, 1, 2, 3, 6, 8, 9 }) {
			Make<UILabel>(i == 6 ? "Label_TapAttack" : "Label", step[i]);
			Make<UISprite>("Sprite", step[i]);
			if (i == 3) Make<Renderer>("Model", Make("Sprite", step[i]));
			else if (i != 9) Make<UISprite>("Sprite", step[i]);
		}
		step[6].transform.GetChild(0).gameObject.AddComponent<SetFont>();
		Button("Button_RageTutorial", step[4]);
		Button("Button_AttackTutorial", step[5]);
		// A click on the enemy tutorial's panel closes it (EnemyLevelTriggerTutorial.OnClick).
		step[7].AddComponent<EnemyLevelTriggerTutorial>();
		foreach (GameObject s in step) s.Off();

		// The upgrade menu.
		GameObject menu = panel["UI_Menu"];
		Buttons(menu, "Button_PlayGameFromMenu", "Button_Abilities", "Button_Armor", "Button_Weapons", "Button_Stats", "Button_Options", "Button_Challenges", "Button_Characters", "Button_Store", "Button_Tournaments", "Button_GCAchievements", "Button_GCLeaderboards", "Button_RateGame", "Button_MoreGames");
		GameManager manager = Engine.FindAll<GameManager>(true)[0];
		if (manager.introScenery == null) manager.introScenery = Make("introScenery", manager.gameObject);
		Make<Button_Home>("Button_Home", menu).introGO = manager.introScenery;
		challenges.challengeArrow = Make<ArrowNotification>("challengeArrow", menu).gameObject;

		// Rage abilities: a button per ability whose caption is its state, the texts and gates of abilities 2 to 6,
		// and the panel that confirms a choice.
		GameObject abilities = panel["UI_Abilities"];
		ui.abilityCam = Make<Camera>("abilityCam", abilities);
		ui.abilityViewCam = Make<ScrollBar>("abilityViewCam", ui.abilityCam.gameObject).transform;
		string[] rage = { "Protection", "FrenziedBlade", "KingOfThieves", "SwiftRunner", "FavorOfGods", "Faedora" };
		ui.abilityButtons = new GameObject[6];
		ui.ability = new UILabel[6];
		ui.abilityButtonColliders = new Collider[6];
		for (int i = 0; i < 6; i++) {
			ui.abilityButtons[i] = Drawn(Button("Button_" + rage[i], abilities));
			ui.ability[i] = ui.abilityButtons[i].transform.GetChild(1).GetComponent<UILabel>();
			ui.abilityButtonColliders[i] = ui.abilityButtons[i].collider;
		}
		ui.abilityLabels = Plain("abilityLabels", abilities, 13);
		ui.abilityLabels_Level = Objects<UILabel>("abilityLabels_Level", abilities, 5);
		ui.abilityTitles = Objects<UILabel>("abilityTitles", abilities, 5);
		ui.abilityBuyNowLabels = Many<UILabel>("abilityBuyNowLabels", abilities, 5);
		ui.abilityParticles = Plain("abilityParticles", abilities, 6);
		ui.abilitySetPanel = Make("Panel_AbilitySet", abilities).Off();
		ui.abilitySetLabel = Make<UILabel>("abilitySetLabel", ui.abilitySetPanel);
		Buttons(ui.abilitySetPanel, "Button_YesAbility", "Button_NoAbility");
		Button("Button_BackAbilities", abilities);

		// The store (EnableStoreUI opens the offer wall instead, so nothing shows it): the shop page (0) of
		// purchase buttons, the offers page (1), the purchase answer (2) and the two tabs (3, 4).
		GameObject store = panel["UI_Store"];
		iap.storeViewCam = Make<ScrollBar>("storeViewCam", Make<Camera>("storeCam", store).gameObject).transform;
		GUI_Position shop = Make<GUI_Position>("Panel_Shop", store);
		shop.viewCam = iap.storeViewCam;
		iap.buttons = new Collider[11];
		iap.purchaseLabels = new UILabel[11];
		for (int i = 0; i < 11; i++) {
			GameObject buy = Make<Button_BuyIAP>("Button_BuyIAP", shop.gameObject).gameObject;
			iap.buttons[i] = Box(buy, 1, 1, 1, false);
			iap.purchaseLabels[i] = Make<UILabel>("purchaseLabels" + i, buy);
		}
		GameObject free = Make("Panel_Offers", store).Off();
		offers.socialButtons = new[] { Drawn(Make("socialButtons0", free)).transform, Drawn(Make("socialButtons1", free)).transform };
		GameObject answer = Make("Panel_PurchaseAnswer", store).Off();
		ui.purchaseTitle[0] = Make<UILabel>("purchaseTitle0", answer);
		ui.purchaseMessage[0] = Make<UILabel>("purchaseMessage0", answer);
		Button("Button_BackPurchase", answer);
		ui.storeAssets = new[] { shop.transform, free.transform, answer.transform, Drawn(Button("Button_Shop", store)).transform, Drawn(Make("storeAssets4", store)).transform };
		iap.buttonBack = Box(Button("Button_BackStore", store), 1, 1, 1, false);
		iap.menuLabels = purse["UI_Store"];
		offers.coinLabel = purse["UI_Store"][0];

		// Armor: the worn armor's icon and labels, and the upgrade panel (armorUpgrades[0]) with its labels,
		// its buy button (9) and the screen's upgrade button (10) that opens it.
		GameObject armor = panel["UI_Armor"];
		ui.armorCam = Make<Camera>("armorCam", armor);
		ui.locks = new[] { Make("locks0", armor), Make("locks1", panel["UI_Characters"]), Make("locks2", panel["UI_Weapons"]) };
		ui.armorParticle = Make("armorParticle", armor).Off();
		ui.armorLabels = Objects<UILabel>("armorLabels", armor, 4);
		ui.iconArmor = new GameObject[6];
		for (int i = 0; i < 6; i++) ui.iconArmor[i] = Icon((i < 3 ? "Sting" : "Lioness") + (i % 3 + 1) + "_Icon", armor);
		GameObject upgrade = Drawn(Button("Button_UpgradeArmor", armor));
		ui.armorButtonColliders = new Collider[] { upgrade.collider, Box(Button("Button_BackArmor", armor), 1, 1, 1, false) };
		GameObject dialog = Make("Panel_ArmorUpgrade", armor).Off();
		ui.armorUpgrades = new GameObject[14];
		ui.armorUpgrades[0] = dialog;
		for (int i = 1; i < 14; i++) {
			ui.armorUpgrades[i] = i == 9 ? Drawn(Button("Button_UpgradeArmorYes", dialog)) : i == 10 ? upgrade : i == 8 ? Make("armorUpgrades8", dialog) : Make<UILabel>("armorUpgrades" + i, dialog).gameObject;
		}
		Button("Button_BackArmorUpgrade", dialog);

		// Stats: SetFont rescales the first six by these names.
		GameObject stats = panel["UI_Stats"];
		string[] stat = { "Label_HighestScore", "Label_MostCoins", "Label_MostKills", "Label_TotalGames", "Label_TotalCoins", "Label_TotalKills" };
		ui.statLabels = new GameObject[9];
		for (int i = 0; i < 9; i++) {
			ui.statLabels[i] = i == 7 ? Make<UISlider>("statLabels7", stats).gameObject : Make<UILabel>(i < 6 ? stat[i] : "statLabels" + i, stats).gameObject;
			if (i < 6) ui.statLabels[i].AddComponent<SetFont>();
		}
		Button("Button_BackStats", stats);

		// Weapons: the tiers' models (Sting one each, Lioness a pair each), title (0), stats (1, 2) and the
		// price or "Equipped" line (3), stepped through by the arrows and bought or worn with Button_Buy_Equip.
		GameObject weapons = panel["UI_Weapons"];
		ui.weaponParticle = Make("weaponParticle", weapons).Off();
		ui.weaponLabels = Many<UILabel>("weaponLabels", weapons, 4);
		ui.weaponLabelLevel = ui.weaponLabels[3].gameObject;
		ui.weapons = Plain("weapons", weapons, 18);
		GameObject buyEquip = Drawn(Make("Button_Buy_Equip", weapons));
		foreach (GameObject b in new[] { Make("Button_Left", weapons), Make("Button_Right", weapons), buyEquip }) {
			Button_WeaponIcon w = b.AddComponent<Button_WeaponIcon>();
			w.button_Buy_Equip = buyEquip;
			w.weaponTitle = ui.weaponLabels[0].gameObject;
			w.statLabel = new[] { ui.weaponLabels[1].gameObject, ui.weaponLabels[2].gameObject };
			w.labelLevel = ui.weaponLabels[3];
			w.menuCoinLabel = purse["UI_Weapons"][0].gameObject;
		}
		Button("Button_BackWeapons", weapons);

		// Options (0) and credits (1). The checkbox flips before Options_UI reads it.
		ui.optionsPanels = Named(panel["UI_Options"], "Panel_Options", "Panel_Credits");
		GameObject settings = ui.optionsPanels[0];
		ui.checkBox = Make<UICheckbox>("Checkbox_Tutorial", settings);
		ui.checkBoxGraphics = Make<UICheckbox>("Checkbox_Graphics", settings);
		ui.checkBox.gameObject.AddComponent<Options_UI>();
		ui.checkBoxGraphics.gameObject.AddComponent<Options_UI>();
		ui.optionSliders = new[] { Make<UISlider>("Slider_Sensitivity", settings), Make<UISlider>("Slider_Music", settings), Make<UISlider>("Slider_Sound", settings) };
		Buttons(settings, "Button_Credits", "Button_BackOptions");
		Button("Button_BackCredits", ui.optionsPanels[1].Off());

		// Pause (0) and its yes/no panels for the menu (2) and a restart (3).
		GameObject[] pause = ui.pauseUIPanel = Named(panel["UI_Pause"], "Panel_Pause", "Panel_Pause1", "Panel_QuitToMenu", "Panel_Restart");
		Buttons(pause[0], "Button_Resume", "Button_MenuPause");
		Caption(Button("Button_Restart", pause[0]), "Label_RestartPause");
		Buttons(pause[2].Off(), "Button_YesMenu", "Button_NoMenu");
		Buttons(pause[3].Off(), "Button_YesRestart", "Button_NoRestart");
		pause[1].Off();

		// Challenges: the bonus (0) and legendary (1) pages with their tabs (2, 3); the 18 rows, named as
		// Button_Collect switches on their parent, sit on the legendary page that Button_Challenges opens.
		GameObject chal = panel["UI_Challenges"];
		GUI_Position legendary = Make<GUI_Position>("Panel_Legendary", chal);
		legendary.viewCam = Make<ScrollBar>("challengeViewCam", Make<Camera>("challengeCam", chal).gameObject).transform;
		ui.challengePanel = new[] { Make("Panel_Bonus", chal), legendary.gameObject, Drawn(Button("Button_Legendary", chal)), Drawn(Button("Button_Bonus", chal)) };
		Button("Button_BackChallenges", chal);
		challenges.coinLabel = purse["UI_Challenges"][0];
		challenges.gemLabel = purse["UI_Challenges"][1];
		challenges.rewardButtons = new GameObject[18];
		challenges.iconSprite = new UISprite[18];
		challenges.progressBar = new UISlider[18];
		challenges.rewards = new GameObject[36];
		for (int i = 0; i < 18; i++) {
			GameObject row = Make("Challenge" + (i + 1), legendary.gameObject);
			challenges.rewardButtons[i] = Drawn(Make<Button_Collect>("Button_Collect", row).gameObject);
			challenges.iconSprite[i] = Make<UISprite>("iconSprite" + i, row);
			challenges.progressBar[i] = Make<UISlider>("progressBar" + i, row);
			challenges.rewards[2 * i] = Make<UISprite>("rewards" + 2 * i, row).gameObject;
			challenges.rewards[2 * i + 1] = Make<UILabel>("rewards" + (2 * i + 1), row).gameObject;
		}

		// Characters: the two heroes' icons, the title read by Button_SelectCharacter and the select label.
		GameObject characters = panel["UI_Characters"];
		ui.characterIcon = new[] { Icon("Sting1_Icon", characters), Icon("Lioness1_Icon", characters) };
		ui.characterTitle = Make<UILabel>("characterTitle", characters);
		UILabel select = Make<UILabel>("Label_SelectChar", characters);
		select.gameObject.AddComponent<SetFont>();
		Buttons(characters, "Button_MoveCharacterLeft", "Button_MoveCharacterRight", "Button_SelectCharacter", "Button_BackCharacters");

		// The first launch's hero choice: the two heroes (2, 3) and the panel that confirms one (1).
		GameObject newGame = panel["UI_NewGame"];
		GameObject confirm = Make("Panel_ConfirmHero", newGame).Off();
		UILabel question = Make<UILabel>("Label_SelectChar", confirm);
		question.gameObject.AddComponent<SetFont>();
		Buttons(confirm, "Button_YesCharacter", "Button_NoCharacter");
		ui.newGameAssets = new[] { Make("newGameAssets0", newGame), confirm, Button("Button_Sting", newGame), Button("Button_Lioness", newGame) };

		foreach (Button_SubMenu b in root.GetComponentsInChildren<Button_SubMenu>(true)) {
			if (opens.TryGetValue(b.name, out string screen)) {
				b.coins = purse[screen][0];
				b.gems = purse[screen][1];
			}
			if (b.name == "Button_Characters" || b.name.StartsWith("Button_MoveCharacter")) b.characterSelectLabel = select;
			if (b.name == "Button_Sting" || b.name == "Button_Lioness") b.characterSelectLabel = question;
		}

		// The heroes seen while choosing: children 0 and 1 Lioness and her shadow, 2 Sting.
		GameObject chooser = Make("PlayerChoose").At(0, 0.41f, -52);
		PlayerSelect preview = chooser.AddComponent<PlayerSelect>();
		preview.lioness = Make<Animation>("lioness", chooser);
		preview.lionessShadow = Make<Animation>("lionessShadow", chooser);
		preview.sting = Make<Animation>("sting", chooser);
		ui.choosePlayer = chooser;
		// The camera's way to the heroes and back to the main screen.
		Paths(new Dictionary<string, Vector3[]> {
			{ "CharSelect", new[] { new Vector3(0, 5, -63), new Vector3(0, 2, -66) } },
			{ "CharOut", new[] { new Vector3(0, 4, -90), new Vector3(0, 7, -60) } },
		});

		// The hero's armor models Sting1-3 and Lioness1-3, each holding its weapons: Sting one a tier, Lioness a pair.
		GameObject hero = GameObject.FindWithTag("Player");
		ui.playerArmorS = new GameObject[3];
		ui.playerArmorL = new GameObject[3];
		GameObject[][] held = new GameObject[6][];
		// Each model's armor and hair meshes, which the rage and revive colours change; armor 1 and 2 carry the hair as a second material.
		Player_RageManager meshes = hero.GetComponent<Player_RageManager>();
		meshes.armorMaterial = new GameObject[6];
		meshes.hairMaterial = new GameObject[6];
		for (int i = 0; i < 6; i++) {
			GameObject model = Make<Animation>((i < 3 ? "Sting" : "Lioness") + (i % 3 + 1), hero).gameObject;
			(i < 3 ? ui.playerArmorS : ui.playerArmorL)[i % 3] = model;
			held[i] = Objects<MeleeWeaponTrail>("Weapon", model, i < 3 ? 6 : 12);
			Renderer mesh = Make<Renderer>("Armor", model);
			if (i == 1 || i == 2) mesh.materials = new[] { new Material(), new Material() };
			meshes.armorMaterial[i] = mesh.gameObject;
			meshes.hairMaterial[i] = Make<Renderer>("Hair", model).gameObject;
		}
		ui.playerWeapons_S1 = held[0];
		ui.playerWeapons_S2 = held[1];
		ui.playerWeapons_S3 = held[2];
		ui.playerWeapons_L1 = held[3];
		ui.playerWeapons_L2 = held[4];
		ui.playerWeapons_L3 = held[5];

		GameObject Button(string name, GameObject parent)
		{
			return Make<Button_SubMenu>(name, parent).gameObject;
		}

		void Buttons(GameObject parent, params string[] names)
		{
			foreach (string name in names) Button(name, parent);
		}

		// A button as the code reads it: a collider, the background sprite (child 0) and the caption (child 1).
		GameObject Drawn(GameObject go)
		{
			Box(go, 1, 1, 1, false);
			Make<UISprite>("Background", go);
			Make<UILabel>(go.name.StartsWith("Button_") ? "Label" + go.name.Substring(6) : "Label", go);
			return go;
		}

		// A caption that ButtonLabelSize moves by its name.
		GameObject Caption(GameObject go, string name)
		{
			Make<UILabel>(name, go).gameObject.AddComponent<ButtonLabelSize>();
			return go;
		}

		// A hero icon that IconAnimation_Idle animates by its name.
		GameObject Icon(string name, GameObject parent)
		{
			GameObject go = Make<Animation>(name, parent).gameObject;
			go.AddComponent<IconAnimation_Idle>();
			return go;
		}

		GameObject Label(string name, GameObject parent)
		{
			return Make<UILabel>(name, parent).gameObject;
		}

		// The scene's only T (a kept one from scene 0, or the world's), or a new one on go.
		T Once<T>(GameObject go) where T : Component
		{
			List<T> found = Engine.FindAll<T>(true);
			return found.Count > 0 ? found[0] : go.AddComponent<T>();
		}

		// n objects named field0 to field(n-1) under the parent, each with a T.
		T[] Many<T>(string field, GameObject parent, int n) where T : Component
		{
			T[] made = new T[n];
			for (int i = 0; i < n; i++) made[i] = Make<T>(field + i, parent);
			return made;
		}

		GameObject[] Objects<T>(string field, GameObject parent, int n) where T : Component
		{
			return System.Array.ConvertAll(Many<T>(field, parent, n), c => c.gameObject);
		}

		GameObject[] Named(GameObject parent, params string[] names)
		{
			return System.Array.ConvertAll(names, name => Make(name, parent));
		}

		GameObject[] Plain(string field, GameObject parent, int n)
		{
			GameObject[] made = new GameObject[n];
			for (int i = 0; i < n; i++) made[i] = Make(field + i, parent);
			return made;
		}
	}
}
