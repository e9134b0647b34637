using UnityEngine;
using System;

// The one shared notice popup: a title, a message, OK and, for a question, Cancel.
public class PanelPopupNotice : UIPopupPanel
{
	public UILabel labelTitle;
	public UILabel labelMessage;
	public GameObject btnOk;
	public GameObject btnCancel;

	private Action<bool> m_onClose;

	void Awake()
	{
		UIEventListener.Get(btnOk).onClick = OnClickFunction;
		UIEventListener.Get(btnCancel).onClick = OnClickFunction;
	}

	public void SetText(string title, string message, bool isQuestion)
	{
		labelTitle.text = title;
		labelMessage.text = message;
		btnCancel.SetActive(isQuestion);
	}

	// Opens a popup level; onClose hears whether OK was pressed.
	public void Play(string title, string message, bool isQuestion, Action<bool> onClose)
	{
		SetText(title, message, isQuestion);
		m_onClose = onClose;
		UIPopupPanelManager.PlayPopup(this);
	}

	void OnClickFunction(GameObject go)
	{
		Action<bool> onClose = m_onClose;
		m_onClose = null;
		Out();

		if (onClose != null)
			onClose(go == btnOk);
	}
}
