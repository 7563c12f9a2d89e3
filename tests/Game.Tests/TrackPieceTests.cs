/*
 * Builds a track piece by hand and checks what PiecePrefab does when its object is activated. Its
 * path is turned into world points, one entry of each list is left on, and the chosen coin entry's
 * coin is shown. The assembly attribute turns off xUnit's parallel runs for the whole assembly,
 * since tests share the static Engine and game singletons.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class TrackPieceTests
{
	static GameObject Child(GameObject parent, string name)
	{
		// The child gets a zero local position and rotation, so it takes on its parent's place.
		GameObject go = new GameObject(name);
		go.transform.parent = parent.transform;
		go.transform.localPosition = Vector3.zero;
		go.transform.localRotation = Quaternion.identity;
		return go;
	}

	[Fact]
	public void ActivatedPieceHasWorldPathAndOneOfEachList()
	{
		Engine.Reset();
		GameObject holder = new GameObject("Holder");
		holder.transform.position = new Vector3(10, 0, 5);
		// A 90 degree yaw maps local +z to world +x, so local (0, 0, 10) becomes (10, 0, 5) + (10,
		// 0, 0) = (20, 0, 5).
		holder.transform.eulerAngles = new Vector3(0, 90, 0);
		GameObject go = Child(holder, "Piece");
		go.SetActive(false);
		PiecePrefab piece = go.AddComponent<PiecePrefab>();
		piece.PathCurved.AddRange(new[] { new Vector3(0, 0, 0), new Vector3(0, 0, 10) });
		List<GameObject>[] lists = { piece.Obstacles, piece.DecorationsLeftSide, piece.DecorationsRightSide, piece.DecorationsOnTrack, piece.Enemies, piece.Coins };
		foreach (List<GameObject> list in lists) {
			for (int i = 0; i < 3; i++) list.Add(Child(go, "Entry" + i));
		}
		foreach (GameObject coins in piece.Coins) Child(coins, "Coin").SetActive(false);

		go.SetActive(true);

		Assert.Equal(2, piece.PathCurvedFinal.Count);
		Assert.Equal(10f, piece.PathCurvedFinal[0].x, 3);
		Assert.Equal(20f, piece.PathCurvedFinal[1].x, 3);
		Assert.Equal(5f, piece.PathCurvedFinal[1].z, 3);
		foreach (List<GameObject> list in lists) Assert.Single(list, e => e.activeSelf);
		GameObject chosen = piece.Coins.Find(c => c.activeSelf);
		Assert.True(chosen.transform.GetChild(0).gameObject.activeSelf);
		Assert.Empty(Engine.Errors);
	}
}
