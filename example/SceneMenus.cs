using UnityEngine;

public static partial class Scene
{
	/// <summary>Scene 1's menus: the UI root, its panels, buttons and labels.</summary>
	static void Menus()
	{
	}
}
