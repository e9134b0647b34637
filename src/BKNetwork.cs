/*
 * Owns one NetClient with the C2GS proxy for requests and the GS2C stub for answers, wired in
 * Awake. Login connects to GAME_SERVER_ADDRESS or the local default and sends the saved uid; the
 * login answer fixes the server clock, fills AccountManager and AccountRewardManager, and saves
 * the uid. Request methods only send. Each answer first updates the account state and then calls
 * the waiting callbacks, either single slots set per request or handler lists the screens add to
 * and delete from. The server can also name another server, which ChangeNextServer connects to.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Nettention.Proud;
using BKNetworkFrameworkCS;
using BowlingKingCommon;

// The game server connection: sends the game's requests through the C2GS proxy and hands the
// server's answers to the managers and to the handlers the screens set. Messages are delivered in
// Update, one frame after the server sent them.
public class BKNetwork : MonoBehaviour
{
	private const string DefaultServerAddress = "127.0.0.1:33000";
	private const string playerpref_uid = "uid";

	private static BKNetwork s_instance = null;

	public static BKNetwork Instance
	{
		get
		{
			if (s_instance == null)
			{
				// Looks the component up among active objects; nothing here creates one, so this
				// stays null while no BKNetwork exists.
				s_instance = (BKNetwork)FindObjectOfType(typeof(BKNetwork));
			}
			return s_instance;
		}
	}

	[System.NonSerialized]
	public PushManager m_localPushManager;

	/// <summary>
	/// Screen handlers for the rush join and roulette answers; each is skipped while null.
	/// </summary>
	public Action<int> JoinBowlingRushAck;
	public Action<RouletteResultType, CReward> RouletteStartAck;

	private NetClient m_client = new NetClient();
	private BowlingKingC2GS.Proxy m_proxy = new BowlingKingC2GS.Proxy();
	private BowlingKingGS2C.Stub m_stub = new BowlingKingGS2C.Stub();

	/// <summary>
	/// One pending login callback: Connect overwrites it and CallLogin clears it before calling, so
	/// each callback runs at most once.
	/// </summary>
	private Action<bool> m_onLogin;
	/// <summary>
	/// The cash shop and periodic reward callbacks keep the last one passed and are never cleared,
	/// so a later answer of that kind calls it again.
	/// </summary>
	private Action m_onCashShopEventInfo;
	private Action<CommonDefine.PeriodicRewardType> m_onPeriodicReward;
	/// <summary>
	/// In these handler lists a callback stays until deleted, one added twice runs twice, and
	/// Delete removes a single occurrence.
	/// </summary>
	private List<Action> m_collectChipAcks = new List<Action>();
	private List<Action<CommonDefine.RewardType, CommonDefine.RewardCostType, int, int>> m_payRewardHandlers = new List<Action<CommonDefine.RewardType, CommonDefine.RewardCostType, int, int>>();

	/// <summary>
	/// Set together at login; ServerTime extrapolates from this pair.
	/// </summary>
	private DateTime m_loginServerTime;
	private float m_loginGameTime;
	private string m_nextServerAddress;

	void Awake()
	{
		s_instance = this;
		DontDestroyOnLoad(gameObject);

		// Proxy and stub are attached before any connect, so requests can be sent and answers
		// dispatched from the first message.
		m_client.AttachProxy(m_proxy);
		m_client.AttachStub(m_stub);

		// The stub handlers are static fields, so each Awake binds them to its own instance's
		// methods.
		BowlingKingGS2C.Stub.RequestLoginAck = OnRequestLoginAck;
		BowlingKingGS2C.Stub.CollectChipAck = OnCollectChipAck;
		BowlingKingGS2C.Stub.NotifyFacebookInviteFriendResult = OnNotifyFacebookInviteFriendResult;
		BowlingKingGS2C.Stub.NotifyPayReward = OnNotifyPayReward;
		BowlingKingGS2C.Stub.NotifyPayPeriodicReward = OnNotifyPayPeriodicReward;
		BowlingKingGS2C.Stub.NotifyRoulette = OnNotifyRoulette;
		BowlingKingGS2C.Stub.JoinBowlingRushGameAck = OnJoinBowlingRushGameAck;
		BowlingKingGS2C.Stub.CashShopEventInfoAck = OnCashShopEventInfoAck;
		BowlingKingGS2C.Stub.NotifyRankingSeasonInfoAck = OnNotifyRankingSeasonInfoAck;
		BowlingKingGS2C.Stub.NotifyRankingList = OnNotifyRankingList;
		BowlingKingGS2C.Stub.ChangeGameServerReq = OnChangeGameServerReq;
	}

	void Update()
	{
		// Received messages are dispatched here, so every handler below runs on Unity's main
		// thread during Update.
		m_client.FrameMove();
	}

	// The server's clock: its time at login plus the time the game has run since.
	public DateTime ServerTime
	{
		// Example: a login answer at server 12:00:00 with Time.time 5 gives 12:01:00 at Time.time
		// 65. Before login both fields are zero, so the clock counts up from DateTime.MinValue.
		get { return m_loginServerTime.AddSeconds(Time.time - m_loginGameTime); }
	}

	public void Login(Action<bool> onComplete)
	{
		Connect(Environment.GetEnvironmentVariable("GAME_SERVER_ADDRESS") ?? DefaultServerAddress, onComplete);
	}

	private void Connect(string address, Action<bool> onComplete)
	{
		m_onLogin = onComplete;
		// A failed connect reports false to the callback at once and sends no login request.
		if (!m_client.Connect(address))
		{
			Debug.LogError("BKNetwork: no game server at " + address);
			CallLogin(false);
			return;
		}
		// Sends the uid saved by an earlier login, or an empty string on the first run.
		m_proxy.RequestLogin(HostID.Server, RmiContext.ReliableSend, PlayerPrefs.GetString(playerpref_uid, string.Empty));
	}

	private void CallLogin(bool success)
	{
		Action<bool> onLogin = m_onLogin;
		m_onLogin = null;
		if (onLogin != null)
			onLogin(success);
	}

	// True once the server has named the next server to move to.
	public bool IsReadyNextServer
	{
		get { return !string.IsNullOrEmpty(m_nextServerAddress); }
	}

	// Moves to the server the current one named, logging in again there.
	public void ChangeNextServer()
	{
		// The address is cleared first, so IsReadyNextServer turns false; the new login has no
		// callback, but its answer still refreshes the account.
		string address = m_nextServerAddress;
		m_nextServerAddress = null;
		m_client.Disconnect();
		Connect(address, null);
	}

	public void CollectChipReq(CommonDefine.CollectType type)
	{
		m_proxy.CollectChipReq(HostID.Server, RmiContext.ReliableSend, (int)type);
	}

	public void AddCollectChipAck(Action callback)
	{
		m_collectChipAcks.Add(callback);
	}

	public void DeleteCollectChipAck(Action callback)
	{
		m_collectChipAcks.Remove(callback);
	}

	public void AddNotifyPayReward(Action<CommonDefine.RewardType, CommonDefine.RewardCostType, int, int> callback)
	{
		m_payRewardHandlers.Add(callback);
	}

	public void DeleteNotifyPayReward(Action<CommonDefine.RewardType, CommonDefine.RewardCostType, int, int> callback)
	{
		m_payRewardHandlers.Remove(callback);
	}

	public void NotifyADReward(int rewardType, string placement)
	{
		m_proxy.NotifyADReward(HostID.Server, RmiContext.ReliableSend, rewardType, placement);
	}

	public void NotifyTwitterLogin()
	{
		m_proxy.NotifyTwitterLogin(HostID.Server, RmiContext.ReliableSend);
	}

	public void NotifyFacebookInviteFriends(int inviteCount)
	{
		m_proxy.NotifyFacebookInviteFriends(HostID.Server, RmiContext.ReliableSend, inviteCount);
	}

	public void NotifyOfferwallClick(int offerwallType)
	{
		m_proxy.NotifyOfferwallClick(HostID.Server, RmiContext.ReliableSend, offerwallType);
	}

	public void PeriodicRewardReq(CommonDefine.PeriodicRewardType type, string placement, Action<CommonDefine.PeriodicRewardType> callback)
	{
		m_onPeriodicReward = callback;
		m_proxy.PeriodicRewardReq(HostID.Server, RmiContext.ReliableSend, (int)type, placement);
	}

	public void CashShopEventInfoReq(Action callback)
	{
		m_onCashShopEventInfo = callback;
		m_proxy.CashShopEventInfoReq(HostID.Server, RmiContext.ReliableSend);
	}

	// One roulette spin; the server answers through RouletteStartAck.
	public void RouletteStartReq()
	{
		m_proxy.ReqeuestRouletteStart(HostID.Server, RmiContext.ReliableSend);
	}

	public void JoinBowlingRushGameReq(EMINI_GAME_COST_TYPE costType)
	{
		m_proxy.JoinBowlingRushGameReq(HostID.Server, RmiContext.ReliableSend, (int)costType);
	}

	public void RequestRankingList(RankingType type, int from, int to)
	{
		m_proxy.RequestRankingList(HostID.Server, RmiContext.ReliableSend, (int)type, from, to);
	}

	// Server answers ------------------------------------------------------------------------

	private bool OnRequestLoginAck(HostID remote, RmiContext rmiContext, bool bResult, CActorInfo MyCharInfo, List<CAchievementInProgress> listAchievementInProgress, DateTime serverTime, bool bIsViewADForJackpotKing, CActorInfo_Extra ActorInfo_Extra)
	{
		// A refused login stores nothing and only reports false.
		if (bResult)
		{
			m_loginServerTime = serverTime;
			m_loginGameTime = Time.time;
			AccountManager.Instance.SetAccountInfo(MyCharInfo, ActorInfo_Extra);
			AccountRewardManager.Instance.SetRewardState(ActorInfo_Extra.ReceivedRewards, ActorInfo_Extra.PeriodicRewardCounts);
			JackpotKingUI._bIsViewADForJackpotKing = bIsViewADForJackpotKing;
			JackpotKingUI.Instance.RefreshJackpotKingPlayTime = ActorInfo_Extra.JackpotKingRefreshTime;
			// Saved so the next Login sends this uid.
			PlayerPrefs.SetString(playerpref_uid, MyCharInfo.UID);
		}
		CallLogin(bResult);
		return true;
	}

	private bool OnCollectChipAck(HostID remote, RmiContext rmiContext, int nErrorCode, long i64Chip, DateTime collectTime)
	{
		// A refused collect changes no state and calls no handler.
		if (nErrorCode != (int)COMMON_ERROR_CODE.ERROR_SUCCESS)
		{
			Debug.LogWarning("BKNetwork: collect refused, " + (COMMON_ERROR_CODE)nErrorCode);
			return true;
		}
		AccountManager.Instance.Chip = i64Chip;
		AccountManager.Instance.SetCollectTime(collectTime);
		// A copy, so a handler may remove itself while the list is walked.
		foreach (Action callback in m_collectChipAcks.ToArray())
			callback();
		return true;
	}

	private bool OnNotifyFacebookInviteFriendResult(HostID remote, RmiContext rmiContext, int nDailyInviteCnt, int nInviteFriendCount)
	{
		AccountManager.Instance.DailyInviteCnt = nDailyInviteCnt;
		AccountManager.Instance.InviteFriendCount = nInviteFriendCount;
		return true;
	}

	private bool OnNotifyPayReward(HostID remote, RmiContext rmiContext, int nRewardType, int nRewardCostType, int nItemID, int nCount, long i64Cash, long i64Chip)
	{
		// Cash and chips are the server's totals and replace the local ones; the reward is marked
		// received before the handlers see it.
		AccountManager.Instance.Cash = i64Cash;
		AccountManager.Instance.Chip = i64Chip;
		AccountRewardManager.Instance.SetRewardReceived((CommonDefine.RewardType)nRewardType);
		foreach (Action<CommonDefine.RewardType, CommonDefine.RewardCostType, int, int> handler in m_payRewardHandlers.ToArray())
			handler((CommonDefine.RewardType)nRewardType, (CommonDefine.RewardCostType)nRewardCostType, nItemID, nCount);
		return true;
	}

	private bool OnNotifyPayPeriodicReward(HostID remote, RmiContext rmiContext, int nPeriodicRewardType, int nCount)
	{
		CommonDefine.PeriodicRewardType type = (CommonDefine.PeriodicRewardType)nPeriodicRewardType;
		// The count is stored before the callback, so the callback reads the new count.
		AccountRewardManager.Instance.SetPeriodicRewardCount(type, nCount);
		if (m_onPeriodicReward != null)
			m_onPeriodicReward(type);
		return true;
	}

	private bool OnNotifyRoulette(HostID remote, RmiContext rmiContext, int nResultType, CReward Reward, long i64Cash, long i64Chip)
	{
		AccountManager.Instance.Cash = i64Cash;
		AccountManager.Instance.Chip = i64Chip;
		// Cash and chips are updated before the screen hears the result.
		if (RouletteStartAck != null)
			RouletteStartAck((RouletteResultType)nResultType, Reward);
		return true;
	}

	private bool OnJoinBowlingRushGameAck(HostID remote, RmiContext rmiContext, int nErrorCode)
	{
		if (JoinBowlingRushAck != null)
			JoinBowlingRushAck(nErrorCode);
		return true;
	}

	private bool OnCashShopEventInfoAck(HostID remote, RmiContext rmiContext, bool bIsEvent)
	{
		// The event flag is set before the callback reads it.
		ShopUI.Instance.bIsEvent = bIsEvent;
		if (m_onCashShopEventInfo != null)
			m_onCashShopEventInfo();
		return true;
	}

	private bool OnNotifyRankingSeasonInfoAck(HostID remote, RmiContext rmiContext, int nRankingType, DateTime seasonEndTime, List<RankingRewardInfo> listReward)
	{
		RankManager.Instance.SetSeasonInfo((RankingType)nRankingType, seasonEndTime, listReward);
		return true;
	}

	private bool OnNotifyRankingList(HostID remote, RmiContext rmiContext, int nRankingType, CRankingInfo MyRankingInfo, List<CRankingUserData> listRanking)
	{
		RankManager.Instance.SetRankingList((RankingType)nRankingType, MyRankingInfo, listRanking);
		return true;
	}

	private bool OnChangeGameServerReq(HostID remote, RmiContext rmiContext, string strServerAddress)
	{
		// Only remembered; the move happens when ChangeNextServer is called.
		m_nextServerAddress = strServerAddress;
		return true;
	}
}
