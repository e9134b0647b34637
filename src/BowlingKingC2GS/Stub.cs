/*
 * Declares one part of the partial class Stub, which derives from the RmiStub type in the
 * Nettention.Proud library. This part holds a private string constant for every RMI name and a set
 * of static delegate fields. Two of those fields are the library's before-invocation and
 * after-invocation hooks, and the rest are per-RMI handler slots. Nothing in this part reads the
 * constants or calls the handlers, so their use lies in the other parts of the class. The fields
 * are static and start as null, so there is no handler until something assigns one, and one
 * assignment is seen by every Stub instance.
 */
using Nettention.Proud;


namespace BowlingKingC2GS {
    public partial class Stub : RmiStub {
        /// <summary>
        /// Each constant holds exactly the text that follows RmiName_ in its own name, including
        /// underscores and spellings such as Reqeuest. Being const, the value is fixed at compile
        /// time and copied into every place in Stub that uses it, so editing it changes all those
        /// uses on the next build.
        /// </summary>
        private const string RmiName_RequestLogin="RequestLogin";
        /// <summary>
        /// Holds the same text as RmiName_RequestLogin, so a comparison against either constant
        /// matches the same RMI name. Changing only one of the two makes them differ.
        /// </summary>
        private const string RmiName_First="RequestLogin";
        private const string RmiName_LogoutNotify="LogoutNotify";
        private const string RmiName_JoinLaneReq="JoinLaneReq";
        private const string RmiName_NotifyCancelJoinLane="NotifyCancelJoinLane";
        private const string RmiName_NotifyLeaveLane="NotifyLeaveLane";
        private const string RmiName_ReBattleReq="ReBattleReq";
        private const string RmiName_ReadyToStartAck="ReadyToStartAck";
        private const string RmiName_UseItemReq="UseItemReq";
        private const string RmiName_SendBallPath="SendBallPath";
        private const string RmiName_SendPinPath="SendPinPath";
        private const string RmiName_SendScore="SendScore";
        private const string RmiName_SendChat="SendChat";
        private const string RmiName_StageUserCntReq="StageUserCntReq";
        private const string RmiName_RequestAutoTestClientLogin="RequestAutoTestClientLogin";
        /// <summary>
        /// The underscore is part of the string value itself. The matching handler field further
        /// down drops it from its name.
        /// </summary>
        private const string RmiName_SendFrameInfo_Test="SendFrameInfo_Test";
        private const string RmiName_RefreshActorDataReq="RefreshActorDataReq";
        private const string RmiName_PlaySlotMachineReq="PlaySlotMachineReq";
        private const string RmiName_CollectChipReq="CollectChipReq";
        private const string RmiName_NotifyFacebookInviteFriends="NotifyFacebookInviteFriends";
        private const string RmiName_NotifyStoreRate="NotifyStoreRate";
        private const string RmiName_NotifyFacebookLogin="NotifyFacebookLogin";
        private const string RmiName_NotifyFacebookLikeIt="NotifyFacebookLikeIt";
        private const string RmiName_NotifyFacebookFeedMsg="NotifyFacebookFeedMsg";
        private const string RmiName_NotifyAchievement="NotifyAchievement";
        private const string RmiName_RequestFriendsInfo="RequestFriendsInfo";
        private const string RmiName_InviteInGameFriendReq="InviteInGameFriendReq";
        private const string RmiName_AcceptInviteInGameFriendReq="AcceptInviteInGameFriendReq";
        private const string RmiName_RefuseInviteInGameFriendReq="RefuseInviteInGameFriendReq";
        private const string RmiName_BlockFriendReq="BlockFriendReq";
        private const string RmiName_UnBlockFriendReq="UnBlockFriendReq";
        private const string RmiName_JoinFriendBattleReq="JoinFriendBattleReq";
        private const string RmiName_NotifyCancelFriendBattle="NotifyCancelFriendBattle";
        private const string RmiName_AcceptFriendBattleReq="AcceptFriendBattleReq";
        private const string RmiName_RefuseFriendBattleReq="RefuseFriendBattleReq";
        private const string RmiName_NotifyTwitterLogin="NotifyTwitterLogin";
        private const string RmiName_NotifyChangeStage="NotifyChangeStage";
        private const string RmiName_RequestOnlineFriendStageInfo="RequestOnlineFriendStageInfo";
        private const string RmiName_ChangeInGameEquipBallReq="ChangeInGameEquipBallReq";
        private const string RmiName_NotifyADReward="NotifyADReward";
        private const string RmiName_RequestRankingList="RequestRankingList";
        private const string RmiName_NotifyTwitterFeedMsg="NotifyTwitterFeedMsg";
        private const string RmiName_RequestRankingReward="RequestRankingReward";
        private const string RmiName_NewSendBallPath="NewSendBallPath";
        private const string RmiName_NewSendPinPath="NewSendPinPath";
        /// <summary>
        /// The value keeps the spelling Reqeuest, the same as the constant's name. Because the
        /// string is the identifier itself, correcting the spelling here changes the value, not
        /// just a label.
        /// </summary>
        private const string RmiName_ReqeuestRouletteStart="ReqeuestRouletteStart";
        private const string RmiName_BuyInGameEquipBallReq="BuyInGameEquipBallReq";
        private const string RmiName_NotifyPickupQuestionBox="NotifyPickupQuestionBox";
        private const string RmiName_StartRound="StartRound";
        /// <summary>
        /// This is the second RMI string with the Reqeuest spelling. The same caution as for
        /// ReqeuestRouletteStart applies: the text is the value, and rewriting it changes what the
        /// string matches.
        /// </summary>
        private const string RmiName_ReqeuestSearchPlayer="ReqeuestSearchPlayer";
        private const string RmiName_UserPingReq="UserPingReq";
        private const string RmiName_RollBackFrameReq="RollBackFrameReq";
        private const string RmiName_ChangeInGameEquipPinReq="ChangeInGameEquipPinReq";
        private const string RmiName_BuyInGameEquipPinReq="BuyInGameEquipPinReq";
        private const string RmiName_NotifyFacebookInviteQuiescenceFriends="NotifyFacebookInviteQuiescenceFriends";
        private const string RmiName_ChangeActorOption="ChangeActorOption";
        private const string RmiName_ChangeInGameEquipLaneReq="ChangeInGameEquipLaneReq";
        private const string RmiName_BuyInGameEquipLaneReq="BuyInGameEquipLaneReq";
        private const string RmiName_ReselectRewardPieceReq="ReselectRewardPieceReq";
        private const string RmiName_MiniGameHiLowStartReq="MiniGameHiLowStartReq";
        private const string RmiName_MiniGameHiLowPlayReq="MiniGameHiLowPlayReq";
        private const string RmiName_MiniGameHiLowEndReq="MiniGameHiLowEndReq";
        private const string RmiName_UseItemSkillReq="UseItemSkillReq";
        private const string RmiName_WeeklyChallengeRewardReq="WeeklyChallengeRewardReq";
        private const string RmiName_BuyCashStepCheckReq="BuyCashStepCheckReq";
        private const string RmiName_BuyCashStepApplyReq="BuyCashStepApplyReq";
        private const string RmiName_GiftBoxInfoReq="GiftBoxInfoReq";
        private const string RmiName_GiftBoxRecvReq="GiftBoxRecvReq";
        private const string RmiName_GiftBoxPesterReq="GiftBoxPesterReq";
        private const string RmiName_GiftBoxSendReq="GiftBoxSendReq";
        private const string RmiName_CashShopEventInfoReq="CashShopEventInfoReq";
        private const string RmiName_PeriodicRewardReq="PeriodicRewardReq";
        private const string RmiName_RequestJackpotKingTopRankingReq="RequestJackpotKingTopRankingReq";
        private const string RmiName_RequestJackpotKingSeasonInfoReq="RequestJackpotKingSeasonInfoReq";
        private const string RmiName_JoinJackpotKingGameReq="JoinJackpotKingGameReq";
        private const string RmiName_NotifyPlayJackpotKingGame="NotifyPlayJackpotKingGame";
        private const string RmiName_LeaveJackpotKingGameReq="LeaveJackpotKingGameReq";
        private const string RmiName_JoinTournamentReq="JoinTournamentReq";
        private const string RmiName_NotifyThrowBallForTournament="NotifyThrowBallForTournament";
        private const string RmiName_NotifyThrowBallPathForTournament="NotifyThrowBallPathForTournament";
        private const string RmiName_NotifyFallPinPathForTournament="NotifyFallPinPathForTournament";
        private const string RmiName_NotifyTurnScoreForTournament="NotifyTurnScoreForTournament";
        private const string RmiName_NotifyLeaveTournament="NotifyLeaveTournament";
        private const string RmiName_NotifyDetectAbusingUser="NotifyDetectAbusingUser";
        private const string RmiName_NewSendBallPathForTrickShot="NewSendBallPathForTrickShot";
        private const string RmiName_RequestBowlingRushGameInfoReq="RequestBowlingRushGameInfoReq";
        private const string RmiName_ContinueBowlingRushGameReq="ContinueBowlingRushGameReq";
        private const string RmiName_JoinBowlingRushGameReq="JoinBowlingRushGameReq";
        private const string RmiName_EndBowlingRushGameReq="EndBowlingRushGameReq";
        /// <summary>
        /// JoinJackpotKingGameReq, JoinJackpotKingGameReqVer2 and the later Ver3 are three
        /// different strings. None of them compares equal to another, so each one is a separate
        /// entry with its own handler field.
        /// </summary>
        private const string RmiName_JoinJackpotKingGameReqVer2="JoinJackpotKingGameReqVer2";
        private const string RmiName_RewardFyberReq="RewardFyberReq";
        private const string RmiName_NotifyABTestType="NotifyABTestType";
        private const string RmiName_ChangeGameServerAck="ChangeGameServerAck";
        private const string RmiName_ChallengeSagaSynchronizationReq="ChallengeSagaSynchronizationReq";
        private const string RmiName_JoinChallengeSagaGameReq="JoinChallengeSagaGameReq";
        private const string RmiName_EndChallengeSagaGameReq="EndChallengeSagaGameReq";
        private const string RmiName_ContinueChallengeSagaGameReq="ContinueChallengeSagaGameReq";
        private const string RmiName_SearchChallengeSagaMapInfoReq="SearchChallengeSagaMapInfoReq";
        private const string RmiName_RestoreReceiptReq="RestoreReceiptReq";
        private const string RmiName_JoinJackpotKingGameReqVer3="JoinJackpotKingGameReqVer3";
        private const string RmiName_BuyEquipGroupReq="BuyEquipGroupReq";
        private const string RmiName_ChangeEquipGroupReq="ChangeEquipGroupReq";
        private const string RmiName_ChangeEquipInteriorReq="ChangeEquipInteriorReq";
        private const string RmiName_NotifyDetectAbusingApplication="NotifyDetectAbusingApplication";
        private const string RmiName_PayNonExpendableItemReq="PayNonExpendableItemReq";
        private const string RmiName_NotifyOfferwallClick="NotifyOfferwallClick";
        private const string RmiName_NotifyLibraGroup="NotifyLibraGroup";
        /// <summary>
        /// RequestLoginVer2 is a different string from RequestLogin and from RmiName_First, so it
        /// never matches either of them. It is also served by its own handler field rather than
        /// requestLoginHandler.
        /// </summary>
        private const string RmiName_RequestLoginVer2="RequestLoginVer2";
        /// <summary>
        /// Like SendFrameInfo_Test, these three values contain an underscore as part of the string.
        /// Their handler fields at the end of the class drop it.
        /// </summary>
        private const string RmiName_SendFrameInfo_PinExpansion="SendFrameInfo_PinExpansion";
        private const string RmiName_SendScore_PinExpansion="SendScore_PinExpansion";
        private const string RmiName_SendScore_QuickFire="SendScore_QuickFire";
        /// <summary>
        /// Both hook fields use delegate types nested in the library's RmiStub. The explicit null
        /// is the same value a static reference field would get by default, so the initializer
        /// changes nothing at run time.
        /// </summary>
        static RmiStub.AfterRmiInvocationDelegate afterRmiInvocationHandler=null;
        static RmiStub.BeforeRmiInvocationDelegate beforeRmiInvocationHandler=null;
        /// <summary>
        /// Each handler field is static, so assigning it once serves every Stub instance in the
        /// process, and replacing it affects all of them. The delegate type is the RMI name with
        /// Delegate appended. The field name is the RMI name in lower camel case with Handler
        /// appended.
        /// </summary>
        static RequestLoginDelegate requestLoginHandler=null;
        static LogoutNotifyDelegate logoutNotifyHandler=null;
        static JoinLaneReqDelegate joinLaneReqHandler=null;
        static NotifyCancelJoinLaneDelegate notifyCancelJoinLaneHandler=null;
        static NotifyLeaveLaneDelegate notifyLeaveLaneHandler=null;
        static ReBattleReqDelegate reBattleReqHandler=null;
        static ReadyToStartAckDelegate readyToStartAckHandler=null;
        static UseItemReqDelegate useItemReqHandler=null;
        static SendBallPathDelegate sendBallPathHandler=null;
        static SendPinPathDelegate sendPinPathHandler=null;
        static SendScoreDelegate sendScoreHandler=null;
        static SendChatDelegate sendChatHandler=null;
        static StageUserCntReqDelegate stageUserCntReqHandler=null;
        static RequestAutoTestClientLoginDelegate requestAutoTestClientLoginHandler=null;
        /// <summary>
        /// The field name drops the underscore of SendFrameInfo_Test. A text search for the RMI
        /// name with its underscore finds the constant and the delegate type, but not this field.
        /// </summary>
        static SendFrameInfo_TestDelegate sendFrameInfoTestHandler=null;
        static RefreshActorDataReqDelegate refreshActorDataReqHandler=null;
        static PlaySlotMachineReqDelegate playSlotMachineReqHandler=null;
        static CollectChipReqDelegate collectChipReqHandler=null;
        static NotifyFacebookInviteFriendsDelegate notifyFacebookInviteFriendsHandler=null;
        static NotifyStoreRateDelegate notifyStoreRateHandler=null;
        static NotifyFacebookLoginDelegate notifyFacebookLoginHandler=null;
        static NotifyFacebookLikeItDelegate notifyFacebookLikeItHandler=null;
        static NotifyFacebookFeedMsgDelegate notifyFacebookFeedMsgHandler=null;
        static NotifyAchievementDelegate notifyAchievementHandler=null;
        static RequestFriendsInfoDelegate requestFriendsInfoHandler=null;
        static InviteInGameFriendReqDelegate inviteInGameFriendReqHandler=null;
        static AcceptInviteInGameFriendReqDelegate acceptInviteInGameFriendReqHandler=null;
        static RefuseInviteInGameFriendReqDelegate refuseInviteInGameFriendReqHandler=null;
        static BlockFriendReqDelegate blockFriendReqHandler=null;
        static UnBlockFriendReqDelegate unBlockFriendReqHandler=null;
        static JoinFriendBattleReqDelegate joinFriendBattleReqHandler=null;
        static NotifyCancelFriendBattleDelegate notifyCancelFriendBattleHandler=null;
        static AcceptFriendBattleReqDelegate acceptFriendBattleReqHandler=null;
        static RefuseFriendBattleReqDelegate refuseFriendBattleReqHandler=null;
        static NotifyTwitterLoginDelegate notifyTwitterLoginHandler=null;
        static NotifyChangeStageDelegate notifyChangeStageHandler=null;
        static RequestOnlineFriendStageInfoDelegate requestOnlineFriendStageInfoHandler=null;
        static ChangeInGameEquipBallReqDelegate changeInGameEquipBallReqHandler=null;
        static NotifyADRewardDelegate notifyADRewardHandler=null;
        static RequestRankingListDelegate requestRankingListHandler=null;
        static NotifyTwitterFeedMsgDelegate notifyTwitterFeedMsgHandler=null;
        static RequestRankingRewardDelegate requestRankingRewardHandler=null;
        static NewSendBallPathDelegate newSendBallPathHandler=null;
        static NewSendPinPathDelegate newSendPinPathHandler=null;
        /// <summary>
        /// The Reqeuest spelling carries through to the delegate type and the field name. A rename
        /// therefore has to touch the constant, the type and this field together to keep them
        /// aligned.
        /// </summary>
        static ReqeuestRouletteStartDelegate reqeuestRouletteStartHandler=null;
        static BuyInGameEquipBallReqDelegate buyInGameEquipBallReqHandler=null;
        static NotifyPickupQuestionBoxDelegate notifyPickupQuestionBoxHandler=null;
        static StartRoundDelegate startRoundHandler=null;
        /// <summary>
        /// Same spelling as the roulette field above. The delegate type name and the field name
        /// must change together if either is renamed.
        /// </summary>
        static ReqeuestSearchPlayerDelegate reqeuestSearchPlayerHandler=null;
        static UserPingReqDelegate userPingReqHandler=null;
        static RollBackFrameReqDelegate rollBackFrameReqHandler=null;
        static ChangeInGameEquipPinReqDelegate changeInGameEquipPinReqHandler=null;
        static BuyInGameEquipPinReqDelegate buyInGameEquipPinReqHandler=null;
        static NotifyFacebookInviteQuiescenceFriendsDelegate notifyFacebookInviteQuiescenceFriendsHandler=null;
        static ChangeActorOptionDelegate changeActorOptionHandler=null;
        static ChangeInGameEquipLaneReqDelegate changeInGameEquipLaneReqHandler=null;
        static BuyInGameEquipLaneReqDelegate buyInGameEquipLaneReqHandler=null;
        static ReselectRewardPieceReqDelegate reselectRewardPieceReqHandler=null;
        static MiniGameHiLowStartReqDelegate miniGameHiLowStartReqHandler=null;
        static MiniGameHiLowPlayReqDelegate miniGameHiLowPlayReqHandler=null;
        static MiniGameHiLowEndReqDelegate miniGameHiLowEndReqHandler=null;
        static UseItemSkillReqDelegate useItemSkillReqHandler=null;
        static WeeklyChallengeRewardReqDelegate weeklyChallengeRewardReqHandler=null;
        static BuyCashStepCheckReqDelegate buyCashStepCheckReqHandler=null;
        static BuyCashStepApplyReqDelegate buyCashStepApplyReqHandler=null;
        static GiftBoxInfoReqDelegate giftBoxInfoReqHandler=null;
        static GiftBoxRecvReqDelegate giftBoxRecvReqHandler=null;
        static GiftBoxPesterReqDelegate giftBoxPesterReqHandler=null;
        static GiftBoxSendReqDelegate giftBoxSendReqHandler=null;
        static CashShopEventInfoReqDelegate cashShopEventInfoReqHandler=null;
        static PeriodicRewardReqDelegate periodicRewardReqHandler=null;
        static RequestJackpotKingTopRankingReqDelegate requestJackpotKingTopRankingReqHandler=null;
        static RequestJackpotKingSeasonInfoReqDelegate requestJackpotKingSeasonInfoReqHandler=null;
        /// <summary>
        /// There are separate static slots for the plain, Ver2 and Ver3 join requests. Assigning
        /// this field leaves joinJackpotKingGameReqVer2Handler and
        /// joinJackpotKingGameReqVer3Handler null unless they are set separately.
        /// </summary>
        static JoinJackpotKingGameReqDelegate joinJackpotKingGameReqHandler=null;
        static NotifyPlayJackpotKingGameDelegate notifyPlayJackpotKingGameHandler=null;
        static LeaveJackpotKingGameReqDelegate leaveJackpotKingGameReqHandler=null;
        static JoinTournamentReqDelegate joinTournamentReqHandler=null;
        static NotifyThrowBallForTournamentDelegate notifyThrowBallForTournamentHandler=null;
        static NotifyThrowBallPathForTournamentDelegate notifyThrowBallPathForTournamentHandler=null;
        static NotifyFallPinPathForTournamentDelegate notifyFallPinPathForTournamentHandler=null;
        static NotifyTurnScoreForTournamentDelegate notifyTurnScoreForTournamentHandler=null;
        static NotifyLeaveTournamentDelegate notifyLeaveTournamentHandler=null;
        static NotifyDetectAbusingUserDelegate notifyDetectAbusingUserHandler=null;
        static NewSendBallPathForTrickShotDelegate newSendBallPathForTrickShotHandler=null;
        static RequestBowlingRushGameInfoReqDelegate requestBowlingRushGameInfoReqHandler=null;
        static ContinueBowlingRushGameReqDelegate continueBowlingRushGameReqHandler=null;
        static JoinBowlingRushGameReqDelegate joinBowlingRushGameReqHandler=null;
        static EndBowlingRushGameReqDelegate endBowlingRushGameReqHandler=null;
        /// <summary>
        /// This field is independent of joinJackpotKingGameReqHandler. Setting one does not fill
        /// the other.
        /// </summary>
        static JoinJackpotKingGameReqVer2Delegate joinJackpotKingGameReqVer2Handler=null;
        static RewardFyberReqDelegate rewardFyberReqHandler=null;
        static NotifyABTestTypeDelegate notifyABTestTypeHandler=null;
        static ChangeGameServerAckDelegate changeGameServerAckHandler=null;
        static ChallengeSagaSynchronizationReqDelegate challengeSagaSynchronizationReqHandler=null;
        static JoinChallengeSagaGameReqDelegate joinChallengeSagaGameReqHandler=null;
        static EndChallengeSagaGameReqDelegate endChallengeSagaGameReqHandler=null;
        static ContinueChallengeSagaGameReqDelegate continueChallengeSagaGameReqHandler=null;
        static SearchChallengeSagaMapInfoReqDelegate searchChallengeSagaMapInfoReqHandler=null;
        static RestoreReceiptReqDelegate restoreReceiptReqHandler=null;
        /// <summary>
        /// The third jackpot join slot. It stays null, like the other two, until it is assigned on
        /// its own.
        /// </summary>
        static JoinJackpotKingGameReqVer3Delegate joinJackpotKingGameReqVer3Handler=null;
        static BuyEquipGroupReqDelegate buyEquipGroupReqHandler=null;
        static ChangeEquipGroupReqDelegate changeEquipGroupReqHandler=null;
        static ChangeEquipInteriorReqDelegate changeEquipInteriorReqHandler=null;
        static NotifyDetectAbusingApplicationDelegate notifyDetectAbusingApplicationHandler=null;
        static PayNonExpendableItemReqDelegate payNonExpendableItemReqHandler=null;
        static NotifyOfferwallClickDelegate notifyOfferwallClickHandler=null;
        static NotifyLibraGroupDelegate notifyLibraGroupHandler=null;
        /// <summary>
        /// This slot is distinct from requestLoginHandler. A handler set for RequestLogin is not
        /// stored here, so each slot needs its own assignment.
        /// </summary>
        static RequestLoginVer2Delegate requestLoginVer2Handler=null;
        /// <summary>
        /// The name drops the underscore of SendFrameInfo_PinExpansion. Searches for the RMI name
        /// with its underscore therefore miss this field.
        /// </summary>
        static SendFrameInfo_PinExpansionDelegate sendFrameInfoPinExpansionHandler=null;
        /// <summary>
        /// The underscore of SendScore_PinExpansion is dropped here as well. The constant and the
        /// delegate type keep it.
        /// </summary>
        static SendScore_PinExpansionDelegate sendScorePinExpansionHandler=null;
        /// <summary>
        /// The underscore of SendScore_QuickFire is dropped in the field name, while the constant
        /// and the delegate type keep it. Like every field above, this one starts null and is
        /// shared across all Stub instances.
        /// </summary>
        static SendScore_QuickFireDelegate sendScoreQuickFireHandler=null;
    }
}
