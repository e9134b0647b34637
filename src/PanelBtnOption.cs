using UnityEngine;
using System;

// The bottom menu, with a back button shown outside the main menu.
public class PanelBtnOption : UIPopupPanel
{
	public GameObject btnBack;

	public Action Back;

	void Awake()
	{
		UIEventListener.Get(btnBack).onClick = OnClickFunction;
	}

	public void PlayBackButton()
	{
		btnBack.SetActive(true);
	}

	public void StopBackButton()
	{
		btnBack.SetActive(false);
	}

	void OnClickFunction(GameObject go)
	{
		if (Back != null)
			Back();
	}
}
