using UnityEngine;

public static partial class Scene
{
	/// <summary>
	/// What stands on and beside a straight piece, one of each list a pass: on the track a rope
	/// (caught only in a jump; it holds the hero at its node, above and ahead, for half its swing,
	/// facing the piece's next path node, so it hangs well before the last one),
	/// a tree that dips the camera, or a StateChanger that drops the hero into a fall; on the left
	/// an effects holder, whose children ParticleFXToggle switches with the effects option (with
	/// effects off it switches off the holder too, as it is among its own GetComponentsInChildren;
	/// as the list's only entry it is turned on again each time the piece is laid); on the right a
	/// skull (level 6's are the Nightmare ones) or a tiled animated texture.
	/// </summary>
	static partial void Scenery(PiecePrefab piece, int level)
	{
		GameObject rope = Make("Rope", piece.gameObject, "RopeTrigger").At(0, 4, 44);
		Box(rope, 12, 8, 8, true);
		RopeSwing swing = rope.AddComponent<RopeSwing>();
		swing.ropeNode = Make("RopeNode", rope).At(0, 1, 4).transform;
		swing.animatedRope = Make<Animation>("AnimatedRope", rope).gameObject;
		GameObject tree = Make("Tree", piece.gameObject, "TreeTrigger").At(0, 1, 45);
		Box(tree, 12, 6, 2, true);
		GameObject changer = Make("StateChanger", piece.gameObject, "StateChanger").At(0, 1, 55);
		Box(changer, 12, 6, 2, true);
		StateChanger fall = changer.AddComponent<StateChanger>();
		fall.state = "Running";
		fall.sub_state = "Jump";
		piece.DecorationsOnTrack.AddRange(new[] { rope, tree, changer });

		GameObject effects = Make("Effects", piece.gameObject).At(-8, 0, 30);
		foreach (string name in new[] { "Waterfall", "flame", "LightFX", "Sparks" }) Make(name, effects);
		effects.AddComponent<ParticleFXToggle>();
		piece.DecorationsLeftSide.Add(effects);

		GameObject texture = Make<Renderer>("AnimatedTexture", piece.gameObject).gameObject.At(8, 2, 30);
		texture.AddComponent<AnimateTiledTexture>();
		piece.DecorationsRightSide.AddRange(new[] { Skull(level == 6 ? "Nightmare" : "SkullParticle", piece.gameObject).At(0, 1, 20), texture });
	}

	/// <summary>A SkullParticle: a trigger across the track and the emitter it starts, its first child.</summary>
	static GameObject Skull(string name, GameObject parent)
	{
		GameObject skull = Make(name, parent);
		Box(skull, 12, 6, 2, true);
		Make<ParticleEmitter>("Emitter", skull);
		skull.AddComponent<SkullParticle>();
		return skull;
	}
}
