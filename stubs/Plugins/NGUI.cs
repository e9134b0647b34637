// Stand-in for NGUI (the UI library): the widgets, the grid and the event listener the game uses.
using System;
using System.Collections.Generic;
using UnityEngine;

public class UILabel : MonoBehaviour
{
	private string m_text = string.Empty;
	private Color m_color = new Color(1f, 1f, 1f, 1f);

	public string text { get { return m_text; } set { m_text = value ?? string.Empty; } }
	public Color color { get { return m_color; } set { m_color = value; } }
}

public class UITexture : MonoBehaviour
{
	private Texture m_mainTexture;

	public Texture mainTexture { get { return m_mainTexture; } set { m_mainTexture = value; } }
}

public class UISprite : MonoBehaviour
{
	private string m_spriteName = string.Empty;
	private float m_fillAmount = 1f;

	public string spriteName { get { return m_spriteName; } set { m_spriteName = value; } }
	public float fillAmount { get { return m_fillAmount; } set { m_fillAmount = Mathf.Clamp01(value); } }

	// As NGUI's widgets do: whole-pixel position, unit scale.
	public void MakePixelPerfect()
	{
		Vector3 pos = transform.localPosition;
		transform.localPosition = new Vector3(MathF.Round(pos.x), MathF.Round(pos.y), pos.z);
		transform.localScale = new Vector3(1f, 1f, 1f);
	}
}

public class UIGrid : MonoBehaviour
{
	public enum Sorting
	{
		None,
		Alphabetic,
	}

	/// <summary>
	/// NGUI's UIGrid has public cellWidth and cellHeight and arranges horizontally by default; this
	/// stub fixes 200 and only stacks downward.
	/// </summary>
	private const float cellHeight = 200f;

	public Sorting sorting = Sorting.None;

	// Lays the active children out in one column, in name order when sorting is Alphabetic.
	public void Reposition()
	{
		List<Transform> list = new List<Transform>();
		for (int i = 0; i < transform.childCount; ++i)
		{
			Transform child = transform.GetChild(i);
			if (child.gameObject.activeSelf)
			{
				list.Add(child);
			}
		}

		if (sorting == Sorting.Alphabetic)
		{
			list.Sort((a, b) => string.CompareOrdinal(a.name, b.name));
		}

		for (int i = 0; i < list.Count; ++i)
		{
			list[i].localPosition = new Vector3(0f, -i * cellHeight, list[i].localPosition.z);
		}
	}
}

public class UIToggle : MonoBehaviour
{
	private bool m_value;

	/// <summary>
	/// Setting value here only stores it, while NGUI's UIToggle also notifies its onChange
	/// delegates.
	/// </summary>
	public bool value { get { return m_value; } set { m_value = value; } }
	public bool isChecked { get { return value; } set { this.value = value; } }
}

public class UIScrollView : MonoBehaviour
{
	// Scrolls back to the start of the content.
	public void ResetPosition()
	{
		transform.localPosition = new Vector3(0f, 0f, 0f);
	}
}

public class UIDragScrollView : MonoBehaviour
{
	public UIScrollView scrollView;
}

public class UIEventListener : MonoBehaviour
{
	public delegate void VoidDelegate(GameObject go);

	public VoidDelegate onClick;

	public static UIEventListener Get(GameObject go)
	{
		UIEventListener listener = go.GetComponent<UIEventListener>();
		if (listener == null)
		{
			listener = go.AddComponent<UIEventListener>();
		}
		return listener;
	}
}
