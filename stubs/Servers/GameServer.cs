// Stand-in for the game server: answers the game's requests through the in-process ProudNet stand-in, from its data file. It plays no bowling.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using Nettention.Proud;
using BKNetworkFrameworkCS;
using BowlingKingCommon;

namespace Servers
{
	public class GameServer
	{
		// The stub's handlers are static, so each finds the server its client is on.
		private static List<GameServer> s_servers = new List<GameServer>();

		private string m_address;
		private ServerData m_data;
		private NetServer m_net = new NetServer();
		private BowlingKingGS2C.Proxy m_proxy = new BowlingKingGS2C.Proxy();
		private Dictionary<HostID, Account> m_sessions = new Dictionary<HostID, Account>();
		private Random m_random = new Random();
		private RmiContext m_context = RmiContext.ReliableSend;

		static GameServer()
		{
			BowlingKingC2GS.Stub.BeforeRmiInvocation = summary => Console.WriteLine("[server] " + summary.rmiName + " from host " + (int)summary.hostID);
			BowlingKingC2GS.Stub.RequestLogin = (remote, context, uid) => Of(remote).OnRequestLogin(remote, uid);
			BowlingKingC2GS.Stub.CollectChipReq = (remote, context, type) => Of(remote).OnCollectChipReq(remote, type);
			BowlingKingC2GS.Stub.NotifyFacebookInviteFriends = (remote, context, count) => Of(remote).OnNotifyFacebookInviteFriends(remote, count);
			BowlingKingC2GS.Stub.ReqeuestRouletteStart = (remote, context) => Of(remote).OnRouletteStart(remote);
			BowlingKingC2GS.Stub.JoinBowlingRushGameReq = (remote, context, costType) => Of(remote).OnJoinBowlingRushGameReq(remote, costType);
			BowlingKingC2GS.Stub.NotifyADReward = (remote, context, rewardType, placement) => Of(remote).PayReward(remote, (CommonDefine.RewardType)rewardType);
			BowlingKingC2GS.Stub.NotifyTwitterLogin = (remote, context) => Of(remote).PayReward(remote, CommonDefine.RewardType.TwitterLogin);
			BowlingKingC2GS.Stub.PeriodicRewardReq = (remote, context, type, placement) => Of(remote).OnPeriodicRewardReq(remote, type);
			BowlingKingC2GS.Stub.NotifyOfferwallClick = (remote, context, type) => Of(remote).OnNotifyOfferwallClick(remote, type);
			BowlingKingC2GS.Stub.CashShopEventInfoReq = (remote, context) => Of(remote).OnCashShopEventInfoReq(remote);
			BowlingKingC2GS.Stub.RequestRankingList = (remote, context, type, from, to) => Of(remote).OnRequestRankingList(remote, type, from, to);
		}

		private static GameServer Of(HostID remote)
		{
			return s_servers.Find(server => Array.IndexOf(server.m_net.GetClientHostIDs(), remote) >= 0);
		}

		// The server's clock runs on game time, as the client's ServerTime does.
		private readonly DateTime m_startTime = DateTime.Now;
		private readonly float m_startGameTime = UnityEngine.Time.time;
		private DateTime Now { get { return m_startTime.AddSeconds(UnityEngine.Time.time - m_startGameTime); } }

		public GameServer(string address, string dataFile)
		{
			m_address = address;
			m_data = JsonSerializer.Deserialize<ServerData>(File.ReadAllText(dataFile), new JsonSerializerOptions { IncludeFields = true, PropertyNameCaseInsensitive = true });
			DateTime now = Now;
			foreach (Account account in m_data.Accounts)
				foreach (KeyValuePair<string, double> wait in account.WaitSeconds)
					account.Times[wait.Key] = now.AddSeconds(wait.Value);
			m_net.AttachStub(new BowlingKingC2GS.Stub());
			m_net.AttachProxy(m_proxy);
		}

		public void Start()
		{
			if (!m_net.Start(m_address))
				throw new InvalidOperationException("A server is already started at " + m_address);
			s_servers.Add(this);
		}

		public void Stop()
		{
			m_net.Stop();
			s_servers.Remove(this);
			m_sessions.Clear();
		}

		// Tells every client to move to the server at the address.
		public void MoveClientsTo(string address)
		{
			foreach (HostID remote in m_net.GetClientHostIDs())
				m_proxy.ChangeGameServerReq(remote, m_context, address);
		}

