/*
 * Keeps the A/B test group of each trial the user is in and answers the game's feature checks from
 * it. Load clears the map, hands the account UID to LibraManager, passes the raw answer to
 * GameGoliath, then maps each trial under serverParameter that LibraInfoManager knows to a group
 * type. The properties read that map and fall back to a per-trial default.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ABTestManager
{
	// Trial names of the Libra tests the game reads.
	private const string TrialBowlingRush = "BowlingRush";
	private const string TrialJackpotKing = "JackpotKingNewVersion";
	private const string TrialTrickshot = "Trickshot";
	private const string TrialTutorial = "TutorialNewVersion";
	private const string TrialPinLane = "NewPinLane";

	static ABTestManager s_instance = null;

	public static ABTestManager Instance
	{
		get
		{
			if (s_instance == null)
			{
				s_instance = new ABTestManager();
			}
			return s_instance;
		}
	}

	// Group type of each trial the user is in. A trial missing here takes its default.
	private Dictionary<string, int> m_groupTypes = new Dictionary<string, int>();

	/// <summary>
	/// BowlingRush and Trickshot default to 1, so they read as enabled when Load failed or the
	/// answer left them out; the other trials default to off.
	/// </summary>
	public bool GetBowlingRushEnable { get { return GetGroupType(TrialBowlingRush, 1) == 1; } }
	/// <summary>
	/// The only property that returns the raw group type; the bool properties treat every type but
	/// 1 as off.
	/// </summary>
	public int GetJackpotKingNewVersion { get { return GetGroupType(TrialJackpotKing, 0); } }
	public bool GetTrickshotEnable { get { return GetGroupType(TrialTrickshot, 1) == 1; } }
	public bool GetTutorialNewVersion { get { return GetGroupType(TrialTutorial, 0) == 1; } }
	public bool IsNewPinLane { get { return GetGroupType(TrialPinLane, 0) == 1; } }

	private int GetGroupType(string trialName, int defaultType)
	{
		int type;
		return m_groupTypes.TryGetValue(trialName, out type) ? type : defaultType;
	}

	// Asks the Libra server for the user's groups: {"userid":..,"apikey":..,"serverParameter":{trial: group}}
	public void Load()
	{
		m_groupTypes.Clear();

		// AccountManager has a UID only after the login answer, so Load belongs after login.
		LibraManager.Instance.SetUID(AccountManager.Instance.UID);
		string result = LibraManager.Instance.Load();
		Debug.Log("ABTestManager: libra answer " + (result ?? "none"));
		if (result == null)
		{
			return;
		}

		GameGoliath.Instance.Eventlibra(result);

		Dictionary<string, object> answer = MiniJSON.Json.Deserialize(result) as Dictionary<string, object>;
		object param;
		if (answer == null || !answer.TryGetValue("serverParameter", out param) || !(param is Dictionary<string, object>))
		{
			return;
		}

		foreach (KeyValuePair<string, object> trial in (Dictionary<string, object>)param)
		{
			LibraInfoManager.LibraInfo info = LibraInfoManager.Instance.GetLibraInfo(trial.Key);
			if (info == null)
			{
				continue;
			}

			string groupName = Convert.ToString(trial.Value);
			// A null or empty group name takes the trial's default group type; Convert.ToString
			// turns null into an empty string.
			m_groupTypes[trial.Key] = string.IsNullOrEmpty(groupName) ? info.nDefaultGroupType : LibraInfoManager.Instance.GetGroupType(info.nID, groupName);
			Debug.Log("ABTestManager: " + trial.Key + " group " + m_groupTypes[trial.Key]);
		}
	}
}
