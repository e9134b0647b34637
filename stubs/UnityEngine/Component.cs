// Stand-in for the Unity engine: Component, Behaviour and Transform (the hierarchy).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Component : Object
	{
		internal GameObject m_GameObject;

		public GameObject gameObject
		{
			get { return m_GameObject; }
		}

		public Transform transform
		{
			get { return m_GameObject.transform; }
		}

		public override string name
		{
			get { return m_GameObject.name; }
			set { m_GameObject.name = value; }
		}

		internal virtual void DestroyComponent(bool wasActive)
		{
			m_GameObject.m_Components.Remove(this);
			m_Destroyed = true;
		}
	}

	public class Behaviour : Component
	{
		bool m_Enabled = true;

		public bool enabled
		{
			get { return m_Enabled; }
			set
			{
				if (value == m_Enabled)
					return;
				m_Enabled = value;
				MonoBehaviour mb = this as MonoBehaviour;
				if ((object)mb != null && mb.m_Awoken && gameObject.activeInHierarchy)
					mb.Send(value ? "OnEnable" : "OnDisable");
			}
		}

		public bool isActiveAndEnabled
		{
			get { return m_Enabled && gameObject.activeInHierarchy; }
		}
	}

	public class Transform : Component, IEnumerable
	{
		internal Transform m_Parent;
		internal readonly List<Transform> m_Children = new List<Transform>();

		public Vector3 localPosition { get; set; }
		public Vector3 localScale { get; set; } = Vector3.one;

		public Transform parent
		{
			get { return m_Parent; }
		}

		public int childCount
		{
			get { return m_Children.Count; }
		}

		/// <summary>
		/// An index out of range throws the list's ArgumentOutOfRangeException in this stub, where
		/// Unity throws a UnityException.
		/// </summary>
		public Transform GetChild(int index)
		{
			return m_Children[index];
		}

		// There is no world space here, so local position and scale stay.
		public void SetParent(Transform parent)
		{
			if (!ReferenceEquals(parent, m_Parent))
				gameObject.ChangeActivation(() => Attach(parent));
		}

		internal void Attach(Transform parent)
		{
			if ((object)m_Parent != null)
				m_Parent.m_Children.Remove(this);
			m_Parent = parent;
			if ((object)parent != null)
				parent.m_Children.Add(this);
		}

		// Path of child names separated by '/', inactive children included.
		public Transform Find(string path)
		{
			Transform t = this;
			foreach (string part in path.Split('/'))
			{
				t = t.m_Children.Find(c => c.name == part);
				if ((object)t == null)
					return null;
			}
			return t;
		}

		public IEnumerator GetEnumerator()
		{
			return m_Children.ToArray().GetEnumerator();
		}
	}
}
