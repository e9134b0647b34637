/*
 * Decodes incoming server-to-client remote calls and hands each one to a handler the application
 * has registered. ProcessReceivedMessage first reads the message ID and matches it against the
 * RmiIDs constants. It then reads that message's arguments from the stream in a fixed order and
 * passes Invoke a closure over them. Invoke runs the before hook, the handler and the after hook,
 * in that order. Handlers and hooks sit in static storage behind write-only properties, so one
 * registration serves every Stub instance, and a later assignment replaces the earlier one.
 */
using System;
using System.Collections.Generic;
using Nettention.Proud;
using BKNetworkFrameworkCS;

namespace BowlingKingGS2C
{
	public partial class Stub
	{
		/// <summary>
		/// After the sending host and an RmiContext, each delegate takes that message's arguments
		/// in the order the matching case reads them off the wire. The bool a handler returns is
		/// dropped by Invoke and never changes what ProcessReceivedMessage reports.
		/// </summary>
		public delegate bool RequestLoginAckDelegate(HostID remote, RmiContext rmiContext, bool bResult, CActorInfo MyCharInfo, List<CAchievementInProgress> listAchievementInProgress, DateTime serverTime, bool bIsViewADForJackpotKing, CActorInfo_Extra ActorInfo_Extra);
		public delegate bool NotifySendChatDelegate(HostID remote, RmiContext rmiContext, int nUserPID, string strMessage);
		public delegate bool JoinLaneAckDelegate(HostID remote, RmiContext rmiContext, bool bResult, int nErrorCode);
		/// <summary>
		/// Carries the opponent and three equipment records, an achievement count sent as its own
		/// field ahead of the achievement list, and two byte-keyed preset dictionaries, followed by
		/// four plain ints.
		/// </summary>
		public delegate bool ReadyToStartReqDelegate(HostID remote, RmiContext rmiContext, CActorInfo_Opponent OpponentInfo, CEquipBallInfo EquipBall, CEquipPinInfo EquipPin, CEquipLaneInfo EquipLane, int nCompleteAchievementCnt, List<int> listCompleteAchievement, Dictionary<byte, int> dicTrickShotPreset, Dictionary<byte, int> dicQuestionBoxPreset, int nMissionID, int nJackpotRate, int i32TotalTournamentPlayCnt, int i32TotalTournamentWonCnt);
		/// <summary>
		/// The parameter types here must match the types the matching case reads. A lane number
		/// arrives as ulong, the play sequence as byte, and the entry fee and prize as long.
		/// </summary>
		public delegate bool NotifyStartGameDelegate(HostID remote, RmiContext rmiContext, ulong ulLaneNumber, byte btPlaySequence, long i64EntryFee, long i64WinningPrize);
		public delegate bool NotifyExpiredReadyTimeDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool NotifyExpiredStartAckTimeDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool NotifyPlayerLeaveDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool NotifyExpiredRemainTimeDelegate(HostID remote, RmiContext rmiContext, int nPID);
		public delegate bool ReBattleAckDelegate(HostID remote, RmiContext rmiContext, int nPID, bool bResult, int nErrorCode, bool bIsAllIn);
		public delegate bool NotifyExpiredReBattleWaittingTimeDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool UseItemAckDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool NotifyBallPathDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool NotifyPinPathDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool NotifyPlayResultDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool NotifyNextPlayerDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool NotifyGameResultDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool NotifyChangeChipDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool NotifyChangeGoldDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool NotifyChangeExpDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool NotifyLevelUpDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool NotifyChangeTicketDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool NotifyChangeLadderPointDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool NotifyChangeGradeDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool StageUserCntAckDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool NotifyBinaryBallPathDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool NotifyBinaryPinPathDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool RefreshActorDataAckDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool PlaySlotMachineAckDelegate(HostID remote, RmiContext rmiContext);
		/// <summary>
		/// The error code comes first, then the chip amount and the collect time. A handler
		/// receives all three whatever the error code is, because the case does no branching on it.
		/// </summary>
		public delegate bool CollectChipAckDelegate(HostID remote, RmiContext rmiContext, int nErrorCode, long i64Chip, DateTime collectTime);
		public delegate bool NotifyPayRewardDelegate(HostID remote, RmiContext rmiContext, int nRewardType, int nRewardCostType, int nItemID, int nCount, long i64Cash, long i64Chip);
		public delegate bool NotifyAchievementCompleteDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool SendFriendsInfoDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool NotifyOnlineFriendsDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool NotifyChangeFriendOnlineStateDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool InviteInGameFriendAckDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool AcceptInviteInGameFriendAckDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool RefuseInviteInGameFriendAckDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool BlockFriendAckDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool UnBlockFriendAckDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool JoinFriendBattleAckDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool NotifyReceiveFriendBattleDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool AcceptFriendBattleAckDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool RefuseFriendBattleAckDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool NotifyRefuseFriendBattleDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool NotifyExpiredFriendBattleWaittingTimeDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool NotifyCancelFriendBattleByRequesterDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool ChangeInGameEquipBallAckDelegate(HostID remote, RmiContext rmiContext);
		/// <summary>
		/// The season end time and the reward list are decoded by CMyMarshaler, so their exact wire
		/// form is set there, not in this file.
		/// </summary>
		public delegate bool NotifyRankingSeasonInfoAckDelegate(HostID remote, RmiContext rmiContext, int nRankingType, DateTime seasonEndTime, List<RankingRewardInfo> listReward);
		public delegate bool NotifyPlayerRankingInfoAckDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool NotifyRankingListDelegate(HostID remote, RmiContext rmiContext, int nRankingType, CRankingInfo MyRankingInfo, List<CRankingUserData> listRanking);
		public delegate bool NotifyPlayerRankingHistoryAckDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool NotifyPayPeriodicRewardDelegate(HostID remote, RmiContext rmiContext, int nPeriodicRewardType, int nCount);
		public delegate bool NotifyNewBallPathDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool NotifyNewPinPathDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool NotifyBinaryRoundPathDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool NotifyMoveGameServerDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool NotifyRouletteDelegate(HostID remote, RmiContext rmiContext, int nResultType, CReward Reward, long i64Cash, long i64Chip);
		public delegate bool NotifySingleStagePlayInfoDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool BuyInGameEquipBallAckDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool NotifyChangeConsumeItemDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool NotifySystemPopUpDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool NotifySearchPlayerDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool UserPingAckDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool RollBackFrameAckDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool ChangeInGameEquipPinAckDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool BuyInGameEquipPinAckDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool NotifyMissionProgressDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool ChangeInGameEquipLaneAckDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool BuyInGameEquipLaneAckDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool RewardPinPieceAckDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool RewardLanePieceAckDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool NotifyChangeDiamondDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool MiniGameHiLowStartAckDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool MiniGameHiLowPlayAckDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool NotifyMiniGameHiLowRewardAckDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool NotifyUseItemSkillAckDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool NotifyChangeStaminaAckDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool NotifyWeeklyChallengeInfoDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool NotifyWeeklyChallengeStateDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool NotifyWeeklyChallengeRewardDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool NotifyWeeklyChallengeJoinWaitDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool BuyCashStepCheckAckDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool BuyCashStepApplyAckDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool NotifyGiftBoxAckDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool NotifyInsertGiftDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool GiftBoxRecvAckDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool GiftBoxSendAckDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool GiftBoxPesterAckDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool NotifyChangeExpireTimeAckDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool NotifyWeeklyChallengeFriendStateDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool CashShopEventInfoAckDelegate(HostID remote, RmiContext rmiContext, bool bIsEvent);
		public delegate bool NotifyFacebookInviteFriendResultDelegate(HostID remote, RmiContext rmiContext, int nDailyInviteCnt, int nInviteFriendCount);
		public delegate bool RequestJackpotKingTopRankingAckDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool RequestJackpotKingSeasonInfoAckDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool JoinJackpotKingGameAckDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool NotifyNextPlayJackpotKingGameDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool NotifyEndJackpotKingGameDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool NotifyJackpotKingEntityRecordDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool NotifyStartJackpotKingSeasonDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool NotifyEndJackpotKingSeasonDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool LeaveJackpotKingGameAckDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool NotifyStartTournamentMatchDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool NotifyBinaryTurnPathForTournamentDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool NotifyResultTurnForTournamentDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool NotifyStartDeathMatchForTournamentDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool NotifyResultMatchForTournamentDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool NotifyResultTournamentDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool NotifyEndTournamentDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool NotifyReadyToStartTournamentMatchDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool NotifyThrowBallPathForTournamentDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool NotifyFallPinPathForTournamentDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool NotifyTournamentMatchHistoryDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool JoinTournamentAckDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool NotifyCompleteJoinTournamentDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool NotifyChangeTournament2RoundTicketDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool NotifyNewBallPathForTrickShotDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool RequestBowlingRushGameInfoAckDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool ContinueBowlingRushGameAckDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool JoinBowlingRushGameAckDelegate(HostID remote, RmiContext rmiContext, int nErrorCode);
		public delegate bool EndBowlingRushGameAckDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool RequestJackpotKingSeasonInfoAckVer2Delegate(HostID remote, RmiContext rmiContext);
		public delegate bool RequestJackpotKingTopRankingAckVer2Delegate(HostID remote, RmiContext rmiContext);
		public delegate bool RewardFyberAckDelegate(HostID remote, RmiContext rmiContext);
		/// <summary>
		/// The address reaches the handler exactly as read, as a string. Nothing in this file
		/// parses it or checks it.
		/// </summary>
		public delegate bool ChangeGameServerReqDelegate(HostID remote, RmiContext rmiContext, string strServerAddress);
		public delegate bool ChallengeSagaSynchronizationAckDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool JoinChallengeSagaGameAckDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool EndChallengeSagaGameAckDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool ContinueChallengeSagaGameAckDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool SearchChallengeSagaMapInfoAckDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool RestoreReceiptAckDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool ReadyToStartVer2ReqDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool NotifyStartTournamentMatchVer2Delegate(HostID remote, RmiContext rmiContext);
		public delegate bool BuyEquipGroupAckDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool ChangeEquipGroupAckDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool ChangeEquipInteriorAckDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool PayNonExpendableItemAckDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool NotifyChangeStageDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool NotifyLoginPushToFBFriendDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool NotifyOnlineFriendsVer2Delegate(HostID remote, RmiContext rmiContext);
		public delegate bool NotifyAbsentMessageFriendDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool NotifyPlayPinExpansionResultDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool NotifyStartQuickFireGameDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool NotifyPlayQuickFireResultDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool NotifyOpponentPlayQuickFireResultDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool NotifyQuickFireGameResultDelegate(HostID remote, RmiContext rmiContext);

