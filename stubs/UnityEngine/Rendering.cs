// Stands in for Unity's engine: renderers, materials, cameras, lights and particles as plain state; nothing is drawn.
namespace UnityEngine
{
	public class Texture : Object { }

	public class Texture2D : Texture { }

	public class Material : Object
	{
		public Color color = Color.white;
		internal Vector2 offset, scale = new Vector2(1, 1);

		public void SetTextureOffset(string propertyName, Vector2 value) { offset = value; }
		public void SetTextureScale(string propertyName, Vector2 value) { scale = value; }
	}

	public class Renderer : Component
	{
		Material[] own;

		public bool enabled = true;
		public Material sharedMaterial = new Material();

		public Material material
		{
			get { return materials[0]; }
			set { materials = new Material[] { value }; }
		}

		public Material[] materials
		{
			get
			{
				// The per-renderer copy takes only the shared material's color, not its texture
				// offset or scale. Unity's instance copies the whole material.
				if (own == null) own = new Material[] { new Material { color = sharedMaterial.color } };
				return own;
			}
			set { own = value; }
		}
	}

	public class Camera : Behaviour
	{
		public float depth;
		public float farClipPlane = 1000f;

		/// <summary>The first enabled camera tagged MainCamera.</summary>
		public static Camera main
		{
			get
			{
				foreach (Camera c in Engine.FindAll<Camera>()) if (c.enabled && c.tag == "MainCamera") return c;
				return null;
			}
		}
	}

	public class Light : Behaviour
	{
		public float intensity = 1f;
		public Color color = Color.white;
	}

	public static class RenderSettings
	{
		public static bool fog;
		public static Color fogColor = Color.gray;
		public static Color ambientLight = Color.gray;
		public static Material skybox;
	}

	public class ParticleEmitter : Component
	{
		public bool emit = true;
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }

		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}
}