		private bool OnRequestLogin(HostID remote, string uid)
		{
			// A device without an account gets the first one of the data file.
			Account a = m_data.Accounts.Find(account => account.Uid == uid) ?? m_data.Accounts[0];
			m_sessions[remote] = a;
			a.Add("connect", 1);
			StartPeriod(a);

			CActorInfo info = new CActorInfo
			{
				UID = a.Uid, PID = a.Pid, Name = a.Name, FacebookID = a.FacebookId, CountryCode = a.Country,
				Level = (int)a.Get("level"), Exp = (int)a.Get("exp"), MaxExp = (int)a.Get("maxExp"),
				Cash = a.Get("cash"), Chip = a.Get("chip"), Stamina = (int)a.Get("stamina"), StaminaChargeTime = a.At("staminaCharge"),
				IsFacebookAccount = a.Flag("facebookAccount"),
				GamePlayCount = (int)a.Get("gamePlay"), AllGamePlayCount = (int)a.Get("allGamePlay"), GameWinCount = (int)a.Get("gameWin"), ConnectCount = (int)a.Get("connect"),
			};
			CActorInfo_Extra extra = new CActorInfo_Extra
			{
				IsNewInstaller = a.Flag("newInstaller"), IsNewUser = a.Flag("newUser"), ClearBeginnerTutorial = a.Flag("clearBeginnerTutorial"),
				IsTutorialWin = a.Flag("tutorialWin"), IsOpenedSlotMachine = a.Flag("openedSlotMachine"), IsDeliberate = a.Flag("deliberate"),
				CanPlayAttendance = a.Flag("attendance"), CanPlayFreeSlotMachine = Now >= a.At("freeSlotMachine"),
				IsViewOfferForTapjoy = a.Flag("offerTapjoy"), IsViewOfferForSuperSonic = a.Flag("offerSuperSonic"),
				FreeSlotMachineTime = a.At("freeSlotMachine"), CollectTime = a.At("collect"), JackpotKingRefreshTime = a.At("jackpotKing"),
				InviteFriendCount = (int)a.Get("inviteFriend"), DailyInviteCnt = (int)a.Get("dailyInvite"),
				MinigamePlayPossibleCount = (int)a.Get("minigamePlay"), MinigameRoulettePossibleCount = (int)a.Get("minigameRoulette"),
				MinigameJackpotKingPossibleCount = (int)a.Get("minigameJackpotKing"), MinigameRushPossibleCount = (int)a.Get("minigameRush"),
				ReceivedRewards = a.ReceivedRewards.ConvertAll(name => (int)Enum.Parse<CommonDefine.RewardType>(name)),
				PeriodicRewardCounts = new Dictionary<byte, int>(a.PeriodicCounts),
			};
			m_proxy.RequestLoginAck(remote, m_context, true, info, new List<CAchievementInProgress>(), Now, a.Flag("viewADForJackpotKing"), extra);

			// The weekly Bowling Rush season ends next Monday at midnight.
			int days = ((int)DayOfWeek.Monday - (int)DateTime.Today.DayOfWeek + 7) % 7;
			List<RankingRewardInfo> rewards = m_data.RankingRewards.ConvertAll(r => new RankingRewardInfo { conditionValueMin = r.Min, conditionValueMax = r.Max, rewardType = Enum.Parse<RewardType>(r.Type), rewardValue = r.Value });
			return m_proxy.NotifyRankingSeasonInfoAck(remote, m_context, (int)RankingType.BowlingRush, DateTime.Today.AddDays(days == 0 ? 7 : days), rewards);
		}

		// Periodic rewards count per day.
		private void StartPeriod(Account a)
		{
			if (a.PeriodDay != DateTime.Today)
			{
				a.PeriodDay = DateTime.Today;
				a.PeriodicCounts.Clear();
			}
		}

		// Money goes to its counter (chip, cash, diamond, ticket), an item or ball to its own (item4, ball101).
		private void Pay(Account a, string type, int key, long value)
		{
			a.Add(type.ToLowerInvariant() + (key == 0 ? string.Empty : key.ToString()), value);
		}

		private bool OnCollectChipReq(HostID remote, int collectType)
		{
			Account a = m_sessions[remote];
			COMMON_ERROR_CODE error = COMMON_ERROR_CODE.ERROR_COLLECT_COOL_TIME;
			if (collectType == (int)CommonDefine.CollectType.After_CoolTime && Now >= a.At("collect"))
			{
				a.Add("chip", m_data.Collect.Reward);
				a.Times["collect"] = Now.AddSeconds(m_data.Collect.CoolTimeSeconds);
				error = COMMON_ERROR_CODE.ERROR_SUCCESS;
			}
			return m_proxy.CollectChipAck(remote, m_context, (int)error, a.Get("chip"), a.At("collect"));
		}

		private bool OnNotifyFacebookInviteFriends(HostID remote, int inviteCount)
		{
			Account a = m_sessions[remote];
			a.Add("dailyInvite", inviteCount);
			a.Add("inviteFriend", inviteCount);
			return m_proxy.NotifyFacebookInviteFriendResult(remote, m_context, (int)a.Get("dailyInvite"), (int)a.Get("inviteFriend"));
		}

