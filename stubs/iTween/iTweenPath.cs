// Stands in for iTween's path editor component: a named list of points placed in the scene.
using System.Collections.Generic;
using UnityEngine;

public class iTweenPath : MonoBehaviour {

	public string pathName;
	public List<Vector3> nodes = new List<Vector3>();

	public static Vector3[] GetPath (string requestedName) {
		foreach (iTweenPath path in Engine.FindAll<iTweenPath>()) {
			if (path.pathName == requestedName) return path.nodes.ToArray();
		}
		return null;
	}

}
