using UnityEngine;
using System;

// The adult check in front of the mini-games. Only the player's own answer opens it.
public class CheckAge
{
	private const string playerpref_adultuser = "adultuser";

	public bool IsAdultUser()
	{
		return PlayerPrefs.GetInt(playerpref_adultuser, 0) == 1;
	}

	// True for an adult. Otherwise asks once; a yes is kept and calls onAdult.
	public bool CheckAdultUser(Action onAdult)
	{
		if (IsAdultUser())
			return true;

		PopupUI.Instance.OpenQuestion(Localization.Get("CheckAge_Title"), Localization.Get("CheckAge_Message"), () =>
		{
			PlayerPrefs.SetInt(playerpref_adultuser, 1);
			PlayerPrefs.Save();
			if (onAdult != null)
				onAdult();
		}, null);
		return false;
	}
}
