/*
 * Takes client-to-server messages on the receiving side and routes each one to a handler that the
 * host code assigns. ProcessReceivedMessage reads the leading RmiID, decodes that message's
 * arguments in the order the proxy wrote them, and passes a closure over them to Invoke. Invoke
 * brackets the handler call with the before- and after-invocation callbacks. Handlers and
 * callbacks sit in static fields, so one assignment serves every Stub instance and every remote
 * host. A delegate type is declared for many more messages than the switch decodes; only IDs with
 * a case here reach a handler, and any other ID makes ProcessReceivedMessage return false.
 */
using System;
using Nettention.Proud;

namespace BowlingKingC2GS
{
	public partial class Stub
	{
		/// <summary>
		/// Each delegate takes the sending host and a context, then that message's wire arguments
		/// in wire order. The bool it returns is discarded by the dispatch below.
		/// </summary>
		public delegate bool RequestLoginDelegate(HostID remote, RmiContext rmiContext, string strUID);
		public delegate bool LogoutNotifyDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool JoinLaneReqDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool NotifyCancelJoinLaneDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool NotifyLeaveLaneDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool ReBattleReqDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool ReadyToStartAckDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool UseItemReqDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool SendBallPathDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool SendPinPathDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool SendScoreDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool SendChatDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool StageUserCntReqDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool RequestAutoTestClientLoginDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool SendFrameInfo_TestDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool RefreshActorDataReqDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool PlaySlotMachineReqDelegate(HostID remote, RmiContext rmiContext);
		/// <summary>
		/// The extra int matches the single int that the CollectChipReq case reads.
		/// </summary>
		public delegate bool CollectChipReqDelegate(HostID remote, RmiContext rmiContext, int nCollectType);
		public delegate bool NotifyFacebookInviteFriendsDelegate(HostID remote, RmiContext rmiContext, int nInviteCount);
		public delegate bool NotifyStoreRateDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool NotifyFacebookLoginDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool NotifyFacebookLikeItDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool NotifyFacebookFeedMsgDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool NotifyAchievementDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool RequestFriendsInfoDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool InviteInGameFriendReqDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool AcceptInviteInGameFriendReqDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool RefuseInviteInGameFriendReqDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool BlockFriendReqDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool UnBlockFriendReqDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool JoinFriendBattleReqDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool NotifyCancelFriendBattleDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool AcceptFriendBattleReqDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool RefuseFriendBattleReqDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool NotifyTwitterLoginDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool NotifyChangeStageDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool RequestOnlineFriendStageInfoDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool ChangeInGameEquipBallReqDelegate(HostID remote, RmiContext rmiContext);
		/// <summary>
		/// The int-then-string order matches both the proxy's writes and the reads in the
		/// NotifyADReward case.
		/// </summary>
		public delegate bool NotifyADRewardDelegate(HostID remote, RmiContext rmiContext, int nRewardType, string strPlacement);
		/// <summary>
		/// nFrom and nTo are handed over exactly as read, so any ordering or bounds rule has to
		/// live in the handler.
		/// </summary>
		public delegate bool RequestRankingListDelegate(HostID remote, RmiContext rmiContext, int nRankingType, int nFrom, int nTo);
		public delegate bool NotifyTwitterFeedMsgDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool RequestRankingRewardDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool NewSendBallPathDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool NewSendPinPathDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool ReqeuestRouletteStartDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool BuyInGameEquipBallReqDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool NotifyPickupQuestionBoxDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool StartRoundDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool ReqeuestSearchPlayerDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool UserPingReqDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool RollBackFrameReqDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool ChangeInGameEquipPinReqDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool BuyInGameEquipPinReqDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool NotifyFacebookInviteQuiescenceFriendsDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool ChangeActorOptionDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool ChangeInGameEquipLaneReqDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool BuyInGameEquipLaneReqDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool ReselectRewardPieceReqDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool MiniGameHiLowStartReqDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool MiniGameHiLowPlayReqDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool MiniGameHiLowEndReqDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool UseItemSkillReqDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool WeeklyChallengeRewardReqDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool BuyCashStepCheckReqDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool BuyCashStepApplyReqDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool GiftBoxInfoReqDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool GiftBoxRecvReqDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool GiftBoxPesterReqDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool GiftBoxSendReqDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool CashShopEventInfoReqDelegate(HostID remote, RmiContext rmiContext);
		/// <summary>
		/// Same parameter shape as NotifyADRewardDelegate, but bound to its own ID and handler
		/// field.
		/// </summary>
		public delegate bool PeriodicRewardReqDelegate(HostID remote, RmiContext rmiContext, int nPeriodicRewardType, string strPlacement);
		public delegate bool RequestJackpotKingTopRankingReqDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool RequestJackpotKingSeasonInfoReqDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool JoinJackpotKingGameReqDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool NotifyPlayJackpotKingGameDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool LeaveJackpotKingGameReqDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool JoinTournamentReqDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool NotifyThrowBallForTournamentDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool NotifyThrowBallPathForTournamentDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool NotifyFallPinPathForTournamentDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool NotifyTurnScoreForTournamentDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool NotifyLeaveTournamentDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool NotifyDetectAbusingUserDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool NewSendBallPathForTrickShotDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool RequestBowlingRushGameInfoReqDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool ContinueBowlingRushGameReqDelegate(HostID remote, RmiContext rmiContext);
		/// <summary>
		/// nCostType arrives as a raw int. Mapping it to a cost kind, such as EMINI_GAME_COST_TYPE,
		/// is left to the handler.
		/// </summary>
		public delegate bool JoinBowlingRushGameReqDelegate(HostID remote, RmiContext rmiContext, int nCostType);
		public delegate bool EndBowlingRushGameReqDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool JoinJackpotKingGameReqVer2Delegate(HostID remote, RmiContext rmiContext);
		public delegate bool RewardFyberReqDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool NotifyABTestTypeDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool ChangeGameServerAckDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool ChallengeSagaSynchronizationReqDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool JoinChallengeSagaGameReqDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool EndChallengeSagaGameReqDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool ContinueChallengeSagaGameReqDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool SearchChallengeSagaMapInfoReqDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool RestoreReceiptReqDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool JoinJackpotKingGameReqVer3Delegate(HostID remote, RmiContext rmiContext);
		public delegate bool BuyEquipGroupReqDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool ChangeEquipGroupReqDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool ChangeEquipInteriorReqDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool NotifyDetectAbusingApplicationDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool PayNonExpendableItemReqDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool NotifyOfferwallClickDelegate(HostID remote, RmiContext rmiContext, int nOfferwallType);
		public delegate bool NotifyLibraGroupDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool RequestLoginVer2Delegate(HostID remote, RmiContext rmiContext);
		public delegate bool SendFrameInfo_PinExpansionDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool SendScore_PinExpansionDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool SendScore_QuickFireDelegate(HostID remote, RmiContext rmiContext);

