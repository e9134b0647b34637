// Stand-in for the Unity engine: Object, the base of scene objects and assets, with Instantiate and DestroyImmediate.
using System;
using System.Collections.Generic;
using System.Reflection;

#pragma warning disable 660, 661

namespace UnityEngine
{
	public class Object
	{
		string m_Name = "";
		internal bool m_Destroyed;

		public virtual string name
		{
			get { return m_Name; }
			set { m_Name = value; }
		}

		// A destroyed object compares equal to null, as in Unity.
		public static bool operator ==(Object x, Object y)
		{
			bool xNull = (object)x == null || x.m_Destroyed;
			bool yNull = (object)y == null || y.m_Destroyed;
			if (xNull || yNull)
				return xNull && yNull;
			return ReferenceEquals(x, y);
		}

		public static bool operator !=(Object x, Object y)
		{
			return !(x == y);
		}

		public static void DestroyImmediate(Object obj)
		{
			if (obj != null)
				((GameObject)obj).DestroyTree();
		}

		// There is one scene and it is never unloaded.
		public static void DontDestroyOnLoad(Object target)
		{
		}

		public static Object FindObjectOfType(Type type)
		{
			foreach (GameObject go in GameObject.s_All)
			{
				if (!go.activeInHierarchy)
					continue;
				foreach (Component c in go.m_Components)
					if (type.IsInstanceOfType(c))
						return c;
			}
			return null;
		}

		// Deep copy of the hierarchy; references into it are pointed at the copies.
		public static Object Instantiate(Object original)
		{
			GameObject source = (GameObject)original;
			var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			GameObject root = source.CopyTree(null, map);
			root.name = source.name + "(Clone)";
			foreach (object copy in new List<object>(map.Values))
				if (copy is Component && !(copy is Transform))
					RedirectFields(copy, map);
			root.WakeTree();
			return root;
		}

		internal Component CloneComponent(GameObject owner)
		{
			Component copy = (Component)MemberwiseClone();
			copy.m_GameObject = owner;
			copy.m_Destroyed = false;
			owner.m_Components.Add(copy);
			if (copy is MonoBehaviour)
				((MonoBehaviour)copy).Register();
			return copy;
		}

		static void RedirectFields(object obj, Dictionary<object, object> map)
		{
			for (Type t = obj.GetType(); t.Assembly != typeof(Object).Assembly; t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object value = f.GetValue(obj);
					object mapped;
					if (value != null && map.TryGetValue(value, out mapped))
						f.SetValue(obj, mapped);
				}
			}
		}
	}
}
