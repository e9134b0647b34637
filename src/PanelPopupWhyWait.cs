using UnityEngine;
using System;

// Tells why the chips cannot be collected yet: the time left.
public class PanelPopupWhyWait : UIPopupPanel
{
	public UILabel labelMessage;
	public GameObject btnOk;

	void Awake()
	{
		UIEventListener.Get(btnOk).onClick = OnClickFunction;
	}

	protected override void OnIn(bool isFirstCall)
	{
		// A negative remaining time shows as zero; hours come from TotalHours, so 90000 seconds
		// reads as 25 h 0 m 0 s instead of wrapping at a day.
		TimeSpan remain = TimeSpan.FromSeconds(Mathf.Max(0.0f, AccountManager.Instance.RemainCollectTime));
		labelMessage.text = Localization.Get("PanelPopupWhyWait_Message", (int)remain.TotalHours, remain.Minutes, remain.Seconds);
	}

	void OnClickFunction(GameObject go)
	{
		Out();
	}
}
