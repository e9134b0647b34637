/*
 * Combines the reward table, read once from the RewardTable text asset when the singleton is first
 * used, with the received state from the login answer. The table's rewards give each RewardType
 * name a cost and an optional once flag. Its periodicRewards give each PeriodicRewardType name how
 * many rewards one period pays. BKNetwork calls SetRewardState at login and the two setters as the
 * server pays, while screens ask IsRewardPossible and GetPeriodicReward.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

// The reward table (Resources/RewardTable.json) with the player's reward state from the game
// server: the one-time rewards already received and the periodic rewards received this period.
public class AccountRewardManager
{
	static AccountRewardManager s_instance = null;

	public static AccountRewardManager Instance
	{
		get
		{
			if (s_instance == null)
			{
				s_instance = new AccountRewardManager();
			}
			return s_instance;
		}
	}

	private Dictionary<CommonDefine.RewardType, AccountRewardInfo> m_rewards = new Dictionary<CommonDefine.RewardType, AccountRewardInfo>();
	private Dictionary<CommonDefine.PeriodicRewardType, List<AccountPeriodicRewardInfo>> m_periodicRewards = new Dictionary<CommonDefine.PeriodicRewardType, List<AccountPeriodicRewardInfo>>();
	private List<int> m_receivedRewards = new List<int>();
	private Dictionary<byte, int> m_periodicRewardCounts = new Dictionary<byte, int>();

	public AccountRewardManager()
	{
		// A missing key, a wrong shape or a name outside the enums throws here, through the casts
		// or Enum.Parse, and the instance is not created.
		Dictionary<string, object> table = (Dictionary<string, object>)MiniJSON.Json.Deserialize(Resources.Load<TextAsset>("RewardTable").text);
		foreach (KeyValuePair<string, object> pair in (Dictionary<string, object>)table["rewards"])
		{
			Dictionary<string, object> row = (Dictionary<string, object>)pair.Value;
			AccountRewardInfo info = new AccountRewardInfo();
			info.rewardCost = Convert.ToInt32(row["rewardCost"]);
			// once is optional and defaults to false.
			info.isOnce = row.ContainsKey("once") && Convert.ToBoolean(row["once"]);
			m_rewards[(CommonDefine.RewardType)Enum.Parse(typeof(CommonDefine.RewardType), pair.Key)] = info;
		}
		foreach (KeyValuePair<string, object> pair in (Dictionary<string, object>)table["periodicRewards"])
		{
			// The number of rewards a period pays.
			List<AccountPeriodicRewardInfo> steps = new List<AccountPeriodicRewardInfo>();
			// A value of 3 gives three entries; 0 or less gives an empty list, so
			// GetPeriodicReward returns null for that type at any count of 0 or above.
			for (int i = Convert.ToInt32(pair.Value); i > 0; --i)
				steps.Add(new AccountPeriodicRewardInfo());
			m_periodicRewards[(CommonDefine.PeriodicRewardType)Enum.Parse(typeof(CommonDefine.PeriodicRewardType), pair.Key)] = steps;
		}
	}

	public void SetRewardState(List<int> receivedRewards, Dictionary<byte, int> periodicRewardCounts)
	{
		// Keeps the server's list and dictionary themselves, so the setters below change those
		// objects.
		m_receivedRewards = receivedRewards;
		m_periodicRewardCounts = periodicRewardCounts;
	}

	public void SetRewardReceived(CommonDefine.RewardType type)
	{
		AccountRewardInfo info = GetRewardInfo(type);
		// Only once-paid rewards are recorded, and each type at most once.
		if (info != null && info.isOnce && !m_receivedRewards.Contains((int)type))
			m_receivedRewards.Add((int)type);
	}

	public void SetPeriodicRewardCount(CommonDefine.PeriodicRewardType type, int count)
	{
		m_periodicRewardCounts[(byte)type] = count;
	}

	public AccountRewardInfo GetRewardInfo(CommonDefine.RewardType type)
	{
		AccountRewardInfo info;
		m_rewards.TryGetValue(type, out info);
		return info;
	}

	// A reward in the table, unless it is paid once and was received already.
	public bool IsRewardPossible(CommonDefine.RewardType type)
	{
		AccountRewardInfo info = GetRewardInfo(type);
		return info != null && !(info.isOnce && m_receivedRewards.Contains((int)type));
	}

	public int GetPeriodicRewardCount(CommonDefine.PeriodicRewardType type)
	{
		int count;
		// A type never received reads 0.
		m_periodicRewardCounts.TryGetValue((byte)type, out count);
		return count;
	}

	// The reward paid after count rewards of this period; null once the period's rewards are used up.
	public AccountPeriodicRewardInfo GetPeriodicReward(CommonDefine.PeriodicRewardType type, int count)
	{
		List<AccountPeriodicRewardInfo> steps;
		// With three entries, count 2 returns the last one and count 3 returns null.
		if (!m_periodicRewards.TryGetValue(type, out steps) || count >= steps.Count)
			return null;
		return steps[count];
	}
}
