using UnityEngine;

public static partial class Scene
{
	/// <summary>Scene 1: the game, its world and its menus.</summary>
	static void Game()
	{
		World();
		Menus();
		Fill(Roots());
	}

	static GameObject[] Roots()
	{
		return Engine.FindAll<Transform>(true).FindAll(t => t.parent == null).ConvertAll(t => t.gameObject).ToArray();
	}
}
