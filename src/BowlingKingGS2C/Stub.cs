/*
 * Declares the partial class Stub in namespace BowlingKingGS2C, derived from
 * Nettention.Proud.RmiStub, with two sets of private members. The first set is string constants,
 * one per RMI name, each holding the text that follows its RmiName_ prefix. The second set is
 * static delegate fields, initialized to null: two typed with the base class's before- and
 * after-invocation delegate types, and one handler per RMI name typed with a Stub-nested delegate
 * type. Each handler field carries the base name of its constant and sits in the same relative
 * order. Because the fields are static, every Stub instance shares a single set of handler slots.
 */
namespace BowlingKingGS2C
{
	public partial class Stub : Nettention.Proud.RmiStub
	{
		/// <summary>
		/// Each constant's value is exactly its identifier with the RmiName_ prefix removed. For
		/// example, RmiName_UserPingAck holds "UserPingAck", so any constant can be checked against
		/// its value by reading one line. These constants are private, so only code inside Stub can
		/// read them, across all parts of the partial class. Because they are const, their values
		/// are fixed when the code is built and cannot be changed at run time.
		/// </summary>
		private const string RmiName_RequestLoginAck = "RequestLoginAck";
		/// <summary>
		/// RmiName_First holds the same string as RmiName_RequestLoginAck, so comparing a name
		/// against either constant gives the same result. It is the only constant whose value does
		/// not follow the prefix-removal rule, and the only one with no matching handler field
		/// below. Keep its value equal to the first entry's name if the entries are ever reordered.
		/// </summary>
		private const string RmiName_First = "RequestLoginAck";
		/// <summary>
		/// From here to the end of the list, each constant maps one-to-one and in order onto a
		/// handler field. RmiName_NotifySendChat pairs with notifySendChatHandler, and
		/// RmiName_NotifyQuickFireGameResult pairs with notifyQuickFireGameResultHandler. When
		/// adding an entry, put the constant and its field at the same relative position so the two
		/// lists stay aligned.
		/// </summary>
		private const string RmiName_NotifySendChat = "NotifySendChat";
		private const string RmiName_JoinLaneAck = "JoinLaneAck";
		private const string RmiName_ReadyToStartReq = "ReadyToStartReq";
		private const string RmiName_NotifyStartGame = "NotifyStartGame";
		private const string RmiName_NotifyExpiredReadyTime = "NotifyExpiredReadyTime";
		private const string RmiName_NotifyExpiredStartAckTime = "NotifyExpiredStartAckTime";
		private const string RmiName_NotifyPlayerLeave = "NotifyPlayerLeave";
		private const string RmiName_NotifyExpiredRemainTime = "NotifyExpiredRemainTime";
		private const string RmiName_ReBattleAck = "ReBattleAck";
		/// <summary>
		/// The value copies the identifier's spelling letter for letter, so a search for the string
		/// finds the constant and the handler field alike. Changing the spelling in only one of the
		/// three places breaks the name-equals-value pattern the list follows.
		/// </summary>
		private const string RmiName_NotifyExpiredReBattleWaittingTime = "NotifyExpiredReBattleWaittingTime";
		private const string RmiName_UseItemAck = "UseItemAck";
		private const string RmiName_NotifyBallPath = "NotifyBallPath";
		private const string RmiName_NotifyPinPath = "NotifyPinPath";
		private const string RmiName_NotifyPlayResult = "NotifyPlayResult";
		private const string RmiName_NotifyNextPlayer = "NotifyNextPlayer";
		private const string RmiName_NotifyGameResult = "NotifyGameResult";
		private const string RmiName_NotifyChangeChip = "NotifyChangeChip";
		private const string RmiName_NotifyChangeGold = "NotifyChangeGold";
		private const string RmiName_NotifyChangeExp = "NotifyChangeExp";
		private const string RmiName_NotifyLevelUp = "NotifyLevelUp";
		private const string RmiName_NotifyChangeTicket = "NotifyChangeTicket";
		private const string RmiName_NotifyChangeLadderPoint = "NotifyChangeLadderPoint";
		private const string RmiName_NotifyChangeGrade = "NotifyChangeGrade";
		private const string RmiName_StageUserCntAck = "StageUserCntAck";
		private const string RmiName_NotifyBinaryBallPath = "NotifyBinaryBallPath";
		private const string RmiName_NotifyBinaryPinPath = "NotifyBinaryPinPath";
		private const string RmiName_RefreshActorDataAck = "RefreshActorDataAck";
		private const string RmiName_PlaySlotMachineAck = "PlaySlotMachineAck";
		private const string RmiName_CollectChipAck = "CollectChipAck";
		private const string RmiName_NotifyPayReward = "NotifyPayReward";
		private const string RmiName_NotifyAchievementComplete = "NotifyAchievementComplete";
		private const string RmiName_SendFriendsInfo = "SendFriendsInfo";
		private const string RmiName_NotifyOnlineFriends = "NotifyOnlineFriends";
		private const string RmiName_NotifyChangeFriendOnlineState = "NotifyChangeFriendOnlineState";
		private const string RmiName_InviteInGameFriendAck = "InviteInGameFriendAck";
		private const string RmiName_AcceptInviteInGameFriendAck = "AcceptInviteInGameFriendAck";
		private const string RmiName_RefuseInviteInGameFriendAck = "RefuseInviteInGameFriendAck";
		private const string RmiName_BlockFriendAck = "BlockFriendAck";
		private const string RmiName_UnBlockFriendAck = "UnBlockFriendAck";
		private const string RmiName_JoinFriendBattleAck = "JoinFriendBattleAck";
		private const string RmiName_NotifyReceiveFriendBattle = "NotifyReceiveFriendBattle";
		private const string RmiName_AcceptFriendBattleAck = "AcceptFriendBattleAck";
		private const string RmiName_RefuseFriendBattleAck = "RefuseFriendBattleAck";
		private const string RmiName_NotifyRefuseFriendBattle = "NotifyRefuseFriendBattle";
		private const string RmiName_NotifyExpiredFriendBattleWaittingTime = "NotifyExpiredFriendBattleWaittingTime";
		private const string RmiName_NotifyCancelFriendBattleByRequester = "NotifyCancelFriendBattleByRequester";
		private const string RmiName_ChangeInGameEquipBallAck = "ChangeInGameEquipBallAck";
		private const string RmiName_NotifyRankingSeasonInfoAck = "NotifyRankingSeasonInfoAck";
		private const string RmiName_NotifyPlayerRankingInfoAck = "NotifyPlayerRankingInfoAck";
		private const string RmiName_NotifyRankingList = "NotifyRankingList";
		private const string RmiName_NotifyPlayerRankingHistoryAck = "NotifyPlayerRankingHistoryAck";
		private const string RmiName_NotifyPayPeriodicReward = "NotifyPayPeriodicReward";
		private const string RmiName_NotifyNewBallPath = "NotifyNewBallPath";
		private const string RmiName_NotifyNewPinPath = "NotifyNewPinPath";
		private const string RmiName_NotifyBinaryRoundPath = "NotifyBinaryRoundPath";
		private const string RmiName_NotifyMoveGameServer = "NotifyMoveGameServer";
		private const string RmiName_NotifyRoulette = "NotifyRoulette";
		private const string RmiName_NotifySingleStagePlayInfo = "NotifySingleStagePlayInfo";
		private const string RmiName_BuyInGameEquipBallAck = "BuyInGameEquipBallAck";
		private const string RmiName_NotifyChangeConsumeItem = "NotifyChangeConsumeItem";
		private const string RmiName_NotifySystemPopUp = "NotifySystemPopUp";
		private const string RmiName_NotifySearchPlayer = "NotifySearchPlayer";
		private const string RmiName_UserPingAck = "UserPingAck";
		private const string RmiName_RollBackFrameAck = "RollBackFrameAck";
		private const string RmiName_ChangeInGameEquipPinAck = "ChangeInGameEquipPinAck";
		private const string RmiName_BuyInGameEquipPinAck = "BuyInGameEquipPinAck";
		private const string RmiName_NotifyMissionProgress = "NotifyMissionProgress";
		private const string RmiName_ChangeInGameEquipLaneAck = "ChangeInGameEquipLaneAck";
		private const string RmiName_BuyInGameEquipLaneAck = "BuyInGameEquipLaneAck";
		private const string RmiName_RewardPinPieceAck = "RewardPinPieceAck";
		private const string RmiName_RewardLanePieceAck = "RewardLanePieceAck";
		private const string RmiName_NotifyChangeDiamond = "NotifyChangeDiamond";
		private const string RmiName_MiniGameHiLowStartAck = "MiniGameHiLowStartAck";
		private const string RmiName_MiniGameHiLowPlayAck = "MiniGameHiLowPlayAck";
		private const string RmiName_NotifyMiniGameHiLowRewardAck = "NotifyMiniGameHiLowRewardAck";
		private const string RmiName_NotifyUseItemSkillAck = "NotifyUseItemSkillAck";
		private const string RmiName_NotifyChangeStaminaAck = "NotifyChangeStaminaAck";
		private const string RmiName_NotifyWeeklyChallengeInfo = "NotifyWeeklyChallengeInfo";
		private const string RmiName_NotifyWeeklyChallengeState = "NotifyWeeklyChallengeState";
		private const string RmiName_NotifyWeeklyChallengeReward = "NotifyWeeklyChallengeReward";
		private const string RmiName_NotifyWeeklyChallengeJoinWait = "NotifyWeeklyChallengeJoinWait";
		private const string RmiName_BuyCashStepCheckAck = "BuyCashStepCheckAck";
		private const string RmiName_BuyCashStepApplyAck = "BuyCashStepApplyAck";
		private const string RmiName_NotifyGiftBoxAck = "NotifyGiftBoxAck";
		private const string RmiName_NotifyInsertGift = "NotifyInsertGift";
		private const string RmiName_GiftBoxRecvAck = "GiftBoxRecvAck";
		private const string RmiName_GiftBoxSendAck = "GiftBoxSendAck";
		private const string RmiName_GiftBoxPesterAck = "GiftBoxPesterAck";
		private const string RmiName_NotifyChangeExpireTimeAck = "NotifyChangeExpireTimeAck";
		private const string RmiName_NotifyWeeklyChallengeFriendState = "NotifyWeeklyChallengeFriendState";
		private const string RmiName_CashShopEventInfoAck = "CashShopEventInfoAck";
		private const string RmiName_NotifyFacebookInviteFriendResult = "NotifyFacebookInviteFriendResult";
		/// <summary>
		/// Together with the next constant, this one has a later counterpart whose name adds the
		/// suffix Ver2, further down the list. The strings differ, so each name is a separate entry
		/// with its own handler field; neither replaces the other.
		/// </summary>
		private const string RmiName_RequestJackpotKingTopRankingAck = "RequestJackpotKingTopRankingAck";
		private const string RmiName_RequestJackpotKingSeasonInfoAck = "RequestJackpotKingSeasonInfoAck";
		private const string RmiName_JoinJackpotKingGameAck = "JoinJackpotKingGameAck";
		private const string RmiName_NotifyNextPlayJackpotKingGame = "NotifyNextPlayJackpotKingGame";
		private const string RmiName_NotifyEndJackpotKingGame = "NotifyEndJackpotKingGame";
		private const string RmiName_NotifyJackpotKingEntityRecord = "NotifyJackpotKingEntityRecord";
		private const string RmiName_NotifyStartJackpotKingSeason = "NotifyStartJackpotKingSeason";
		private const string RmiName_NotifyEndJackpotKingSeason = "NotifyEndJackpotKingSeason";
		private const string RmiName_LeaveJackpotKingGameAck = "LeaveJackpotKingGameAck";
		private const string RmiName_NotifyStartTournamentMatch = "NotifyStartTournamentMatch";
		private const string RmiName_NotifyBinaryTurnPathForTournament = "NotifyBinaryTurnPathForTournament";
		private const string RmiName_NotifyResultTurnForTournament = "NotifyResultTurnForTournament";
		private const string RmiName_NotifyStartDeathMatchForTournament = "NotifyStartDeathMatchForTournament";
		private const string RmiName_NotifyResultMatchForTournament = "NotifyResultMatchForTournament";
		private const string RmiName_NotifyResultTournament = "NotifyResultTournament";
		private const string RmiName_NotifyEndTournament = "NotifyEndTournament";
		private const string RmiName_NotifyReadyToStartTournamentMatch = "NotifyReadyToStartTournamentMatch";
		private const string RmiName_NotifyThrowBallPathForTournament = "NotifyThrowBallPathForTournament";
		private const string RmiName_NotifyFallPinPathForTournament = "NotifyFallPinPathForTournament";
		private const string RmiName_NotifyTournamentMatchHistory = "NotifyTournamentMatchHistory";
		private const string RmiName_JoinTournamentAck = "JoinTournamentAck";
		private const string RmiName_NotifyCompleteJoinTournament = "NotifyCompleteJoinTournament";
		private const string RmiName_NotifyChangeTournament2RoundTicket = "NotifyChangeTournament2RoundTicket";
		private const string RmiName_NotifyNewBallPathForTrickShot = "NotifyNewBallPathForTrickShot";
		private const string RmiName_RequestBowlingRushGameInfoAck = "RequestBowlingRushGameInfoAck";
		private const string RmiName_ContinueBowlingRushGameAck = "ContinueBowlingRushGameAck";
		private const string RmiName_JoinBowlingRushGameAck = "JoinBowlingRushGameAck";
		private const string RmiName_EndBowlingRushGameAck = "EndBowlingRushGameAck";
		/// <summary>
		/// This differs from RmiName_RequestJackpotKingSeasonInfoAck only by the trailing "Ver2",
		/// so a comparison against one never matches the other. Both constants remain in the list,
		/// each paired with its own handler field.
		/// </summary>
		private const string RmiName_RequestJackpotKingSeasonInfoAckVer2 = "RequestJackpotKingSeasonInfoAckVer2";
		private const string RmiName_RequestJackpotKingTopRankingAckVer2 = "RequestJackpotKingTopRankingAckVer2";
		private const string RmiName_RewardFyberAck = "RewardFyberAck";
		private const string RmiName_ChangeGameServerReq = "ChangeGameServerReq";
		private const string RmiName_ChallengeSagaSynchronizationAck = "ChallengeSagaSynchronizationAck";
		private const string RmiName_JoinChallengeSagaGameAck = "JoinChallengeSagaGameAck";
		private const string RmiName_EndChallengeSagaGameAck = "EndChallengeSagaGameAck";
		private const string RmiName_ContinueChallengeSagaGameAck = "ContinueChallengeSagaGameAck";
		private const string RmiName_SearchChallengeSagaMapInfoAck = "SearchChallengeSagaMapInfoAck";
		private const string RmiName_RestoreReceiptAck = "RestoreReceiptAck";
		/// <summary>
		/// ReadyToStartVer2Req sits alongside ReadyToStartReq, and the next line likewise sits
		/// alongside NotifyStartTournamentMatch. Each Ver2 name is its own string with its own
		/// handler slot.
		/// </summary>
		private const string RmiName_ReadyToStartVer2Req = "ReadyToStartVer2Req";
		private const string RmiName_NotifyStartTournamentMatchVer2 = "NotifyStartTournamentMatchVer2";
		private const string RmiName_BuyEquipGroupAck = "BuyEquipGroupAck";
		private const string RmiName_ChangeEquipGroupAck = "ChangeEquipGroupAck";
		private const string RmiName_ChangeEquipInteriorAck = "ChangeEquipInteriorAck";
		private const string RmiName_PayNonExpendableItemAck = "PayNonExpendableItemAck";
		private const string RmiName_NotifyChangeStage = "NotifyChangeStage";
		private const string RmiName_NotifyLoginPushToFBFriend = "NotifyLoginPushToFBFriend";
		/// <summary>
		/// NotifyOnlineFriendsVer2 is a separate name from NotifyOnlineFriends and gets its own
		/// handler field. Assigning one of the two fields does not fill the other.
		/// </summary>
		private const string RmiName_NotifyOnlineFriendsVer2 = "NotifyOnlineFriendsVer2";
		private const string RmiName_NotifyAbsentMessageFriend = "NotifyAbsentMessageFriend";
		private const string RmiName_NotifyPlayPinExpansionResult = "NotifyPlayPinExpansionResult";
		private const string RmiName_NotifyStartQuickFireGame = "NotifyStartQuickFireGame";
		private const string RmiName_NotifyPlayQuickFireResult = "NotifyPlayQuickFireResult";
		private const string RmiName_NotifyOpponentPlayQuickFireResult = "NotifyOpponentPlayQuickFireResult";
		/// <summary>
		/// This is the last of 147 name constants. RmiName_First is the only one beyond the 146
		/// that have a handler field.
		/// </summary>
		private const string RmiName_NotifyQuickFireGameResult = "NotifyQuickFireGameResult";
		/// <summary>
		/// Unlike the handler fields below, this field uses a delegate type declared in the
		/// Nettention.Proud.RmiStub base class rather than in Stub. Being static, it is a single
		/// slot for the whole type. Assigning it from anywhere replaces the previous value for
		/// every Stub instance, and it holds null until something is stored in it.
		/// </summary>
		private static Nettention.Proud.RmiStub.AfterRmiInvocationDelegate afterRmiInvocationHandler = null;
		/// <summary>
		/// This is the before-invocation counterpart of the field above. It has the same static,
		/// type-wide sharing and the same null starting value, and is typed from the base class's
		/// BeforeRmiInvocationDelegate.
		/// </summary>
		private static Nettention.Proud.RmiStub.BeforeRmiInvocationDelegate beforeRmiInvocationHandler = null;
		/// <summary>
		/// Handler fields follow one naming rule: take the constant's name without the RmiName_
		/// prefix, lower-case its first letter, and append "Handler". The field's type is Stub plus
		/// that name plus "Delegate". For example, RmiName_RequestLoginAck gives
		/// requestLoginAckHandler of type Stub.RequestLoginAckDelegate. The explicit null matches
		/// the default for a static reference field, so each slot starts empty.
		/// </summary>
		private static Stub.RequestLoginAckDelegate requestLoginAckHandler = null;
		/// <summary>
		/// No handler field exists for RmiName_First, so the field list is one entry shorter than
		/// the constant list. From here on, field order matches constant order from
		/// RmiName_NotifySendChat onward.
		/// </summary>
		private static Stub.NotifySendChatDelegate notifySendChatHandler = null;
		private static Stub.JoinLaneAckDelegate joinLaneAckHandler = null;
		private static Stub.ReadyToStartReqDelegate readyToStartReqHandler = null;
		private static Stub.NotifyStartGameDelegate notifyStartGameHandler = null;
		private static Stub.NotifyExpiredReadyTimeDelegate notifyExpiredReadyTimeHandler = null;
		private static Stub.NotifyExpiredStartAckTimeDelegate notifyExpiredStartAckTimeHandler = null;
		private static Stub.NotifyPlayerLeaveDelegate notifyPlayerLeaveHandler = null;
		private static Stub.NotifyExpiredRemainTimeDelegate notifyExpiredRemainTimeHandler = null;
		private static Stub.ReBattleAckDelegate reBattleAckHandler = null;
		private static Stub.NotifyExpiredReBattleWaittingTimeDelegate notifyExpiredReBattleWaittingTimeHandler = null;
		private static Stub.UseItemAckDelegate useItemAckHandler = null;
		private static Stub.NotifyBallPathDelegate notifyBallPathHandler = null;
		private static Stub.NotifyPinPathDelegate notifyPinPathHandler = null;
		private static Stub.NotifyPlayResultDelegate notifyPlayResultHandler = null;
		private static Stub.NotifyNextPlayerDelegate notifyNextPlayerHandler = null;
		private static Stub.NotifyGameResultDelegate notifyGameResultHandler = null;
		private static Stub.NotifyChangeChipDelegate notifyChangeChipHandler = null;
		private static Stub.NotifyChangeGoldDelegate notifyChangeGoldHandler = null;
		private static Stub.NotifyChangeExpDelegate notifyChangeExpHandler = null;
		private static Stub.NotifyLevelUpDelegate notifyLevelUpHandler = null;
		private static Stub.NotifyChangeTicketDelegate notifyChangeTicketHandler = null;
		private static Stub.NotifyChangeLadderPointDelegate notifyChangeLadderPointHandler = null;
		private static Stub.NotifyChangeGradeDelegate notifyChangeGradeHandler = null;
		private static Stub.StageUserCntAckDelegate stageUserCntAckHandler = null;
		private static Stub.NotifyBinaryBallPathDelegate notifyBinaryBallPathHandler = null;
		private static Stub.NotifyBinaryPinPathDelegate notifyBinaryPinPathHandler = null;
		private static Stub.RefreshActorDataAckDelegate refreshActorDataAckHandler = null;
		private static Stub.PlaySlotMachineAckDelegate playSlotMachineAckHandler = null;
		private static Stub.CollectChipAckDelegate collectChipAckHandler = null;
		private static Stub.NotifyPayRewardDelegate notifyPayRewardHandler = null;
		private static Stub.NotifyAchievementCompleteDelegate notifyAchievementCompleteHandler = null;
		private static Stub.SendFriendsInfoDelegate sendFriendsInfoHandler = null;
		private static Stub.NotifyOnlineFriendsDelegate notifyOnlineFriendsHandler = null;
		private static Stub.NotifyChangeFriendOnlineStateDelegate notifyChangeFriendOnlineStateHandler = null;
		private static Stub.InviteInGameFriendAckDelegate inviteInGameFriendAckHandler = null;
		private static Stub.AcceptInviteInGameFriendAckDelegate acceptInviteInGameFriendAckHandler = null;
		private static Stub.RefuseInviteInGameFriendAckDelegate refuseInviteInGameFriendAckHandler = null;
		private static Stub.BlockFriendAckDelegate blockFriendAckHandler = null;
		private static Stub.UnBlockFriendAckDelegate unBlockFriendAckHandler = null;
		private static Stub.JoinFriendBattleAckDelegate joinFriendBattleAckHandler = null;
		private static Stub.NotifyReceiveFriendBattleDelegate notifyReceiveFriendBattleHandler = null;
		private static Stub.AcceptFriendBattleAckDelegate acceptFriendBattleAckHandler = null;
		private static Stub.RefuseFriendBattleAckDelegate refuseFriendBattleAckHandler = null;
		private static Stub.NotifyRefuseFriendBattleDelegate notifyRefuseFriendBattleHandler = null;
		private static Stub.NotifyExpiredFriendBattleWaittingTimeDelegate notifyExpiredFriendBattleWaittingTimeHandler = null;
		private static Stub.NotifyCancelFriendBattleByRequesterDelegate notifyCancelFriendBattleByRequesterHandler = null;
		private static Stub.ChangeInGameEquipBallAckDelegate changeInGameEquipBallAckHandler = null;
		private static Stub.NotifyRankingSeasonInfoAckDelegate notifyRankingSeasonInfoAckHandler = null;
		private static Stub.NotifyPlayerRankingInfoAckDelegate notifyPlayerRankingInfoAckHandler = null;
		private static Stub.NotifyRankingListDelegate notifyRankingListHandler = null;
		private static Stub.NotifyPlayerRankingHistoryAckDelegate notifyPlayerRankingHistoryAckHandler = null;
		private static Stub.NotifyPayPeriodicRewardDelegate notifyPayPeriodicRewardHandler = null;
		private static Stub.NotifyNewBallPathDelegate notifyNewBallPathHandler = null;
		private static Stub.NotifyNewPinPathDelegate notifyNewPinPathHandler = null;
		private static Stub.NotifyBinaryRoundPathDelegate notifyBinaryRoundPathHandler = null;
		/// <summary>
		/// Like every handler field here, this one is static, so there is one slot per type rather
		/// than one per Stub object. A handler stored in it is seen by every instance, and storing
		/// another replaces it for all of them.
		/// </summary>
		private static Stub.NotifyMoveGameServerDelegate notifyMoveGameServerHandler = null;
		private static Stub.NotifyRouletteDelegate notifyRouletteHandler = null;
		private static Stub.NotifySingleStagePlayInfoDelegate notifySingleStagePlayInfoHandler = null;
		private static Stub.BuyInGameEquipBallAckDelegate buyInGameEquipBallAckHandler = null;
		private static Stub.NotifyChangeConsumeItemDelegate notifyChangeConsumeItemHandler = null;
		private static Stub.NotifySystemPopUpDelegate notifySystemPopUpHandler = null;
		private static Stub.NotifySearchPlayerDelegate notifySearchPlayerHandler = null;
		private static Stub.UserPingAckDelegate userPingAckHandler = null;
		private static Stub.RollBackFrameAckDelegate rollBackFrameAckHandler = null;
		private static Stub.ChangeInGameEquipPinAckDelegate changeInGameEquipPinAckHandler = null;
		private static Stub.BuyInGameEquipPinAckDelegate buyInGameEquipPinAckHandler = null;
		private static Stub.NotifyMissionProgressDelegate notifyMissionProgressHandler = null;
		private static Stub.ChangeInGameEquipLaneAckDelegate changeInGameEquipLaneAckHandler = null;
		private static Stub.BuyInGameEquipLaneAckDelegate buyInGameEquipLaneAckHandler = null;
		private static Stub.RewardPinPieceAckDelegate rewardPinPieceAckHandler = null;
		private static Stub.RewardLanePieceAckDelegate rewardLanePieceAckHandler = null;
		private static Stub.NotifyChangeDiamondDelegate notifyChangeDiamondHandler = null;
		private static Stub.MiniGameHiLowStartAckDelegate miniGameHiLowStartAckHandler = null;
		private static Stub.MiniGameHiLowPlayAckDelegate miniGameHiLowPlayAckHandler = null;
		private static Stub.NotifyMiniGameHiLowRewardAckDelegate notifyMiniGameHiLowRewardAckHandler = null;
		private static Stub.NotifyUseItemSkillAckDelegate notifyUseItemSkillAckHandler = null;
		private static Stub.NotifyChangeStaminaAckDelegate notifyChangeStaminaAckHandler = null;
		private static Stub.NotifyWeeklyChallengeInfoDelegate notifyWeeklyChallengeInfoHandler = null;
		private static Stub.NotifyWeeklyChallengeStateDelegate notifyWeeklyChallengeStateHandler = null;
		private static Stub.NotifyWeeklyChallengeRewardDelegate notifyWeeklyChallengeRewardHandler = null;
		private static Stub.NotifyWeeklyChallengeJoinWaitDelegate notifyWeeklyChallengeJoinWaitHandler = null;
		private static Stub.BuyCashStepCheckAckDelegate buyCashStepCheckAckHandler = null;
		private static Stub.BuyCashStepApplyAckDelegate buyCashStepApplyAckHandler = null;
		private static Stub.NotifyGiftBoxAckDelegate notifyGiftBoxAckHandler = null;
		private static Stub.NotifyInsertGiftDelegate notifyInsertGiftHandler = null;
		private static Stub.GiftBoxRecvAckDelegate giftBoxRecvAckHandler = null;
		private static Stub.GiftBoxSendAckDelegate giftBoxSendAckHandler = null;
		private static Stub.GiftBoxPesterAckDelegate giftBoxPesterAckHandler = null;
		private static Stub.NotifyChangeExpireTimeAckDelegate notifyChangeExpireTimeAckHandler = null;
		private static Stub.NotifyWeeklyChallengeFriendStateDelegate notifyWeeklyChallengeFriendStateHandler = null;
		private static Stub.CashShopEventInfoAckDelegate cashShopEventInfoAckHandler = null;
		private static Stub.NotifyFacebookInviteFriendResultDelegate notifyFacebookInviteFriendResultHandler = null;
		private static Stub.RequestJackpotKingTopRankingAckDelegate requestJackpotKingTopRankingAckHandler = null;
		private static Stub.RequestJackpotKingSeasonInfoAckDelegate requestJackpotKingSeasonInfoAckHandler = null;
		private static Stub.JoinJackpotKingGameAckDelegate joinJackpotKingGameAckHandler = null;
		private static Stub.NotifyNextPlayJackpotKingGameDelegate notifyNextPlayJackpotKingGameHandler = null;
		private static Stub.NotifyEndJackpotKingGameDelegate notifyEndJackpotKingGameHandler = null;
		private static Stub.NotifyJackpotKingEntityRecordDelegate notifyJackpotKingEntityRecordHandler = null;
		private static Stub.NotifyStartJackpotKingSeasonDelegate notifyStartJackpotKingSeasonHandler = null;
		private static Stub.NotifyEndJackpotKingSeasonDelegate notifyEndJackpotKingSeasonHandler = null;
		private static Stub.LeaveJackpotKingGameAckDelegate leaveJackpotKingGameAckHandler = null;
		private static Stub.NotifyStartTournamentMatchDelegate notifyStartTournamentMatchHandler = null;
		private static Stub.NotifyBinaryTurnPathForTournamentDelegate notifyBinaryTurnPathForTournamentHandler = null;
		private static Stub.NotifyResultTurnForTournamentDelegate notifyResultTurnForTournamentHandler = null;
		private static Stub.NotifyStartDeathMatchForTournamentDelegate notifyStartDeathMatchForTournamentHandler = null;
		private static Stub.NotifyResultMatchForTournamentDelegate notifyResultMatchForTournamentHandler = null;
		private static Stub.NotifyResultTournamentDelegate notifyResultTournamentHandler = null;
		private static Stub.NotifyEndTournamentDelegate notifyEndTournamentHandler = null;
		private static Stub.NotifyReadyToStartTournamentMatchDelegate notifyReadyToStartTournamentMatchHandler = null;
		private static Stub.NotifyThrowBallPathForTournamentDelegate notifyThrowBallPathForTournamentHandler = null;
		private static Stub.NotifyFallPinPathForTournamentDelegate notifyFallPinPathForTournamentHandler = null;
		private static Stub.NotifyTournamentMatchHistoryDelegate notifyTournamentMatchHistoryHandler = null;
		private static Stub.JoinTournamentAckDelegate joinTournamentAckHandler = null;
		private static Stub.NotifyCompleteJoinTournamentDelegate notifyCompleteJoinTournamentHandler = null;
		private static Stub.NotifyChangeTournament2RoundTicketDelegate notifyChangeTournament2RoundTicketHandler = null;
		private static Stub.NotifyNewBallPathForTrickShotDelegate notifyNewBallPathForTrickShotHandler = null;
		private static Stub.RequestBowlingRushGameInfoAckDelegate requestBowlingRushGameInfoAckHandler = null;
		private static Stub.ContinueBowlingRushGameAckDelegate continueBowlingRushGameAckHandler = null;
		private static Stub.JoinBowlingRushGameAckDelegate joinBowlingRushGameAckHandler = null;
		private static Stub.EndBowlingRushGameAckDelegate endBowlingRushGameAckHandler = null;
		/// <summary>
		/// This field is distinct from requestJackpotKingSeasonInfoAckHandler, and its delegate
		/// type is distinct from that field's type. A handler stored in one is not visible through
		/// the other, so a caller relying on both names must assign both fields.
		/// </summary>
		private static Stub.RequestJackpotKingSeasonInfoAckVer2Delegate requestJackpotKingSeasonInfoAckVer2Handler = null;
		private static Stub.RequestJackpotKingTopRankingAckVer2Delegate requestJackpotKingTopRankingAckVer2Handler = null;
		private static Stub.RewardFyberAckDelegate rewardFyberAckHandler = null;
		private static Stub.ChangeGameServerReqDelegate changeGameServerReqHandler = null;
		private static Stub.ChallengeSagaSynchronizationAckDelegate challengeSagaSynchronizationAckHandler = null;
		private static Stub.JoinChallengeSagaGameAckDelegate joinChallengeSagaGameAckHandler = null;
		private static Stub.EndChallengeSagaGameAckDelegate endChallengeSagaGameAckHandler = null;
		private static Stub.ContinueChallengeSagaGameAckDelegate continueChallengeSagaGameAckHandler = null;
		private static Stub.SearchChallengeSagaMapInfoAckDelegate searchChallengeSagaMapInfoAckHandler = null;
		private static Stub.RestoreReceiptAckDelegate restoreReceiptAckHandler = null;
		/// <summary>
		/// This field pairs with RmiName_ReadyToStartVer2Req and is separate from
		/// readyToStartReqHandler. The two slots are filled independently.
		/// </summary>
		private static Stub.ReadyToStartVer2ReqDelegate readyToStartVer2ReqHandler = null;
		private static Stub.NotifyStartTournamentMatchVer2Delegate notifyStartTournamentMatchVer2Handler = null;
		private static Stub.BuyEquipGroupAckDelegate buyEquipGroupAckHandler = null;
		private static Stub.ChangeEquipGroupAckDelegate changeEquipGroupAckHandler = null;
		private static Stub.ChangeEquipInteriorAckDelegate changeEquipInteriorAckHandler = null;
		private static Stub.PayNonExpendableItemAckDelegate payNonExpendableItemAckHandler = null;
		private static Stub.NotifyChangeStageDelegate notifyChangeStageHandler = null;
		private static Stub.NotifyLoginPushToFBFriendDelegate notifyLoginPushToFBFriendHandler = null;
		/// <summary>
		/// This field pairs with RmiName_NotifyOnlineFriendsVer2. It stays null even when
		/// notifyOnlineFriendsHandler has been assigned, because the two are unrelated fields.
		/// </summary>
		private static Stub.NotifyOnlineFriendsVer2Delegate notifyOnlineFriendsVer2Handler = null;
		private static Stub.NotifyAbsentMessageFriendDelegate notifyAbsentMessageFriendHandler = null;
		private static Stub.NotifyPlayPinExpansionResultDelegate notifyPlayPinExpansionResultHandler = null;
		private static Stub.NotifyStartQuickFireGameDelegate notifyStartQuickFireGameHandler = null;
		private static Stub.NotifyPlayQuickFireResultDelegate notifyPlayQuickFireResultHandler = null;
		private static Stub.NotifyOpponentPlayQuickFireResultDelegate notifyOpponentPlayQuickFireResultHandler = null;
		/// <summary>
		/// This is the last of 146 per-name handler fields; with the two invocation hooks, the
		/// class declares 148 static delegate fields. The handler fields close the list in the same
		/// order the constants do, ending with NotifyQuickFireGameResult. New entries belong at the
		/// end of both lists, or at matching positions in each.
		/// </summary>
		private static Stub.NotifyQuickFireGameResultDelegate notifyQuickFireGameResultHandler = null;
	}
}
