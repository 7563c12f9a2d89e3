using UnityEngine;

public static partial class Scene
{
	/// <summary>Scene 1: the game.</summary>
	static void Game()
	{
	}
}
