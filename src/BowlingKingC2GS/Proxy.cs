/*
 * Builds and sends the client's requests to the game server. Each method creates a fresh Message,
 * writes the message's RmiID first, then its arguments in a fixed order, and passes it to the
 * inherited RmiSend addressed to a single host. The order of the Marshaler writes is the whole
 * wire layout, so it must match the order in which the stub's case for that ID reads the arguments
 * back. Methods with no arguments send the ID alone.
 */
using Nettention.Proud;

namespace BowlingKingC2GS
{
	// The requests the game sends, in the style of the generated server-to-client proxy.
	public class Proxy : RmiProxy
	{
		/// <summary>
		/// Names passed to RmiSend with each ID; they are spelled as the methods are,
		/// ReqeuestRouletteStart included.
		/// </summary>
		private const string RmiName_RequestLogin = "RequestLogin";
		private const string RmiName_CollectChipReq = "CollectChipReq";
		private const string RmiName_NotifyFacebookInviteFriends = "NotifyFacebookInviteFriends";
		private const string RmiName_NotifyTwitterLogin = "NotifyTwitterLogin";
		private const string RmiName_NotifyADReward = "NotifyADReward";
		private const string RmiName_RequestRankingList = "RequestRankingList";
		private const string RmiName_ReqeuestRouletteStart = "ReqeuestRouletteStart";
		private const string RmiName_CashShopEventInfoReq = "CashShopEventInfoReq";
		private const string RmiName_PeriodicRewardReq = "PeriodicRewardReq";
		private const string RmiName_JoinBowlingRushGameReq = "JoinBowlingRushGameReq";
		private const string RmiName_NotifyOfferwallClick = "NotifyOfferwallClick";

		/// <summary>
		/// The user ID string is the only argument; the stub's RequestLogin case reads exactly one
		/// string after the ID.
		/// </summary>
		public bool RequestLogin(HostID remote, RmiContext rmiContext, string strUID)
		{
			Message __msg__ = new Message();
			__msg__.Write(RmiIDs.RequestLogin);
			Marshaler.Write(__msg__, strUID);
			// The single remote is wrapped in a one-element array because RmiSend takes a set of
			// hosts; its bool result goes straight back to the caller.
			return RmiSend(new HostID[] { remote }, rmiContext, __msg__, RmiName_RequestLogin, RmiIDs.RequestLogin);
		}

		/// <summary>
		/// nCollectType is written as a plain int, and the stub hands it to its handler without
		/// converting it.
		/// </summary>
		public bool CollectChipReq(HostID remote, RmiContext rmiContext, int nCollectType)
		{
			Message __msg__ = new Message();
			__msg__.Write(RmiIDs.CollectChipReq);
			Marshaler.Write(__msg__, nCollectType);
			return RmiSend(new HostID[] { remote }, rmiContext, __msg__, RmiName_CollectChipReq, RmiIDs.CollectChipReq);
		}

		public bool NotifyFacebookInviteFriends(HostID remote, RmiContext rmiContext, int nInviteCount)
		{
			Message __msg__ = new Message();
			__msg__.Write(RmiIDs.NotifyFacebookInviteFriends);
			Marshaler.Write(__msg__, nInviteCount);
			return RmiSend(new HostID[] { remote }, rmiContext, __msg__, RmiName_NotifyFacebookInviteFriends, RmiIDs.NotifyFacebookInviteFriends);
		}

		/// <summary>
		/// No payload: the message is the RmiID alone, so the receiver has nothing to read after
		/// the ID.
		/// </summary>
		public bool NotifyTwitterLogin(HostID remote, RmiContext rmiContext)
		{
			Message __msg__ = new Message();
			__msg__.Write(RmiIDs.NotifyTwitterLogin);
			return RmiSend(new HostID[] { remote }, rmiContext, __msg__, RmiName_NotifyTwitterLogin, RmiIDs.NotifyTwitterLogin);
		}