		// The handlers and the hooks around them; a message whose handler is not set reaches no one.
		public static RequestLoginAckDelegate RequestLoginAck { set { requestLoginAckHandler = value; } }
		/// <summary>
		/// There is no getter, so code cannot read back or chain a handler that is already set.
		/// Assigning null unregisters it; the matching case then still runs both hooks and still
		/// reports the message as handled.
		/// </summary>
		public static CollectChipAckDelegate CollectChipAck { set { collectChipAckHandler = value; } }
		public static NotifyPayRewardDelegate NotifyPayReward { set { notifyPayRewardHandler = value; } }
		public static NotifyRankingSeasonInfoAckDelegate NotifyRankingSeasonInfoAck { set { notifyRankingSeasonInfoAckHandler = value; } }
		public static NotifyRankingListDelegate NotifyRankingList { set { notifyRankingListHandler = value; } }
		public static NotifyPayPeriodicRewardDelegate NotifyPayPeriodicReward { set { notifyPayPeriodicRewardHandler = value; } }
		public static NotifyRouletteDelegate NotifyRoulette { set { notifyRouletteHandler = value; } }
		public static CashShopEventInfoAckDelegate CashShopEventInfoAck { set { cashShopEventInfoAckHandler = value; } }
		public static NotifyFacebookInviteFriendResultDelegate NotifyFacebookInviteFriendResult { set { notifyFacebookInviteFriendResultHandler = value; } }
		public static JoinBowlingRushGameAckDelegate JoinBowlingRushGameAck { set { joinBowlingRushGameAckHandler = value; } }
		public static ChangeGameServerReqDelegate ChangeGameServerReq { set { changeGameServerReqHandler = value; } }
		public static NotifySendChatDelegate NotifySendChat { set { notifySendChatHandler = value; } }
		public static JoinLaneAckDelegate JoinLaneAck { set { joinLaneAckHandler = value; } }
		public static ReadyToStartReqDelegate ReadyToStartReq { set { readyToStartReqHandler = value; } }
		public static NotifyStartGameDelegate NotifyStartGame { set { notifyStartGameHandler = value; } }
		public static NotifyExpiredReadyTimeDelegate NotifyExpiredReadyTime { set { notifyExpiredReadyTimeHandler = value; } }
		public static NotifyExpiredStartAckTimeDelegate NotifyExpiredStartAckTime { set { notifyExpiredStartAckTimeHandler = value; } }
		public static NotifyPlayerLeaveDelegate NotifyPlayerLeave { set { notifyPlayerLeaveHandler = value; } }
		public static NotifyExpiredRemainTimeDelegate NotifyExpiredRemainTime { set { notifyExpiredRemainTimeHandler = value; } }
		public static ReBattleAckDelegate ReBattleAck { set { reBattleAckHandler = value; } }
		public static NotifyExpiredReBattleWaittingTimeDelegate NotifyExpiredReBattleWaittingTime { set { notifyExpiredReBattleWaittingTimeHandler = value; } }
		/// <summary>
		/// These hooks run around every dispatched message, whether or not that message's own
		/// handler is set. They receive only the ID, the name constant and the sending host, never
		/// the decoded arguments.
		/// </summary>
		public static RmiStub.BeforeRmiInvocationDelegate BeforeRmiInvocation { set { beforeRmiInvocationHandler = value; } }
		public static RmiStub.AfterRmiInvocationDelegate AfterRmiInvocation { set { afterRmiInvocationHandler = value; } }

