/*
 * Shows a location's daily event popup at most once a day, keeping in PlayerPrefs the day number
 * it was last shown for each location.
 */
using UnityEngine;
using System.Collections.Generic;

// The daily popup of a place (the "daily<Location>" list of Resources/Events.json): once a day.
public class DailyPopupUI
{
	static DailyPopupUI s_instance = null;
	public static DailyPopupUI Instance
	{
		get
		{
			if (s_instance == null)
				s_instance = new DailyPopupUI();
			return s_instance;
		}
	}

	private const string playerpref_dailypopupday = "dailypopupday_";

	public void Open(CommonDefine.DailyLocation location)
	{
		string key = playerpref_dailypopupday + location;
		Dictionary<string, object> popup = PopupUI.Instance.FindOpenEvent("daily" + location);
		// Returns when no event is open or the popup was already shown today; for MainMenu the key
		// is "dailypopupday_MainMenu" and the event list is "dailyMainMenu".
		if (popup == null || PlayerPrefs.GetInt(key, 0) == Utility.DayCount())
			return;

		PlayerPrefs.SetInt(key, Utility.DayCount());
		PlayerPrefs.Save();
		PopupUI.Instance.OpenNotice(Localization.Get((string)popup["title"]), Localization.Get((string)popup["message"]));
	}
}