		/// <summary>
		/// The int is written before the string; if these two calls were swapped, the stub's
		/// int-then-string reads would misparse the message.
		/// </summary>
		public bool NotifyADReward(HostID remote, RmiContext rmiContext, int nRewardType, string strPlacement)
		{
			Message __msg__ = new Message();
			__msg__.Write(RmiIDs.NotifyADReward);
			Marshaler.Write(__msg__, nRewardType);
			Marshaler.Write(__msg__, strPlacement);
			return RmiSend(new HostID[] { remote }, rmiContext, __msg__, RmiName_NotifyADReward, RmiIDs.NotifyADReward);
		}

		/// <summary>
		/// Three ints in the order ranking type, nFrom, nTo. For example, a call with 0, 1, 50
		/// arrives at the stub's handler as nRankingType 0, nFrom 1 and nTo 50.
		/// </summary>
		public bool RequestRankingList(HostID remote, RmiContext rmiContext, int nRankingType, int nFrom, int nTo)
		{
			Message __msg__ = new Message();
			__msg__.Write(RmiIDs.RequestRankingList);
			Marshaler.Write(__msg__, nRankingType);
			Marshaler.Write(__msg__, nFrom);
			Marshaler.Write(__msg__, nTo);
			return RmiSend(new HostID[] { remote }, rmiContext, __msg__, RmiName_RequestRankingList, RmiIDs.RequestRankingList);
		}

		public bool ReqeuestRouletteStart(HostID remote, RmiContext rmiContext)
		{
			Message __msg__ = new Message();
			__msg__.Write(RmiIDs.ReqeuestRouletteStart);
			return RmiSend(new HostID[] { remote }, rmiContext, __msg__, RmiName_ReqeuestRouletteStart, RmiIDs.ReqeuestRouletteStart);
		}

		public bool CashShopEventInfoReq(HostID remote, RmiContext rmiContext)
		{
			Message __msg__ = new Message();
			__msg__.Write(RmiIDs.CashShopEventInfoReq);
			return RmiSend(new HostID[] { remote }, rmiContext, __msg__, RmiName_CashShopEventInfoReq, RmiIDs.CashShopEventInfoReq);
		}

		/// <summary>
		/// Uses the same int-then-string layout as NotifyADReward, but under its own ID, 1071.
		/// </summary>
		public bool PeriodicRewardReq(HostID remote, RmiContext rmiContext, int nPeriodicRewardType, string strPlacement)
		{
			Message __msg__ = new Message();
			__msg__.Write(RmiIDs.PeriodicRewardReq);
			Marshaler.Write(__msg__, nPeriodicRewardType);
			Marshaler.Write(__msg__, strPlacement);
			return RmiSend(new HostID[] { remote }, rmiContext, __msg__, RmiName_PeriodicRewardReq, RmiIDs.PeriodicRewardReq);
		}

		/// <summary>
		/// nCostType travels as a bare int and is not checked against any enum before it is sent.
		/// </summary>
		public bool JoinBowlingRushGameReq(HostID remote, RmiContext rmiContext, int nCostType)
		{
			Message __msg__ = new Message();
			__msg__.Write(RmiIDs.JoinBowlingRushGameReq);
			Marshaler.Write(__msg__, nCostType);
			return RmiSend(new HostID[] { remote }, rmiContext, __msg__, RmiName_JoinBowlingRushGameReq, RmiIDs.JoinBowlingRushGameReq);
		}

		/// <summary>
		/// A single int payload under ID 1105, the highest of the IDs written here.
		/// </summary>
		public bool NotifyOfferwallClick(HostID remote, RmiContext rmiContext, int nOfferwallType)
		{
			Message __msg__ = new Message();
			__msg__.Write(RmiIDs.NotifyOfferwallClick);
			Marshaler.Write(__msg__, nOfferwallType);
			return RmiSend(new HostID[] { remote }, rmiContext, __msg__, RmiName_NotifyOfferwallClick, RmiIDs.NotifyOfferwallClick);
		}
	}
}
