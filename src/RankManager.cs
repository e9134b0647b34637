/*
 * Keeps one record of ranking state for each ranking type: the player's own entry, the list,
 * whether the list has arrived, the season end time and the rewards. RequestRankingList clears the
 * ready flag and sends the request; SetRankingList stores the reply and sets the flag.
 * SetSeasonInfo stores season data separately. All getters go through Get, which creates an empty
 * record on first use.
 */
using System;
using System.Collections.Generic;
using BKNetworkFrameworkCS;

// Rankings from the game server: the season (end time and rewards) sent after login, and the list
// asked for with RequestRankingList.
public class RankManager
{
	static RankManager s_instance = null;

	public static RankManager Instance
	{
		get
		{
			if (s_instance == null)
			{
				s_instance = new RankManager();
			}
			return s_instance;
		}
	}

	private class Ranking
	{
		public bool isListComplete;
		public CRankingInfo myInfo;
		public List<CRankingUserData> list;
		public DateTime seasonEndTime;
		public List<RankingRewardInfo> rewards;
	}

	private Dictionary<RankingType, Ranking> m_rankings = new Dictionary<RankingType, Ranking>();

	/// <summary>
	/// The getters never see a missing record. Before data arrives, the list, own entry and rewards
	/// are null, the flag is false and the end time is DateTime's default.
	/// </summary>
	private Ranking Get(RankingType type)
	{
		Ranking ranking;
		if (!m_rankings.TryGetValue(type, out ranking))
		{
			ranking = new Ranking();
			m_rankings[type] = ranking;
		}
		return ranking;
	}

	// Ranks from and to count from 1, both included.
	public void RequestRankingList(RankingType type, int from, int to)
	{
		// The flag is cleared before the request is sent, so IsRankingListUpdateComplete reports
		// false until SetRankingList delivers the new list.
		Get(type).isListComplete = false;
		BKNetwork.Instance.RequestRankingList(type, from, to);
	}

	public bool IsRankingListUpdateComplete(RankingType type) { return Get(type).isListComplete; }
	public CRankingInfo MyInfo(RankingType type) { return Get(type).myInfo; }
	public List<CRankingUserData> GetRankingList(RankingType type) { return Get(type).list; }
	public List<RankingRewardInfo> GetRankReward(RankingType type) { return Get(type).rewards; }
	public DateTime CurrentSeasonEndTime(RankingType type) { return Get(type).seasonEndTime; }

	public void SetRankingList(RankingType type, CRankingInfo myInfo, List<CRankingUserData> list)
	{
		Ranking ranking = Get(type);
		ranking.myInfo = myInfo;
		ranking.list = list;
		ranking.isListComplete = true;
	}

	public void SetSeasonInfo(RankingType type, DateTime seasonEndTime, List<RankingRewardInfo> rewards)
	{
		Ranking ranking = Get(type);
		ranking.seasonEndTime = seasonEndTime;
		ranking.rewards = rewards;
	}
}
