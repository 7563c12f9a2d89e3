using UnityEngine;

public static partial class Scene
{
	/// <summary>The cutscene viewer's scene n, which plays Cutscene n+1.</summary>
	static void Viewer(int n)
	{
	}
}
