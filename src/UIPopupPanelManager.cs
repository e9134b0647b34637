using UnityEngine;
using System.Collections.Generic;

public class UIPopupPanelManager : MonoBehaviour
{
	class PopupLevel
	{
		public UIPopupPanel popup;
		public List<UIPopupPanel> subPanels = new List<UIPopupPanel>();
	}

	static UIPopupPanelManager s_instance = null;
	public static UIPopupPanelManager Instance { get { return s_instance; } }

	static List<PopupLevel> s_levels = new List<PopupLevel>();
	static List<UIPopupPanel> s_shownPanels = new List<UIPopupPanel>();
	static UIPopupPanel s_main = null;

	public static int CurrentLevel { get { return s_levels.Count; } }

	// Blocks the screen; the black back is its dark variant.
	private UIPopupPanel m_touchDefence;
	private GameObject m_blackBack;

	void Awake()
	{
		s_instance = this;
		s_levels.Clear();
		s_shownPanels.Clear();
		s_main = null;

		m_touchDefence = new GameObject("PanelTouchDefence").AddComponent<UIPopupPanel>();
		m_blackBack = new GameObject("spriteBlackBack");
		m_blackBack.AddComponent<UISprite>().spriteName = "BlackBack";
		m_blackBack.transform.SetParent(m_touchDefence.transform);
		m_touchDefence.SetActive(false);
	}

	// Shows a screen's panels; the previous screen's main panel goes unless it is among them.
	public static void Play(UIPopupPanel main, params UIPopupPanel[] subPanels)
	{
		if (s_main != null && s_main != main && (subPanels == null || System.Array.IndexOf(subPanels, s_main) < 0))
			s_main.OutNow();
		s_main = main;

		Show(main, 0);
		if (subPanels != null)
		{
			foreach (UIPopupPanel panel in subPanels)
				Show(panel, 0);
		}
	}

	// Opens a popup a level up, with the sub panels that are not shown yet.
	public static void PlayPopup(UIPopupPanel popup, params UIPopupPanel[] subPanels)
	{
		if (popup._activeSelf)
			popup.OutNow();

		PopupLevel level = new PopupLevel();
		level.popup = popup;
		s_levels.Add(level);

		Show(popup, CurrentLevel);
		if (subPanels != null)
		{
			foreach (UIPopupPanel panel in subPanels)
			{
				if (panel._activeSelf)
					continue;
				level.subPanels.Add(panel);
				Show(panel, CurrentLevel);
			}
		}
	}

	static void Show(UIPopupPanel panel, int level)
	{
		if (panel == null)
			return;

		panel.PopupLevel = level;
		if (!s_shownPanels.Contains(panel))
			s_shownPanels.Add(panel);
		panel.In();
	}

	// Called by a panel that went out. A popup takes the levels above it and the sub panels it
	// opened with it, then the panels of the level below get focus.
	public static void OnPanelOut(UIPopupPanel panel)
	{
		s_shownPanels.Remove(panel);

		int index = s_levels.FindIndex(level => level.popup == panel);
		if (index < 0)
			return;

		List<PopupLevel> closed = s_levels.GetRange(index, s_levels.Count - index);
		s_levels.RemoveRange(index, closed.Count);
		for (int i = closed.Count - 1; i >= 0; --i)
		{
			closed[i].popup.OutNow();
			foreach (UIPopupPanel sub in closed[i].subPanels)
				sub.OutNow();
		}

		foreach (UIPopupPanel shown in s_shownPanels.ToArray())
		{
			if (shown._activeSelf && shown.PopupLevel == CurrentLevel)
				shown.Focus();
		}
	}

	public void SetInputDefenceBlackBack(bool on, float time = 0)
	{
		if (on)
			OpenDefence(true, time);
		else
			CloseTouchDefence();
	}

	public void OpenTouchDefence(float time)
	{
		OpenDefence(false, time);
	}

	public void CloseTouchDefence()
	{
		CancelInvoke("CloseTouchDefence");
		m_touchDefence.SetActive(false);
	}

	// With a time, the defence closes by itself after that many seconds.
	void OpenDefence(bool isBlackBack, float time)
	{
		CancelInvoke("CloseTouchDefence");
		m_blackBack.SetActive(isBlackBack);
		m_touchDefence.SetActive(true);
		if (time > 0)
			Invoke("CloseTouchDefence", time);
	}
}
