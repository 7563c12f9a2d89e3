using UnityEngine;

public static partial class Scene
{
	/// <summary>
	/// A piece's pickups: rows of rage orbs in three lanes, one row a pass (Coins), and the gem and
	/// chest that the piece's SpawnAssets rolls, the gem just before the chest and both before the
	/// piece's obstacle.
	/// </summary>
	static partial void Pickups(PiecePrefab piece, int level)
	{
		for (int lane = -1; lane <= 1; lane++) {
			GameObject row = Make("RageOrbs", piece.gameObject).At(lane * 3.5f, 1, 0);
			piece.Coins.Add(row);
			for (int z = 10; z <= 55; z += 5) {
				GameObject orb = Make("RageOrb", row, "Rage").At(0, 0, z);
				Box(orb, 2, 2, 2, true);
				Make<Animation>("Orb", orb);
			}
		}
		SpawnAssets spawn = piece.gameObject.AddComponent<SpawnAssets>();
		spawn.gem = Make("Gem", piece.gameObject, "Gem").At(0, 1, 14);
		Box(spawn.gem, 2, 2, 2, true);
		spawn.chest = Make("Chest", piece.gameObject).At(0, 1, 18);
		Box(spawn.chest, 4, 2, 2, true);
		spawn.chest.AddComponent<TreasureChest>();
	}
}
