// Stand-in for the Unity engine: GameObject, its components, activation and destruction.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		// Every live GameObject, in creation order.
		internal static readonly List<GameObject> s_All = new List<GameObject>();

		internal readonly List<Component> m_Components = new List<Component>();
		internal bool m_ActiveSelf = true;
		readonly Transform m_Transform;

		public GameObject(string name)
		{
			this.name = name;
			m_Transform = new Transform();
			m_Transform.m_GameObject = this;
			m_Components.Add(m_Transform);
			s_All.Add(this);
		}

		public Transform transform
		{
			get { return m_Transform; }
		}

		public bool activeSelf
		{
			get { return m_ActiveSelf; }
		}

		public bool activeInHierarchy
		{
			get { return m_ActiveSelf && ((object)m_Transform.m_Parent == null || m_Transform.m_Parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			if (value != m_ActiveSelf)
				ChangeActivation(() => m_ActiveSelf = value);
		}

		public T GetComponent<T>()
		{
			foreach (Component c in m_Components)
				if (c is T)
					return (T)(object)c;
			return default(T);
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type componentType)
		{
			Component c = (Component)Activator.CreateInstance(componentType, true);
			c.m_GameObject = this;
			m_Components.Add(c);
			MonoBehaviour mb = c as MonoBehaviour;
			if ((object)mb != null)
			{
				mb.Register();
				Prefab.Fill(mb, this);
				if (activeInHierarchy)
					mb.Activate();
			}
			return c;
		}

		// Active objects only, this one first.
		public T GetComponentInChildren<T>()
		{
			if (!activeInHierarchy)
				return default(T);
			T found = GetComponent<T>();
			if (found != null)
				return found;
			foreach (Transform child in m_Transform.m_Children)
			{
				found = child.gameObject.GetComponentInChildren<T>();
				if (found != null)
					return found;
			}
			return default(T);
		}

		// This object and its descendants, parents first.
		internal List<GameObject> Collect(List<GameObject> list)
		{
			list.Add(this);
			foreach (Transform child in m_Transform.m_Children)
				child.gameObject.Collect(list);
			return list;
		}

		// Runs a change and sends the activation messages for every object whose activeInHierarchy it flipped.
		internal void ChangeActivation(Action change)
		{
			List<GameObject> list = Collect(new List<GameObject>());
			bool[] was = new bool[list.Count];
			for (int i = 0; i < list.Count; i++)
				was[i] = list[i].activeInHierarchy;
			change();
			for (int i = 0; i < list.Count; i++)
			{
				bool now = list[i].activeInHierarchy;
				if (now == was[i] || list[i].m_Destroyed)
					continue;
				foreach (Component c in list[i].m_Components.ToArray())
				{
					MonoBehaviour mb = c as MonoBehaviour;
					if ((object)mb == null || mb.m_Destroyed)
						continue;
					if (now)
						mb.Activate();
					else
						mb.Deactivate();
				}
			}
		}

		// Awake and OnEnable for a new hierarchy (made by Instantiate).
		internal void WakeTree()
		{
			foreach (GameObject go in Collect(new List<GameObject>()))
				if (go.activeInHierarchy)
					foreach (Component c in go.m_Components.ToArray())
						if (c is MonoBehaviour && !c.m_Destroyed)
							((MonoBehaviour)c).Activate();
		}

		internal GameObject CopyTree(Transform parent, Dictionary<object, object> map)
		{
			GameObject copy = new GameObject(name);
			copy.m_ActiveSelf = m_ActiveSelf;
			map[this] = copy;
			map[m_Transform] = copy.m_Transform;
			copy.m_Transform.localPosition = m_Transform.localPosition;
			copy.m_Transform.localScale = m_Transform.localScale;
			if ((object)parent != null)
				copy.m_Transform.Attach(parent);
			foreach (Component c in m_Components)
				if (!(c is Transform))
					map[c] = c.CloneComponent(copy);
			foreach (Transform child in m_Transform.m_Children.ToArray())
				child.gameObject.CopyTree(copy.m_Transform, map);
			return copy;
		}

		internal void DestroyTree()
		{
			if (m_Destroyed)
				return;
			bool active = activeInHierarchy;
			foreach (Component c in m_Components.ToArray())
				if (!(c is Transform))
					c.DestroyComponent(active);
			foreach (Transform child in m_Transform.m_Children.ToArray())
				child.gameObject.DestroyTree();
			m_Transform.Attach(null);
			s_All.Remove(this);
			m_Transform.m_Destroyed = true;
			m_Destroyed = true;
		}
	}
}
