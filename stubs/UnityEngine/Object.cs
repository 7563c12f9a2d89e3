// Stands in for Unity's engine: the base of every engine object, with Unity's null rules for destroyed ones.
namespace UnityEngine
{
	public class Object
	{
		string objectName = "";
		internal bool destroyed;
		/// <summary>Set by Resources.UnloadAsset: the asset's data is gone until it is loaded again.</summary>
		public bool unloaded { get; internal set; }

		public virtual string name { get { return objectName; } set { objectName = value; } }

		internal virtual bool IsDead { get { return destroyed; } }

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = ReferenceEquals(a, null) || a.IsDead;
			bool bNull = ReferenceEquals(b, null) || b.IsDead;
			if (aNull || bNull) return aNull && bNull;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public override bool Equals(object other) { return other is Object o ? this == o : other == null && IsDead; }

		public override int GetHashCode() { return base.GetHashCode(); }

		public override string ToString() { return name; }

		public static void Destroy(Object obj)
		{
			if (obj == null) return;
			if (obj is GameObject go) go.DestroyObject();
			else if (obj is Component c) c.DestroyComponent();
			else obj.destroyed = true;
		}

		public static void DontDestroyOnLoad(Object obj)
		{
			GameObject go = obj is Component c ? c.gameObject : obj as GameObject;
			if (go != null) go.transform.Root.gameObject.persistent = true;
		}
	}
}
