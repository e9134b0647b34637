/*
 * Builds the server's answers and notices to a client. Each method writes its RmiID, then its
 * fields in a fixed order, and sends the message to one host through RmiSend. Ints, longs, bools
 * and strings go through Marshaler, while DateTime values, lists and the BKNetworkFrameworkCS
 * classes go through CMyMarshaler. The receiver must decode each field with the matching reader,
 * in the same order.
 */
using System;
using System.Collections.Generic;
using Nettention.Proud;
using BKNetworkFrameworkCS;

namespace BowlingKingGS2C
{
	// The answers the game waits for (single-remote form).
	public partial class Proxy
	{
		/// <summary>
		/// The layout is the error code, then i64Chip as a long, then collectTime. The time is the
		/// only field written by CMyMarshaler.
		/// </summary>
		public bool CollectChipAck(HostID remote, RmiContext rmiContext, int nErrorCode, long i64Chip, DateTime collectTime)
		{
			Message __msg__ = new Message();
			__msg__.Write(RmiIDs.CollectChipAck);
			Marshaler.Write(__msg__, nErrorCode);
			Marshaler.Write(__msg__, i64Chip);
			CMyMarshaler.Write(__msg__, collectTime);
			return RmiSend(new HostID[] { remote }, rmiContext, __msg__, RmiName_CollectChipAck, RmiIDs.CollectChipAck);
		}

		/// <summary>
		/// Six scalars, four ints then two longs. A reader that took i64Chip before i64Cash would
		/// swap the two values.
		/// </summary>
		public bool NotifyPayReward(HostID remote, RmiContext rmiContext, int nRewardType, int nRewardCostType, int nItemID, int nCount, long i64Cash, long i64Chip)
		{
			Message __msg__ = new Message();
			__msg__.Write(RmiIDs.NotifyPayReward);
			Marshaler.Write(__msg__, nRewardType);
			Marshaler.Write(__msg__, nRewardCostType);
			Marshaler.Write(__msg__, nItemID);
			Marshaler.Write(__msg__, nCount);
			Marshaler.Write(__msg__, i64Cash);
			Marshaler.Write(__msg__, i64Chip);
			return RmiSend(new HostID[] { remote }, rmiContext, __msg__, RmiName_NotifyPayReward, RmiIDs.NotifyPayReward);
		}

		/// <summary>
		/// The season end time and the reward list follow the ranking type, and each list element
		/// is a RankingRewardInfo.
		/// </summary>
		public bool NotifyRankingSeasonInfoAck(HostID remote, RmiContext rmiContext, int nRankingType, DateTime seasonEndTime, List<RankingRewardInfo> listReward)
		{
			Message __msg__ = new Message();
			__msg__.Write(RmiIDs.NotifyRankingSeasonInfoAck);
			Marshaler.Write(__msg__, nRankingType);
			CMyMarshaler.Write(__msg__, seasonEndTime);
			CMyMarshaler.Write(__msg__, listReward);
			return RmiSend(new HostID[] { remote }, rmiContext, __msg__, RmiName_NotifyRankingSeasonInfoAck, RmiIDs.NotifyRankingSeasonInfoAck);
		}

		/// <summary>
		/// MyRankingInfo comes before listRanking, so the reader decodes the single CRankingInfo
		/// before the list of CRankingUserData.
		/// </summary>
		public bool NotifyRankingList(HostID remote, RmiContext rmiContext, int nRankingType, CRankingInfo MyRankingInfo, List<CRankingUserData> listRanking)
		{
			Message __msg__ = new Message();
			__msg__.Write(RmiIDs.NotifyRankingList);
			Marshaler.Write(__msg__, nRankingType);
			CMyMarshaler.Write(__msg__, MyRankingInfo);
			CMyMarshaler.Write(__msg__, listRanking);
			return RmiSend(new HostID[] { remote }, rmiContext, __msg__, RmiName_NotifyRankingList, RmiIDs.NotifyRankingList);
		}

		/// <summary>
		/// Two ints, the periodic reward type and then the count.
		/// </summary>
		public bool NotifyPayPeriodicReward(HostID remote, RmiContext rmiContext, int nPeriodicRewardType, int nCount)
		{
			Message __msg__ = new Message();
			__msg__.Write(RmiIDs.NotifyPayPeriodicReward);
			Marshaler.Write(__msg__, nPeriodicRewardType);
			Marshaler.Write(__msg__, nCount);
			return RmiSend(new HostID[] { remote }, rmiContext, __msg__, RmiName_NotifyPayPeriodicReward, RmiIDs.NotifyPayPeriodicReward);
		}

		/// <summary>
		/// Reward is written between the result code and the two balances, so its encoded length
		/// decides where i64Cash begins.
		/// </summary>
		public bool NotifyRoulette(HostID remote, RmiContext rmiContext, int nResultType, CReward Reward, long i64Cash, long i64Chip)
		{
			Message __msg__ = new Message();
			__msg__.Write(RmiIDs.NotifyRoulette);
			Marshaler.Write(__msg__, nResultType);
			CMyMarshaler.Write(__msg__, Reward);
			Marshaler.Write(__msg__, i64Cash);
			Marshaler.Write(__msg__, i64Chip);
			return RmiSend(new HostID[] { remote }, rmiContext, __msg__, RmiName_NotifyRoulette, RmiIDs.NotifyRoulette);
		}

		/// <summary>
		/// A single bool is the whole payload.
		/// </summary>
		public bool CashShopEventInfoAck(HostID remote, RmiContext rmiContext, bool bIsEvent)
		{
			Message __msg__ = new Message();
			__msg__.Write(RmiIDs.CashShopEventInfoAck);
			Marshaler.Write(__msg__, bIsEvent);
			return RmiSend(new HostID[] { remote }, rmiContext, __msg__, RmiName_CashShopEventInfoAck, RmiIDs.CashShopEventInfoAck);
		}

		public bool NotifyFacebookInviteFriendResult(HostID remote, RmiContext rmiContext, int nDailyInviteCnt, int nInviteFriendCount)
		{
			Message __msg__ = new Message();
			__msg__.Write(RmiIDs.NotifyFacebookInviteFriendResult);
			Marshaler.Write(__msg__, nDailyInviteCnt);
			Marshaler.Write(__msg__, nInviteFriendCount);
			return RmiSend(new HostID[] { remote }, rmiContext, __msg__, RmiName_NotifyFacebookInviteFriendResult, RmiIDs.NotifyFacebookInviteFriendResult);
		}

		/// <summary>
		/// The only payload is the error code as an int.
		/// </summary>
		public bool JoinBowlingRushGameAck(HostID remote, RmiContext rmiContext, int nErrorCode)
		{
			Message __msg__ = new Message();
			__msg__.Write(RmiIDs.JoinBowlingRushGameAck);
			Marshaler.Write(__msg__, nErrorCode);
			return RmiSend(new HostID[] { remote }, rmiContext, __msg__, RmiName_JoinBowlingRushGameAck, RmiIDs.JoinBowlingRushGameAck);
		}

		/// <summary>
		/// The address travels as a plain string through Marshaler.
		/// </summary>
		public bool ChangeGameServerReq(HostID remote, RmiContext rmiContext, string strServerAddress)
		{
			Message __msg__ = new Message();
			__msg__.Write(RmiIDs.ChangeGameServerReq);
			Marshaler.Write(__msg__, strServerAddress);
			return RmiSend(new HostID[] { remote }, rmiContext, __msg__, RmiName_ChangeGameServerReq, RmiIDs.ChangeGameServerReq);
		}
	}
}
