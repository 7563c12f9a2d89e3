using UnityEngine;

public static partial class Scene
{
	/// <summary>
	/// The tutorial's pieces, laid in order from Part01 (Sections[0]). The hero walks Part01 and
	/// Part02 in the intro and step 1 shows as the run starts on Part03; a LevelTriggerTutorial
	/// shows each next step. On Part04 the enemy hint (EnemyLevelTriggerTutorial) waits for a click
	/// on it, and step 5, before Part05's goblin (SceneEnemies' Enemy), for Button_AttackTutorial.
	/// Step 4 fades a model where the others fade sprites, and a fade still running when the count
	/// moves on to 5 would take it for one: step 5 comes after the fades in of steps 3 and 4 and
	/// before their fades out. The orb on Part06 is the run's first, so it shows the rage hint. Part05
	/// holds no step, as a revive puts the hero back at its start.
	/// </summary>
	static partial void Tutorial(LevelPool tutorial)
	{
		// The piece (0 is Part01) and z of the triggers of steps 2 to 9.
		int[,] steps = { { 2, 20 }, { 3, 5 }, { 3, 20 }, { 3, 58 }, { 5, 10 }, { 6, 0 }, { 6, 40 }, { 7, 30 } };
		for (int i = 0; i < steps.GetLength(0); i++) {
			GameObject step = Make("TutorialStep" + (i + 2), tutorial.Sections[steps[i, 0]].gameObject).At(0, 1, steps[i, 1]);
			Box(step, 12, 6, 2, true);
			step.AddComponent<LevelTriggerTutorial>();
		}
		// ReviveTutorial turns the hero, 2 above StartNode, to face reviveLookAt itself: it sits level with him.
		foreach (PiecePrefab piece in tutorial.Sections) piece.reviveLookAt.localPosition = new Vector3(0, 2, 10);
		GameObject hint = Make("EnemyLevelTrigger", tutorial.Sections[3].gameObject).At(0, 1, 12);
		Box(hint, 12, 6, 2, true);
		hint.AddComponent<EnemyLevelTriggerTutorial>();
		Engine.FindAll<GameManager>(true)[0].tutorialEnemies = new[] { Enemy("Goblin", tutorial.Sections[4], 1).transform };
		GameObject orb = Make("RageOrb", tutorial.Sections[5].gameObject, "Rage").At(0, 1, 40);
		Box(orb, 12, 6, 2, true);
		Make<Animation>("Orb", orb);
	}
}
