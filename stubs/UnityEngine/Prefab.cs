// Stand-in for the Unity engine: blank prefabs, filling a new component's serialized references.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
	internal static class Prefab
	{
		const int MaxDepth = 6;
		static int s_Depth;
		static Dictionary<string, JsonElement> s_Data;

		// Types of the runtime and of this engine: never filled.
		static bool IsFramework(Type type)
		{
			string assembly = type.Assembly.GetName().Name;
			return type.Assembly == typeof(Object).Assembly || assembly == "mscorlib" || assembly == "netstandard"
				|| assembly.StartsWith("System") || assembly.StartsWith("Microsoft");
		}

		// Resources/Prefabs.json: { "ClassName": { "arrayField": 3, "stringField": "text", "objectField": false } }.
		static JsonElement? Value(Type type, string field)
		{
			if (s_Data == null)
			{
				s_Data = new Dictionary<string, JsonElement>();
				foreach (JsonProperty p in JsonDocument.Parse(Resources.Load<TextAsset>("Prefabs").text).RootElement.EnumerateObject())
					s_Data[p.Name] = p.Value;
			}
			JsonElement entry, value;
			if (s_Data.TryGetValue(type.Name, out entry) && entry.TryGetProperty(field, out value))
				return value;
			return null;
		}

		// Each null public or [SerializeField] field gets a blank object named after it, below owner.
		internal static void Fill(object target, GameObject owner)
		{
			if (s_Depth >= MaxDepth)
				return;
			var types = new List<Type>();
			for (Type t = target.GetType(); t != null && !IsFramework(t); t = t.BaseType)
				types.Insert(0, t);
			s_Depth++;
			try
			{
				foreach (Type t in types)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if ((f.IsPublic || f.IsDefined(typeof(SerializeField))) && !f.IsDefined(typeof(NonSerializedAttribute)))
							FillField(target, f, owner);
			}
			finally
			{
				s_Depth--;
			}
		}

		static void FillField(object target, FieldInfo f, GameObject owner)
		{
			JsonElement? data = Value(target.GetType(), f.Name);
			Type type = f.FieldType;
			if (type == typeof(string))
			{
				if (data.HasValue && data.Value.ValueKind == JsonValueKind.String)
					f.SetValue(target, data.Value.GetString());
				else if (f.GetValue(target) == null)
					f.SetValue(target, "");
				return;
			}
			if (f.GetValue(target) != null)
				return;
			int count = data.HasValue && data.Value.ValueKind == JsonValueKind.Number ? data.Value.GetInt32() : 0;
			if (type.IsArray && type.GetArrayRank() == 1)
			{
				Array array = Array.CreateInstance(type.GetElementType(), count);
				for (int i = 0; i < count; i++)
					array.SetValue(Make(type.GetElementType(), f.Name + "[" + i + "]", owner), i);
				f.SetValue(target, array);
			}
			else
			{
				// false: the blank object starts inactive; a string names it (art: a blank placeholder texture).
				bool active = !data.HasValue || data.Value.ValueKind != JsonValueKind.False;
				f.SetValue(target, Make(type, data.HasValue && data.Value.ValueKind == JsonValueKind.String ? data.Value.GetString() : f.Name, owner, active));
			}
		}

		static object Make(Type type, string name, GameObject owner, bool active = true)
		{
			// Unity's serializer leaves an unassigned texture, GameObject or component reference
			// null. Here such a field instead gets a new 1x1 Texture2D or a new child GameObject,
			// and the component type is added to that child.
			if (typeof(Texture).IsAssignableFrom(type))
				return new Texture2D(1, 1) { name = name };
			if (type == typeof(GameObject))
				return Child(name, owner, active);
			if (typeof(Component).IsAssignableFrom(type))
				return Child(name, owner, active).AddComponent(type);
			if (type.IsDefined(typeof(SerializableAttribute), false) && !IsFramework(type))
			{
				object value = Activator.CreateInstance(type, true);
				Fill(value, Child(name, owner));
				return value;
			}
			return null;
		}

		static GameObject Child(string name, GameObject owner, bool active = true)
		{
			GameObject go = new GameObject(name);
			go.SetActive(active);
			go.transform.SetParent(owner.transform);
			return go;
		}
	}
}