		/// <summary>
		/// Returns true for each ID listed in RmiIDs once the hooks and handler have run. Returns
		/// false for any other ID without calling anything, which tells the caller the message was
		/// not taken here. Each case must read fields with exactly the types and order the sender
		/// wrote; one field read with the wrong type or skipped shifts every later field.
		/// </summary>
		public override bool ProcessReceivedMessage(HostID remote, Message msg)
		{
			// The ID is read first, leaving the read position at the first argument. For example,
			// ID 2002 matches NotifySendChat, and the next two fields are then read as an int and
			// a string.
			msg.Read(out RmiID rmiID);
			switch (rmiID)
			{
			// Each case with arguments sits in its own braces, so later cases can reuse local
			// names such as bResult, nPID and nErrorCode without a clash.
			case RmiIDs.RequestLoginAck:
			{
				Marshaler.Read(msg, out bool bResult);
				// Game records, lists, dictionaries and DateTime values go through CMyMarshaler,
				// while plain numbers, bools and strings go through Marshaler. Switching a field
				// from one to the other changes how its bytes are read.
				CMyMarshaler.Read(msg, out CActorInfo MyCharInfo);
				CMyMarshaler.Read(msg, out List<CAchievementInProgress> listAchievementInProgress);
				CMyMarshaler.Read(msg, out DateTime serverTime);
				Marshaler.Read(msg, out bool bIsViewADForJackpotKing);
				CMyMarshaler.Read(msg, out CActorInfo_Extra ActorInfo_Extra);
				// Every argument is read before Invoke is called, so the closure captures only
				// finished locals. Each handler is given the same fixed RmiContext.ReliableSend
				// rather than anything taken from msg.
				return Invoke(remote, rmiID, RmiName_RequestLoginAck, () => requestLoginAckHandler?.Invoke(remote, RmiContext.ReliableSend, bResult, MyCharInfo, listAchievementInProgress, serverTime, bIsViewADForJackpotKing, ActorInfo_Extra));
			}
			case RmiIDs.NotifySendChat:
			{
				Marshaler.Read(msg, out int nUserPID);
				Marshaler.Read(msg, out string strMessage);
				// The chat text goes to the handler as read. No length or content checks are made
				// here.
				return Invoke(remote, rmiID, RmiName_NotifySendChat, () => notifySendChatHandler?.Invoke(remote, RmiContext.ReliableSend, nUserPID, strMessage));
			}
			case RmiIDs.JoinLaneAck:
			{
				Marshaler.Read(msg, out bool bResult);
				Marshaler.Read(msg, out int nErrorCode);
				return Invoke(remote, rmiID, RmiName_JoinLaneAck, () => joinLaneAckHandler?.Invoke(remote, RmiContext.ReliableSend, bResult, nErrorCode));
			}
			case RmiIDs.ReadyToStartReq:
			{
				// Twelve fields are read for this message, more than any other case, in the same
				// order the delegate declares them.
				CMyMarshaler.Read(msg, out CActorInfo_Opponent OpponentInfo);
				CMyMarshaler.Read(msg, out CEquipBallInfo EquipBall);
				CMyMarshaler.Read(msg, out CEquipPinInfo EquipPin);
				CMyMarshaler.Read(msg, out CEquipLaneInfo EquipLane);
				Marshaler.Read(msg, out int nCompleteAchievementCnt);
				CMyMarshaler.Read(msg, out List<int> listCompleteAchievement);
				// Both dictionaries have the same type, so swapping these two reads would raise no
				// error and would instead silently hand the trick shot presets over as question
				// box presets.
				CMyMarshaler.Read(msg, out Dictionary<byte, int> dicTrickShotPreset);
				CMyMarshaler.Read(msg, out Dictionary<byte, int> dicQuestionBoxPreset);
				Marshaler.Read(msg, out int nMissionID);
				Marshaler.Read(msg, out int nJackpotRate);
				Marshaler.Read(msg, out int i32TotalTournamentPlayCnt);
				Marshaler.Read(msg, out int i32TotalTournamentWonCnt);
				return Invoke(remote, rmiID, RmiName_ReadyToStartReq, () => readyToStartReqHandler?.Invoke(remote, RmiContext.ReliableSend, OpponentInfo, EquipBall, EquipPin, EquipLane, nCompleteAchievementCnt, listCompleteAchievement, dicTrickShotPreset, dicQuestionBoxPreset, nMissionID, nJackpotRate, i32TotalTournamentPlayCnt, i32TotalTournamentWonCnt));
			}
			case RmiIDs.NotifyStartGame:
			{
				// If btPlaySequence were read as an int instead of a byte, both long values after
				// it would be misaligned.
				Marshaler.Read(msg, out ulong ulLaneNumber);
				Marshaler.Read(msg, out byte btPlaySequence);
				Marshaler.Read(msg, out long i64EntryFee);
				Marshaler.Read(msg, out long i64WinningPrize);
				return Invoke(remote, rmiID, RmiName_NotifyStartGame, () => notifyStartGameHandler?.Invoke(remote, RmiContext.ReliableSend, ulLaneNumber, btPlaySequence, i64EntryFee, i64WinningPrize));
			}
			// These three messages carry no arguments, so their cases read nothing after the ID
			// and need no braces.
			case RmiIDs.NotifyExpiredReadyTime:
				return Invoke(remote, rmiID, RmiName_NotifyExpiredReadyTime, () => notifyExpiredReadyTimeHandler?.Invoke(remote, RmiContext.ReliableSend));
			case RmiIDs.NotifyExpiredStartAckTime:
				return Invoke(remote, rmiID, RmiName_NotifyExpiredStartAckTime, () => notifyExpiredStartAckTimeHandler?.Invoke(remote, RmiContext.ReliableSend));
			case RmiIDs.NotifyPlayerLeave:
				return Invoke(remote, rmiID, RmiName_NotifyPlayerLeave, () => notifyPlayerLeaveHandler?.Invoke(remote, RmiContext.ReliableSend));
			case RmiIDs.NotifyExpiredRemainTime:
			{
				// The single player ID is the whole payload of this message.
				Marshaler.Read(msg, out int nPID);
				return Invoke(remote, rmiID, RmiName_NotifyExpiredRemainTime, () => notifyExpiredRemainTimeHandler?.Invoke(remote, RmiContext.ReliableSend, nPID));
			}
			case RmiIDs.ReBattleAck:
			{
				// The read order is int, bool, int, bool, and it must stay that way; nPID comes
				// first, ahead of the result flag.
				Marshaler.Read(msg, out int nPID);
				Marshaler.Read(msg, out bool bResult);
				Marshaler.Read(msg, out int nErrorCode);
				Marshaler.Read(msg, out bool bIsAllIn);
				return Invoke(remote, rmiID, RmiName_ReBattleAck, () => reBattleAckHandler?.Invoke(remote, RmiContext.ReliableSend, nPID, bResult, nErrorCode, bIsAllIn));
			}
			case RmiIDs.NotifyExpiredReBattleWaittingTime:
				return Invoke(remote, rmiID, RmiName_NotifyExpiredReBattleWaittingTime, () => notifyExpiredReBattleWaittingTimeHandler?.Invoke(remote, RmiContext.ReliableSend));
			// This ID is 2030 and its payload is an int, a long and a DateTime, with the DateTime
			// decoded by CMyMarshaler.
			case RmiIDs.CollectChipAck:
			{
				Marshaler.Read(msg, out int nErrorCode);
				Marshaler.Read(msg, out long i64Chip);
				CMyMarshaler.Read(msg, out DateTime collectTime);
				return Invoke(remote, rmiID, RmiName_CollectChipAck, () => collectChipAckHandler?.Invoke(remote, RmiContext.ReliableSend, nErrorCode, i64Chip, collectTime));
			}
			case RmiIDs.NotifyPayReward:
			{
				// The four ints come before the two longs. Reordering any of them would assign the
				// values to the wrong parameters, or misread their widths.
				Marshaler.Read(msg, out int nRewardType);
				Marshaler.Read(msg, out int nRewardCostType);
				Marshaler.Read(msg, out int nItemID);
				Marshaler.Read(msg, out int nCount);
				Marshaler.Read(msg, out long i64Cash);
				Marshaler.Read(msg, out long i64Chip);
				return Invoke(remote, rmiID, RmiName_NotifyPayReward, () => notifyPayRewardHandler?.Invoke(remote, RmiContext.ReliableSend, nRewardType, nRewardCostType, nItemID, nCount, i64Cash, i64Chip));
			}
			// The ranking type is a plain int; the end time and the reward list follow through
			// CMyMarshaler.
			case RmiIDs.NotifyRankingSeasonInfoAck:
			{
				Marshaler.Read(msg, out int nRankingType);
				CMyMarshaler.Read(msg, out DateTime seasonEndTime);
				CMyMarshaler.Read(msg, out List<RankingRewardInfo> listReward);
				return Invoke(remote, rmiID, RmiName_NotifyRankingSeasonInfoAck, () => notifyRankingSeasonInfoAckHandler?.Invoke(remote, RmiContext.ReliableSend, nRankingType, seasonEndTime, listReward));
			}
			case RmiIDs.NotifyRankingList:
			{
				// The caller's own ranking record is read before the list of other entries,
				// matching the delegate's parameter order.
				Marshaler.Read(msg, out int nRankingType);
				CMyMarshaler.Read(msg, out CRankingInfo MyRankingInfo);
				CMyMarshaler.Read(msg, out List<CRankingUserData> listRanking);
				return Invoke(remote, rmiID, RmiName_NotifyRankingList, () => notifyRankingListHandler?.Invoke(remote, RmiContext.ReliableSend, nRankingType, MyRankingInfo, listRanking));
			}
			case RmiIDs.NotifyPayPeriodicReward:
			{
				Marshaler.Read(msg, out int nPeriodicRewardType);
				Marshaler.Read(msg, out int nCount);
				return Invoke(remote, rmiID, RmiName_NotifyPayPeriodicReward, () => notifyPayPeriodicRewardHandler?.Invoke(remote, RmiContext.ReliableSend, nPeriodicRewardType, nCount));
			}
			case RmiIDs.NotifyRoulette:
			{
				Marshaler.Read(msg, out int nResultType);
				// The reward record sits between the result type and the two longs, so it must be
				// read completely before i64Cash.
				CMyMarshaler.Read(msg, out CReward Reward);
				Marshaler.Read(msg, out long i64Cash);
				Marshaler.Read(msg, out long i64Chip);
				return Invoke(remote, rmiID, RmiName_NotifyRoulette, () => notifyRouletteHandler?.Invoke(remote, RmiContext.ReliableSend, nResultType, Reward, i64Cash, i64Chip));
			}
			case RmiIDs.CashShopEventInfoAck:
			{
				Marshaler.Read(msg, out bool bIsEvent);
				return Invoke(remote, rmiID, RmiName_CashShopEventInfoAck, () => cashShopEventInfoAckHandler?.Invoke(remote, RmiContext.ReliableSend, bIsEvent));
			}
			case RmiIDs.NotifyFacebookInviteFriendResult:
			{
				Marshaler.Read(msg, out int nDailyInviteCnt);
				Marshaler.Read(msg, out int nInviteFriendCount);
				return Invoke(remote, rmiID, RmiName_NotifyFacebookInviteFriendResult, () => notifyFacebookInviteFriendResultHandler?.Invoke(remote, RmiContext.ReliableSend, nDailyInviteCnt, nInviteFriendCount));
			}
			case RmiIDs.JoinBowlingRushGameAck:
			{
				// The only argument of this acknowledgement is an error code.
				Marshaler.Read(msg, out int nErrorCode);
				return Invoke(remote, rmiID, RmiName_JoinBowlingRushGameAck, () => joinBowlingRushGameAckHandler?.Invoke(remote, RmiContext.ReliableSend, nErrorCode));
			}
			case RmiIDs.ChangeGameServerReq:
			{
				// This message's only argument is a single string.
				Marshaler.Read(msg, out string strServerAddress);
				return Invoke(remote, rmiID, RmiName_ChangeGameServerReq, () => changeGameServerReqHandler?.Invoke(remote, RmiContext.ReliableSend, strServerAddress));
			}
			}
			// Reached only when no case matched, since every case returns. Nothing past the ID is
			// read.
			return false;
		}

		/// <summary>
		/// Always returns true once call comes back. If the handler throws, the after hook is
		/// skipped and the exception propagates out of ProcessReceivedMessage.
		/// </summary>
		private static bool Invoke(HostID remote, RmiID rmiID, string rmiName, Action call)
		{
			// The hooks are null-checked here, while the handler's null check sits inside call, so
			// the hooks fire even when no handler is registered.
			if (beforeRmiInvocationHandler != null)
				beforeRmiInvocationHandler(new BeforeRmiSummary { rmiID = rmiID, rmiName = rmiName, hostID = remote });
			// call is an Action wrapping a null-conditional handler call, so a missing handler
			// makes this a no-op, and the handler's bool result is discarded inside the lambda.
			call();
			if (afterRmiInvocationHandler != null)
				afterRmiInvocationHandler(new AfterRmiSummary { rmiID = rmiID, rmiName = rmiName, hostID = remote });
			// True here means only that the ID was recognised, not that a handler ran or that it
			// succeeded.
			return true;
		}
	}
}
