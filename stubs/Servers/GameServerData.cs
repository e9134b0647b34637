// Stand-in for the game server's database: the accounts and tables of its data file (account.json), and each account's state.
using System;
using System.Collections.Generic;

namespace Servers
{
	public class ServerData
	{
		public List<Account> Accounts;
		public CollectData Collect;
		public RouletteData Roulette;
		// Bowling Rush fee by EMINI_GAME_COST_TYPE name.
		public Dictionary<string, long> BowlingRushFee = new Dictionary<string, long>();
		// By CommonDefine.RewardType name.
		public Dictionary<string, RewardData> Rewards = new Dictionary<string, RewardData>();
		// By CommonDefine.PeriodicRewardType name: the n-th reward of a day.
		public Dictionary<string, List<PeriodicStep>> PeriodicRewards = new Dictionary<string, List<PeriodicStep>>();
		public bool ShopEvent;
		public List<RankingEntry> Ranking = new List<RankingEntry>();
		public List<RankReward> RankingRewards = new List<RankReward>();
	}

	public class CollectData { public long Reward; public double CoolTimeSeconds; }
	public class RouletteData { public long Cost; public List<RouletteReward> Rewards; }
	// Type: a BKNetworkFrameworkCS.RewardType name.
	public class RouletteReward { public string Type; public int Key; public long Value; public int Weight; }
	// Cost: a CommonDefine.RewardCostType name; Item: its item id, 0 for money.
	public class RewardData { public string Cost; public int Item; public long Value; public bool Once; }
	public class PeriodicStep { public int ItemId; public int Count; }
	public class RankingEntry { public int Pid; public string Name; public string Country; public long Score; }
	public class RankReward { public int Min; public int Max; public string Type; public long Value; }

	public class Account
	{
		public string Uid;
		public int Pid;
		public string Name;
		public string FacebookId = string.Empty;
		public string Country;
		public Dictionary<string, bool> Flags = new Dictionary<string, bool>();
		// Money, items and counters by name (cash, chip, level, connect, ...).
		public Dictionary<string, long> Counters = new Dictionary<string, long>();
		// Seconds from the server's start until each time (freeSlotMachine, collect, jackpotKing, staminaCharge).
		public Dictionary<string, double> WaitSeconds = new Dictionary<string, double>();
		public List<string> ReceivedRewards = new List<string>();

		public Dictionary<string, DateTime> Times = new Dictionary<string, DateTime>();
		public Dictionary<byte, int> PeriodicCounts = new Dictionary<byte, int>();
		public DateTime PeriodDay;

		public bool Flag(string key) { bool value; Flags.TryGetValue(key, out value); return value; }
		public long Get(string key) { long value; Counters.TryGetValue(key, out value); return value; }
		public void Add(string key, long value) { Counters[key] = Get(key) + value; }
		// A time not in the data file has passed already.
		public DateTime At(string key) { DateTime value; return Times.TryGetValue(key, out value) ? value : DateTime.MinValue; }
	}
}
