/*
 * Wires the button in Awake and keeps one multicast delegate; removing a callback that was never
 * added leaves the delegate unchanged, and a tap with no callbacks does nothing.
 */
using UnityEngine;
using System;

// The back button: a tap calls every delegate added.
public class PanelBtnBack : UIPopupPanel
{
	public GameObject btnBack;

	private Action m_onBackBtnClick;

	void Awake()
	{
		UIEventListener.Get(btnBack).onClick = OnClickFunction;
	}

	public void AddBackBtnClickDelegate(Action callback)
	{
		m_onBackBtnClick += callback;
	}

	public void DeleteBackBtnClickDelegate(Action callback)
	{
		m_onBackBtnClick -= callback;
	}

	void OnClickFunction(GameObject go)
	{
		if (m_onBackBtnClick != null)
			m_onBackBtnClick();
	}
}
