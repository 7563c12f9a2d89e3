using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The scenes Unity would load, built in code: only what the game's code finds by name or tag or
/// reads from its inspector fields, as blank placeholders. Each scene's builder lives in its own
/// file; Fill gives every inspector field left empty a placeholder of its type.
/// </summary>
public static partial class Scene
{
	/// <summary>Array lengths for fields that the builders leave to Fill: one past the highest index the code uses.</summary>
	static readonly Dictionary<string, int> lengths = new Dictionary<string, int> {
		{ "Button_WeaponIcon.statLabel", 2 },
		{ "ChallengesManager.iconSprite", 18 },
		{ "ChallengesManager.progressBar", 18 },
		{ "ChallengesManager.rewardButtons", 18 },
		{ "ChallengesManager.rewards", 36 },
		{ "CutsceneManager.cameras", 4 },
		{ "CutsceneManager.swipes", 2 },
		{ "DragonController.fireObstacle", 3 },
		{ "DragonController.pathPoint", 1 },
		{ "EnemyFX.enemyFX", 2 },
		{ "FreeOffersManager.socialButtons", 2 },
		{ "GameManager.introGrass", 2 },
		{ "HubTrigger.cameras", 4 },
		{ "Hydra.fire", 3 },
		{ "Iap_Manager.buttons", 11 },
		{ "Iap_Manager.menuLabels", 2 },
		{ "Iap_Manager.purchaseLabels", 11 },
		{ "IntroManager.panels", 2 },
		{ "Nimus_Particles.particleFX", 14 },
		{ "Player_RageManager.armorMaterial", 6 },
		{ "Player_RageManager.hairMaterial", 6 },
		{ "RageManager.armorGod", 6 },
		{ "RageManager.armorNormal", 6 },
		{ "RageManager.hairGod", 2 },
		{ "RageManager.hairNormal", 2 },
		{ "UIManager.ability", 6 },
		{ "UIManager.abilityButtons", 6 },
		{ "UIManager.abilityBuyNowLabels", 5 },
		{ "UIManager.abilityLabels", 13 },
		{ "UIManager.abilityLabels_Level", 5 },
		{ "UIManager.abilityParticles", 6 },
		{ "UIManager.abilityTitles", 5 },
		{ "UIManager.armorLabels", 4 },
		{ "UIManager.armorUpgrades", 14 },
		{ "UIManager.challengePanel", 4 },
		{ "UIManager.characterIcon", 2 },
		{ "UIManager.gameOverAssets", 8 },
		{ "UIManager.gameOverPanels", 8 },
		{ "UIManager.iconArmor", 6 },
		{ "UIManager.levelUpAssets", 5 },
		{ "UIManager.levelUpLabels", 3 },
		{ "UIManager.locks", 3 },
		{ "UIManager.mainUIAssets", 6 },
		{ "UIManager.mainUIPanels", 2 },
		{ "UIManager.newGameAssets", 4 },
		{ "UIManager.optionsPanels", 2 },
		{ "UIManager.pauseButtons", 2 },
		{ "UIManager.pauseUIPanel", 4 },
		{ "UIManager.playerArmorL", 3 },
		{ "UIManager.playerArmorS", 3 },
		{ "UIManager.playerWeapons_L1", 12 },
		{ "UIManager.playerWeapons_L2", 12 },
		{ "UIManager.playerWeapons_L3", 12 },
		{ "UIManager.playerWeapons_S1", 6 },
		{ "UIManager.playerWeapons_S2", 6 },
		{ "UIManager.playerWeapons_S3", 6 },
		{ "UIManager.purchaseMessage", 2 },
		{ "UIManager.purchaseTitle", 2 },
		{ "UIManager.statLabels", 9 },
		{ "UIManager.storeAssets", 5 },
		{ "UIManager.tutorialObjects", 11 },
		{ "UIManager.weaponLabels", 4 },
		{ "UIManager.weapons", 18 },
	};

	/// <summary>Fields that the scene leaves empty on purpose.</summary>
	static readonly HashSet<string> unset = new HashSet<string> {
		"PiecePrefab.NextPath", "PiecePrefab.NextPathRight", "NimusReset.parentGO", "Nimus_Controller.current_piece", "Player_Controller.current_piece",
		"SpawnAssets.invincibleCollider", "SpawnAssets.nimusTrigger", "Enemy._transform",
		"Button_SubMenu.coins", "Button_SubMenu.gems", "Button_SubMenu.characterSelectLabel", "Button_SubMenu.storeBackButton",
	};