		// The handlers the server sets; a message whose handler is not set reaches no one.
		public static RequestLoginDelegate RequestLogin { set { requestLoginHandler = value; } }
		/// <summary>
		/// These properties have setters only: a handler can be replaced or cleared with null but
		/// not read back, and the last assignment applies to every remote.
		/// </summary>
		public static CollectChipReqDelegate CollectChipReq { set { collectChipReqHandler = value; } }
		public static NotifyFacebookInviteFriendsDelegate NotifyFacebookInviteFriends { set { notifyFacebookInviteFriendsHandler = value; } }
		public static NotifyTwitterLoginDelegate NotifyTwitterLogin { set { notifyTwitterLoginHandler = value; } }
		public static NotifyADRewardDelegate NotifyADReward { set { notifyADRewardHandler = value; } }
		public static RequestRankingListDelegate RequestRankingList { set { requestRankingListHandler = value; } }
		public static ReqeuestRouletteStartDelegate ReqeuestRouletteStart { set { reqeuestRouletteStartHandler = value; } }
		public static CashShopEventInfoReqDelegate CashShopEventInfoReq { set { cashShopEventInfoReqHandler = value; } }
		public static PeriodicRewardReqDelegate PeriodicRewardReq { set { periodicRewardReqHandler = value; } }
		public static JoinBowlingRushGameReqDelegate JoinBowlingRushGameReq { set { joinBowlingRushGameReqHandler = value; } }
		public static NotifyOfferwallClickDelegate NotifyOfferwallClick { set { notifyOfferwallClickHandler = value; } }
		/// <summary>
		/// Called by Invoke before each dispatched handler, with the ID, name and sending host.
		/// </summary>
		public static RmiStub.BeforeRmiInvocationDelegate BeforeRmiInvocation { set { beforeRmiInvocationHandler = value; } }

