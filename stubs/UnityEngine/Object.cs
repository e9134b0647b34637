// Stand-in for the Unity engine: Object, the base of scene objects and assets, with Instantiate and Destroy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

#pragma warning disable 660, 661

namespace UnityEngine
{
	public class Object
	{
		internal static readonly List<Object> s_PendingDestroy = new List<Object>();
		static readonly MethodInfo s_Clone = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);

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

		public static implicit operator bool(Object obj)
		{
			return obj != null;
		}

		public static void Destroy(Object obj)
		{
			if (obj != null && !s_PendingDestroy.Contains(obj))
				s_PendingDestroy.Add(obj);
		}

		public static void DestroyImmediate(Object obj)
		{
			if (obj == null)
				return;
			if (obj is GameObject)
				((GameObject)obj).DestroyTree();
			else if (obj is Transform)
				Debug.LogError("Can't destroy Transform component of '" + obj.name + "'.");
			else if (obj is Component)
				((Component)obj).DestroyComponent(((Component)obj).gameObject.activeInHierarchy);
			else
				obj.m_Destroyed = true;
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject;
			if ((object)go == null && target is Component)
				go = ((Component)target).gameObject;
			if (go != null && go.transform.parent != null)
				Debug.LogWarning("DontDestroyOnLoad only works for root GameObjects or components on root GameObjects.");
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

		public static T FindObjectOfType<T>() where T : Object
		{
			return (T)FindObjectOfType(typeof(T));
		}

		public static T Instantiate<T>(T original) where T : Object
		{
			return (T)Instantiate((Object)original);
		}

		// Deep copy of the hierarchy; references into it are pointed at the copies.
		public static Object Instantiate(Object original)
		{
			if (original == null)
				throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject source = original as GameObject;
			if ((object)source == null && original is Component)
				source = ((Component)original).gameObject;
			if ((object)source == null)
			{
				Object asset = (Object)original.MemberwiseClone();
				asset.name = original.name + "(Clone)";
				return asset;
			}
			var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			GameObject root = source.CopyTree(null, map);
			root.name = source.name + "(Clone)";
			foreach (object copy in new List<object>(map.Values))
				if (copy is Component && !(copy is Transform))
					RedirectFields(copy, map);
			root.WakeTree();
			return original is Component ? (Object)map[original] : root;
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
			for (Type t = obj.GetType(); t != null && t != typeof(object) && t.Assembly != typeof(Object).Assembly; t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object value = f.GetValue(obj);
					object redirected = Redirect(value, map);
					if (!ReferenceEquals(value, redirected))
						f.SetValue(obj, redirected);
				}
			}
		}

		static object Redirect(object value, Dictionary<object, object> map)
		{
			if (value == null)
				return null;
			object mapped;
			if (map.TryGetValue(value, out mapped))
				return mapped;
			if (value is Object)
				return value;
			Type type = value.GetType();
			if (value is Array && type.GetArrayRank() == 1)
			{
				Array source = (Array)value;
				Array copy = (Array)source.Clone();
				map[value] = copy;
				if (!type.GetElementType().IsPrimitive)
					for (int i = 0; i < copy.Length; i++)
						copy.SetValue(Redirect(source.GetValue(i), map), i);
				return copy;
			}
			if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
			{
				IList copy = (IList)Activator.CreateInstance(type);
				map[value] = copy;
				foreach (object item in (IList)value)
					copy.Add(Redirect(item, map));
				return copy;
			}
			if (value is Delegate)
			{
				Delegate result = null;
				bool changed = false;
				foreach (Delegate part in ((Delegate)value).GetInvocationList())
				{
					object target;
					if (part.Target != null && map.TryGetValue(part.Target, out target))
					{
						result = Delegate.Combine(result, Delegate.CreateDelegate(part.GetType(), target, part.Method));
						changed = true;
					}
					else
						result = Delegate.Combine(result, part);
				}
				return changed ? result : value;
			}
			if (type.IsDefined(typeof(SerializableAttribute), false) && !type.IsPrimitive && !type.IsEnum && !Prefab.IsFramework(type))
			{
				object copy = s_Clone.Invoke(value, null);
				map[value] = copy;
				RedirectFields(copy, map);
				return copy;
			}
			return value;
		}
	}
}