		private bool OnRouletteStart(HostID remote)
		{
			Account a = m_sessions[remote];
			CReward reward = new CReward();
			RouletteResultType result = RouletteResultType.NotEnoughCash;
			if (a.Get("cash") >= m_data.Roulette.Cost)
			{
				a.Add("cash", -m_data.Roulette.Cost);
				int total = 0;
				foreach (RouletteReward r in m_data.Roulette.Rewards)
					total += r.Weight;
				int roll = m_random.Next(total);
				RouletteReward picked = m_data.Roulette.Rewards.Find(r => (roll -= r.Weight) < 0);
				reward = new CReward { Type = Enum.Parse<RewardType>(picked.Type), Key = picked.Key, Value = picked.Value };
				Pay(a, picked.Type, picked.Key, picked.Value);
				result = RouletteResultType.Successed;
			}
			return m_proxy.NotifyRoulette(remote, m_context, (int)result, reward, a.Get("cash"), a.Get("chip"));
		}

		private bool OnJoinBowlingRushGameReq(HostID remote, int costType)
		{
			Account a = m_sessions[remote];
			EMINI_GAME_COST_TYPE type = (EMINI_GAME_COST_TYPE)costType;
			long fee;
			m_data.BowlingRushFee.TryGetValue(type.ToString(), out fee);
			string money = type.ToString().ToLowerInvariant();
			COMMON_ERROR_CODE error = COMMON_ERROR_CODE.ERROR_SUCCESS;
			if (a.Get(money) < fee)
				error = type == EMINI_GAME_COST_TYPE.Chip ? COMMON_ERROR_CODE.ERROR_NOT_ENOUGH_CHIP : COMMON_ERROR_CODE.ERROR_NOT_ENOUGH_CASH;
			else if (fee > 0)
				a.Add(money, -fee);
			return m_proxy.JoinBowlingRushGameAck(remote, m_context, (int)error);
		}

		// Pays an ad or Twitter reward; a one-time reward is paid only once.
		private bool PayReward(HostID remote, CommonDefine.RewardType type)
		{
			Account a = m_sessions[remote];
			RewardData r;
			if (!m_data.Rewards.TryGetValue(type.ToString(), out r) || (r.Once && a.ReceivedRewards.Contains(type.ToString())))
				return true;
			if (r.Once)
				a.ReceivedRewards.Add(type.ToString());
			Pay(a, r.Cost, r.Item, r.Value);
			return m_proxy.NotifyPayReward(remote, m_context, (int)type, (int)Enum.Parse<CommonDefine.RewardCostType>(r.Cost), r.Item, (int)r.Value, a.Get("cash"), a.Get("chip"));
		}

		private bool OnPeriodicRewardReq(HostID remote, int type)
		{
			Account a = m_sessions[remote];
			StartPeriod(a);
			List<PeriodicStep> steps;
			int count;
			a.PeriodicCounts.TryGetValue((byte)type, out count);
			if (m_data.PeriodicRewards.TryGetValue(((CommonDefine.PeriodicRewardType)type).ToString(), out steps) && count < steps.Count)
			{
				Pay(a, "Item", steps[count].ItemId, steps[count].Count);
				a.PeriodicCounts[(byte)type] = ++count;
			}
			return m_proxy.NotifyPayPeriodicReward(remote, m_context, type, count);
		}

		private bool OnCashShopEventInfoReq(HostID remote)
		{
			return m_proxy.CashShopEventInfoAck(remote, m_context, m_data.ShopEvent);
		}

		private bool OnNotifyOfferwallClick(HostID remote, int offerwallType)
		{
			m_sessions[remote].Add("offerwallClick" + offerwallType, 1);
			return true;
		}

		// The data file's players and this player (once scored), best first; ranks from and to both included.
		private bool OnRequestRankingList(HostID remote, int type, int from, int to)
		{
			Account a = m_sessions[remote];
			List<CRankingUserData> all = m_data.Ranking.ConvertAll(e => new CRankingUserData { UserPID = e.Pid, Name = e.Name, CountryCode = e.Country, Score = e.Score });
			all.RemoveAll(user => user.UserPID == a.Pid);
			if (a.Get("rushScore") > 0)
				all.Add(new CRankingUserData { UserPID = a.Pid, Name = a.Name, CountryCode = a.Country, Score = a.Get("rushScore") });
			all.Sort((x, y) => y.Score.CompareTo(x.Score));
			CRankingInfo mine = new CRankingInfo();
			for (int i = 0; i < all.Count; ++i)
			{
				all[i].Ranking = i + 1;
				if (all[i].UserPID == a.Pid)
				{
					mine.Ranking = all[i].Ranking;
					mine.Score = all[i].Score;
				}
			}
			return m_proxy.NotifyRankingList(remote, m_context, type, mine, all.FindAll(user => user.Ranking >= from && user.Ranking <= to));
		}
	}
}
