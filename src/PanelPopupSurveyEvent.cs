using UnityEngine;
using System.Collections.Generic;

public class PanelPopupSurveyEvent : UIPopupPanel
{
	private const string playerpref_survey = "survey_";

	// The survey of the events file that is open now and not answered yet, or null.
	public static Dictionary<string, object> GetValidSurvey()
	{
		Dictionary<string, object> survey = PopupUI.Instance.FindOpenEvent("surveys");
		if (survey == null || PlayerPrefs.GetInt(playerpref_survey + survey["id"], 0) == 1)
			return null;
		return survey;
	}

	public static bool IsValidSurvey()
	{
		return GetValidSurvey() != null;
	}

	public static void SetAnswered(Dictionary<string, object> survey)
	{
		PlayerPrefs.SetInt(playerpref_survey + survey["id"], 1);
		PlayerPrefs.Save();
	}
}