	/// <summary>Registers the game's scenes (0 the intro, 1 the game), or the cutscene viewer's.</summary>
	public static void Register(bool viewer)
	{
		if (viewer) {
			for (int i = 0; i < 7; i++) {
				int n = i;
				Engine.RegisterScene(i, () => Viewer(n));
			}
			return;
		}
		Engine.RegisterScene(0, Intro);
		Engine.RegisterScene(1, Game);
	}

	public static GameObject Make(string name, GameObject parent = null, string tag = null)
	{
		GameObject go = new GameObject(name);
		if (parent != null) {
			go.transform.parent = parent.transform;
			go.transform.localPosition = Vector3.zero;
			go.transform.localRotation = Quaternion.identity;
		}
		if (tag != null) go.tag = tag;
		return go;
	}

	public static T Make<T>(string name, GameObject parent = null, string tag = null) where T : Component
	{
		return Make(name, parent, tag).AddComponent<T>();
	}

	public static GameObject At(this GameObject go, float x, float y, float z)
	{
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	public static GameObject Off(this GameObject go)
	{
		go.SetActive(false);
		return go;
	}

	/// <summary>A box collider of the given size at the object, solid or a trigger.</summary>
	public static BoxCollider Box(GameObject go, float x, float y, float z, bool trigger)
	{
		BoxCollider box = go.AddComponent<BoxCollider>();
		box.size = new Vector3(x, y, z);
		box.isTrigger = trigger;
		return box;
	}

	/// <summary>
	/// Gives every inspector field under the roots that is still empty what Unity's serializer
	/// would: "" for strings, empty lists, new serializable objects, and a placeholder object
	/// (a child named after the field) for each object reference and array entry.
	/// </summary>
	public static void Fill(params GameObject[] roots)
	{
		List<Component> todo = new List<Component>();
		foreach (GameObject root in roots) todo.AddRange(root.GetComponentsInChildren<Component>(true));
		for (int i = 0; i < todo.Count; i++) {
			Component c = todo[i];
			if (!(c is MonoBehaviour) || c.GetType().Assembly == typeof(GameObject).Assembly) continue;
			foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public)) {
				if (f.IsDefined(typeof(NonSerializedAttribute)) || f.IsInitOnly) continue;
				string key = f.DeclaringType.Name + "." + f.Name;
				if (unset.Contains(key) || !IsEmpty(f.GetValue(c))) continue;
				Type t = f.FieldType;
				if (t == typeof(string)) f.SetValue(c, "");
				else if (t.IsArray && Placeable(t.GetElementType())) {
					lengths.TryGetValue(key, out int n);
					Array a = Array.CreateInstance(t.GetElementType(), n);
					for (int k = 0; k < n; k++) a.SetValue(Placeholder(t.GetElementType(), f.Name + k, c.gameObject, todo), k);
					f.SetValue(c, a);
				} else if (t.IsArray) f.SetValue(c, Array.CreateInstance(t.GetElementType(), 0));
				else if (Placeable(t)) f.SetValue(c, Placeholder(t, f.Name, c.gameObject, todo));
				else if (t.IsClass && t.GetConstructor(Type.EmptyTypes) != null && (t.IsDefined(typeof(SerializableAttribute)) || typeof(IList).IsAssignableFrom(t))) f.SetValue(c, Activator.CreateInstance(t));
			}
		}
	}

	static bool IsEmpty(object value)
	{
		return value == null || value is UnityEngine.Object o && o == null;
	}

	static bool Placeable(Type t) { return typeof(UnityEngine.Object).IsAssignableFrom(t); }

	static object Placeholder(Type t, string name, GameObject parent, List<Component> todo)
	{
		if (!typeof(Component).IsAssignableFrom(t) && t != typeof(GameObject)) {
			UnityEngine.Object asset = (UnityEngine.Object)Activator.CreateInstance(t);
			asset.name = name;
			return asset;
		}
		GameObject go = Make(name, parent);
		if (t == typeof(GameObject)) return go;
		if (t == typeof(Transform)) return go.transform;
		Component added = go.AddComponent(t);
		todo.Add(added);
		return added;
	}
}
