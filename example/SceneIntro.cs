using UnityEngine;

public static partial class Scene
{
	/// <summary>Scene 0: the intro.</summary>
	static void Intro()
	{
	}
}