		/// <summary>
		/// Returns false only for an ID with no case here. A known ID returns true even when its
		/// handler is null, because each call is null-conditional.
		/// </summary>
		public override bool ProcessReceivedMessage(HostID remote, Message msg)
		{
			// The ID is read first because the proxy writes it first; each Read below continues
			// from where the previous one stopped.
			msg.Read(out RmiID rmiID);
			switch (rmiID)
			{
			// Arguments are decoded before Invoke runs, so they are consumed from msg even when no
			// handler is set, and the before-callback fires only after decoding has succeeded.
			case RmiIDs.RequestLogin:
			{
				Marshaler.Read(msg, out string strUID);
				// Every handler receives RmiContext.ReliableSend, not a context taken from the
				// incoming message.
				return Invoke(remote, rmiID, RmiName_RequestLogin, () => requestLoginHandler?.Invoke(remote, RmiContext.ReliableSend, strUID));
			}
			case RmiIDs.CollectChipReq:
			{
				Marshaler.Read(msg, out int nCollectType);
				return Invoke(remote, rmiID, RmiName_CollectChipReq, () => collectChipReqHandler?.Invoke(remote, RmiContext.ReliableSend, nCollectType));
			}
			case RmiIDs.NotifyFacebookInviteFriends:
			{
				Marshaler.Read(msg, out int nInviteCount);
				return Invoke(remote, rmiID, RmiName_NotifyFacebookInviteFriends, () => notifyFacebookInviteFriendsHandler?.Invoke(remote, RmiContext.ReliableSend, nInviteCount));
			}
			// With no payload there is nothing to read, so the case needs no braces.
			case RmiIDs.NotifyTwitterLogin:
				return Invoke(remote, rmiID, RmiName_NotifyTwitterLogin, () => notifyTwitterLoginHandler?.Invoke(remote, RmiContext.ReliableSend));
			case RmiIDs.NotifyADReward:
			{
				Marshaler.Read(msg, out int nRewardType);
				Marshaler.Read(msg, out string strPlacement);
				return Invoke(remote, rmiID, RmiName_NotifyADReward, () => notifyADRewardHandler?.Invoke(remote, RmiContext.ReliableSend, nRewardType, strPlacement));
			}
			// The three ints are read in the proxy's order. A request written as 0, 1, 50 reaches
			// the handler as nRankingType 0, nFrom 1 and nTo 50.
			case RmiIDs.RequestRankingList:
			{
				Marshaler.Read(msg, out int nRankingType);
				Marshaler.Read(msg, out int nFrom);
				Marshaler.Read(msg, out int nTo);
				return Invoke(remote, rmiID, RmiName_RequestRankingList, () => requestRankingListHandler?.Invoke(remote, RmiContext.ReliableSend, nRankingType, nFrom, nTo));
			}
			case RmiIDs.ReqeuestRouletteStart:
				return Invoke(remote, rmiID, RmiName_ReqeuestRouletteStart, () => reqeuestRouletteStartHandler?.Invoke(remote, RmiContext.ReliableSend));
			case RmiIDs.CashShopEventInfoReq:
				return Invoke(remote, rmiID, RmiName_CashShopEventInfoReq, () => cashShopEventInfoReqHandler?.Invoke(remote, RmiContext.ReliableSend));
			// The braces give each case's out variables their own scope. Without them,
			// strPlacement here would clash with the one declared in the NotifyADReward case,
			// because switch sections share one scope.
			case RmiIDs.PeriodicRewardReq:
			{
				Marshaler.Read(msg, out int nPeriodicRewardType);
				Marshaler.Read(msg, out string strPlacement);
				return Invoke(remote, rmiID, RmiName_PeriodicRewardReq, () => periodicRewardReqHandler?.Invoke(remote, RmiContext.ReliableSend, nPeriodicRewardType, strPlacement));
			}
			// The single int is read and passed on unchanged; the stub does not check it.
			case RmiIDs.JoinBowlingRushGameReq:
			{
				Marshaler.Read(msg, out int nCostType);
				return Invoke(remote, rmiID, RmiName_JoinBowlingRushGameReq, () => joinBowlingRushGameReqHandler?.Invoke(remote, RmiContext.ReliableSend, nCostType));
			}
			case RmiIDs.NotifyOfferwallClick:
			{
				Marshaler.Read(msg, out int nOfferwallType);
				return Invoke(remote, rmiID, RmiName_NotifyOfferwallClick, () => notifyOfferwallClickHandler?.Invoke(remote, RmiContext.ReliableSend, nOfferwallType));
			}
			}
			// IDs not listed fall out of the switch, and false reports that this stub did not
			// handle the message.
			return false;
		}

		/// <summary>
		/// Runs the before-callback, then the handler closure, then the after-callback,
		/// synchronously on the calling thread. If the handler throws, the after-callback is
		/// skipped and the exception leaves ProcessReceivedMessage.
		/// </summary>
		private static bool Invoke(HostID remote, RmiID rmiID, string rmiName, Action call)
		{
			// A fresh summary is built for each call, carrying the ID, name and remote host.
			if (beforeRmiInvocationHandler != null)
				beforeRmiInvocationHandler(new BeforeRmiSummary { rmiID = rmiID, rmiName = rmiName, hostID = remote });
			// The closure wraps a null-conditional call, so a missing handler does nothing here,
			// yet both callbacks still run around it.
			call();
			if (afterRmiInvocationHandler != null)
				afterRmiInvocationHandler(new AfterRmiSummary { rmiID = rmiID, rmiName = rmiName, hostID = remote });
			// Always true: the handler's bool is lost when the lambda is converted to Action,
			// which returns nothing.
			return true;
		}
	}
}
