/*
 * Encodes server-to-client remote calls for the ProudNet RmiProxy base, turning each call's
 * arguments into a network Message. Each send method creates a new Message, writes the call's
 * RmiID first, then writes its arguments in a fixed order, and hands the message to RmiSend with a
 * name constant and the same ID. Primitives and strings go through Marshaler, while the game's own
 * types, lists, dictionaries and DateTime go through CMyMarshaler. Each call has two overloads:
 * one for a single HostID and one for an array of HostIDs. Both produce the same bytes, and both
 * return RmiSend's bool result unchanged.
 */
using System.Collections.Generic;
using Nettention.Proud;
using BKNetworkFrameworkCS;

namespace BowlingKingGS2C
{
  public partial class Proxy : RmiProxy
  {
    /// <summary>
    /// Text names for the calls, passed to RmiSend next to the numeric RmiIDs. Each constant's
    /// value equals its suffix, so a call always appears under its own method name.
    /// </summary>
    private const string RmiName_RequestLoginAck = "RequestLoginAck";
    /// <summary>
    /// Holds the same string as RmiName_RequestLoginAck. Both RequestLoginAck overloads pass this
    /// constant, so the name they send is still "RequestLoginAck".
    /// </summary>
    private const string RmiName_First = "RequestLoginAck";
    private const string RmiName_NotifySendChat = "NotifySendChat";
    private const string RmiName_JoinLaneAck = "JoinLaneAck";
    private const string RmiName_ReadyToStartReq = "ReadyToStartReq";
    private const string RmiName_NotifyStartGame = "NotifyStartGame";
    private const string RmiName_NotifyExpiredReadyTime = "NotifyExpiredReadyTime";
    private const string RmiName_NotifyExpiredStartAckTime = "NotifyExpiredStartAckTime";
    private const string RmiName_NotifyPlayerLeave = "NotifyPlayerLeave";
    private const string RmiName_NotifyExpiredRemainTime = "NotifyExpiredRemainTime";
    private const string RmiName_ReBattleAck = "ReBattleAck";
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
    private const string RmiName_ReadyToStartVer2Req = "ReadyToStartVer2Req";
    private const string RmiName_NotifyStartTournamentMatchVer2 = "NotifyStartTournamentMatchVer2";
    private const string RmiName_BuyEquipGroupAck = "BuyEquipGroupAck";
    private const string RmiName_ChangeEquipGroupAck = "ChangeEquipGroupAck";
    private const string RmiName_ChangeEquipInteriorAck = "ChangeEquipInteriorAck";
    private const string RmiName_PayNonExpendableItemAck = "PayNonExpendableItemAck";
    private const string RmiName_NotifyChangeStage = "NotifyChangeStage";
    private const string RmiName_NotifyLoginPushToFBFriend = "NotifyLoginPushToFBFriend";
    private const string RmiName_NotifyOnlineFriendsVer2 = "NotifyOnlineFriendsVer2";
    private const string RmiName_NotifyAbsentMessageFriend = "NotifyAbsentMessageFriend";
    private const string RmiName_NotifyPlayPinExpansionResult = "NotifyPlayPinExpansionResult";
    private const string RmiName_NotifyStartQuickFireGame = "NotifyStartQuickFireGame";
    private const string RmiName_NotifyPlayQuickFireResult = "NotifyPlayQuickFireResult";
    private const string RmiName_NotifyOpponentPlayQuickFireResult = "NotifyOpponentPlayQuickFireResult";
    private const string RmiName_NotifyQuickFireGameResult = "NotifyQuickFireGameResult";

    /// <summary>
    /// Sets nothing itself. Every send method builds its own Message on each call, so no message
    /// data carries from one call to the next.
    /// </summary>
    public Proxy()
    {
    }

  /// <summary>
  /// Sends the login reply to one client. The argument order here sets the wire layout, and the
  /// receiving side must read bResult, MyCharInfo, listAchievementInProgress, serverTime,
  /// bIsViewADForJackpotKing and ActorInfo_Extra in the same sequence. Reordering, adding or
  /// removing a Write call changes the message format for both overloads.
  /// </summary>
  public bool RequestLoginAck(HostID remote, RmiContext rmiContext, bool bResult, CActorInfo MyCharInfo, List<CAchievementInProgress> listAchievementInProgress, System.DateTime serverTime, bool bIsViewADForJackpotKing, CActorInfo_Extra ActorInfo_Extra)
  {
    // A fresh Message per call, so two calls made one after another never share or append to the
    // same buffer.
    Message __msg__ = new Message();

    // The RmiIDs enum value is cast to ProudNet's RmiID and written before any argument. The
    // receiver uses this leading ID to choose which handler decodes the rest.
    RmiID  __rmiID__ = (RmiID)BowlingKingGS2C.RmiIDs.RequestLoginAck;
    __msg__.Write(__rmiID__);

    // Plain bool through the library Marshaler. The next call switches to CMyMarshaler because
    // CActorInfo is a game type the base library has no overload for.
    Marshaler.Write(__msg__, bResult);
    CMyMarshaler.Write(__msg__, MyCharInfo);
    // The achievement list and the DateTime also use CMyMarshaler. Their encoding, including how
    // an empty or null list is written, is decided there and not in this method.
    CMyMarshaler.Write(__msg__, listAchievementInProgress);
    CMyMarshaler.Write(__msg__, serverTime);
    Marshaler.Write(__msg__, bIsViewADForJackpotKing);
    CMyMarshaler.Write(__msg__, ActorInfo_Extra);

    // The single-remote overload wraps remote in a one-element array. This lets it share the
    // array-based RmiSend path with the multi-remote overload, so both send the same message
    // content.
    HostID[] __sendTo__ = new HostID[1];
    __sendTo__[0] = remote;
    // Passes RmiName_First and the RequestLoginAck ID. RmiSend gets both the text name and the
    // numeric ID, and its bool result is returned to the caller as is.
    return RmiSend(__sendTo__,rmiContext,__msg__,RmiName_First,BowlingKingGS2C.RmiIDs.RequestLoginAck);
  }

  /// <summary>
  /// Multi-target form of the login reply. It writes exactly the same fields in the same order as
  /// the single-remote overload, so a change to one must be copied to the other to keep the two
  /// wire formats identical.
  /// </summary>
  public bool RequestLoginAck(HostID[] remotes, RmiContext rmiContext, bool bResult, CActorInfo MyCharInfo, List<CAchievementInProgress> listAchievementInProgress, System.DateTime serverTime, bool bIsViewADForJackpotKing, CActorInfo_Extra ActorInfo_Extra)
  {
    Message __msg__ = new Message();

    RmiID  __rmiID__ = (RmiID)BowlingKingGS2C.RmiIDs.RequestLoginAck;
    __msg__.Write(__rmiID__);

    Marshaler.Write(__msg__, bResult);
    CMyMarshaler.Write(__msg__, MyCharInfo);
    CMyMarshaler.Write(__msg__, listAchievementInProgress);
    CMyMarshaler.Write(__msg__, serverTime);
    Marshaler.Write(__msg__, bIsViewADForJackpotKing);
    CMyMarshaler.Write(__msg__, ActorInfo_Extra);

   // remotes goes straight to RmiSend without being copied or checked. An empty or null array is
   // passed through, and RmiSend decides what happens.
   return  RmiSend(remotes,rmiContext,__msg__,RmiName_First,BowlingKingGS2C.RmiIDs.RequestLoginAck);
  }

  /// <summary>
  /// Chat relay with two fields, an int then a string. For nUserPID 7 and strMessage "hi", the
  /// message holds the NotifySendChat ID, then 7, then "hi", and goes to a one-element array
  /// holding remote.
  /// </summary>
  public bool NotifySendChat(HostID remote, RmiContext rmiContext, int nUserPID, string strMessage)
  {
    Message __msg__ = new Message();

    RmiID  __rmiID__ = (RmiID)BowlingKingGS2C.RmiIDs.NotifySendChat;
    __msg__.Write(__rmiID__);

    // The int is written before the string. A receiver reading the string first would misread both
    // values.
    Marshaler.Write(__msg__, nUserPID);
    Marshaler.Write(__msg__, strMessage);

    HostID[] __sendTo__ = new HostID[1];
    __sendTo__[0] = remote;
    return RmiSend(__sendTo__,rmiContext,__msg__,RmiName_NotifySendChat,BowlingKingGS2C.RmiIDs.NotifySendChat);
  }

  /// <summary>
  /// Array form of the chat relay. One Message is built once and given to RmiSend with every target
  /// in remotes, instead of being built once per client.
  /// </summary>
  public bool NotifySendChat(HostID[] remotes, RmiContext rmiContext, int nUserPID, string strMessage)
  {
    Message __msg__ = new Message();

    RmiID  __rmiID__ = (RmiID)BowlingKingGS2C.RmiIDs.NotifySendChat;
    __msg__.Write(__rmiID__);

    Marshaler.Write(__msg__, nUserPID);
    Marshaler.Write(__msg__, strMessage);

   return  RmiSend(remotes,rmiContext,__msg__,RmiName_NotifySendChat,BowlingKingGS2C.RmiIDs.NotifySendChat);
  }

  /// <summary>
  /// Join result with a bool and an int error code. Both values are sent exactly as given, and
  /// nothing here checks whether nErrorCode agrees with bResult.
  /// </summary>
  public bool JoinLaneAck(HostID remote, RmiContext rmiContext, bool bResult, int nErrorCode)
  {
    Message __msg__ = new Message();

    RmiID  __rmiID__ = (RmiID)BowlingKingGS2C.RmiIDs.JoinLaneAck;
    __msg__.Write(__rmiID__);

    // Order is bResult then nErrorCode. Both overloads must keep this order.
    Marshaler.Write(__msg__, bResult);
    Marshaler.Write(__msg__, nErrorCode);

    HostID[] __sendTo__ = new HostID[1];
    __sendTo__[0] = remote;
    return RmiSend(__sendTo__,rmiContext,__msg__,RmiName_JoinLaneAck,BowlingKingGS2C.RmiIDs.JoinLaneAck);
  }

  /// <summary>
  /// Multi-target JoinLaneAck with the same two fields in the same order as the single-remote
  /// version.
  /// </summary>
  public bool JoinLaneAck(HostID[] remotes, RmiContext rmiContext, bool bResult, int nErrorCode)
  {
    Message __msg__ = new Message();

    RmiID  __rmiID__ = (RmiID)BowlingKingGS2C.RmiIDs.JoinLaneAck;
    __msg__.Write(__rmiID__);

    Marshaler.Write(__msg__, bResult);
    Marshaler.Write(__msg__, nErrorCode);

   return  RmiSend(remotes,rmiContext,__msg__,RmiName_JoinLaneAck,BowlingKingGS2C.RmiIDs.JoinLaneAck);
  }

  /// <summary>
  /// The largest payload in this file: twelve values in a fixed order. Custom objects, the int list
  /// and the two Dictionary&lt;byte, int&gt; presets go through CMyMarshaler, and the remaining
  /// ints use Marshaler. The method computes and checks nothing, so nCompleteAchievementCnt and
  /// listCompleteAchievement reach the receiver exactly as the caller set them.
  /// </summary>
  public bool ReadyToStartReq(HostID remote, RmiContext rmiContext, CActorInfo_Opponent OpponentInfo, CEquipBallInfo EquipBall, CEquipPinInfo EquipPin, CEquipLaneInfo EquipLane, int nCompleteAchievementCnt, List<int> listCompleteAchievement, Dictionary<byte, int> dicTrickShotPreset, Dictionary<byte, int> dicQuestionBoxPreset, int nMissionID, int nJackpotRate, int i32TotalTournamentPlayCnt, int i32TotalTournamentWonCnt)
  {
    Message __msg__ = new Message();

    RmiID  __rmiID__ = (RmiID)BowlingKingGS2C.RmiIDs.ReadyToStartReq;
    __msg__.Write(__rmiID__);

    // The four game objects are written first: OpponentInfo, then the ball, pin and lane
    // equipment. Swapping any two of them changes the layout the receiver expects.
    CMyMarshaler.Write(__msg__, OpponentInfo);
    CMyMarshaler.Write(__msg__, EquipBall);
    CMyMarshaler.Write(__msg__, EquipPin);
    CMyMarshaler.Write(__msg__, EquipLane);
    Marshaler.Write(__msg__, nCompleteAchievementCnt);
    CMyMarshaler.Write(__msg__, listCompleteAchievement);
    // Both byte-keyed preset dictionaries use the same CMyMarshaler overload, so the receiver
    // tells them apart only by position: trick-shot first, question-box second.
    CMyMarshaler.Write(__msg__, dicTrickShotPreset);
    CMyMarshaler.Write(__msg__, dicQuestionBoxPreset);
    // The last four ints come in a fixed order: nMissionID, nJackpotRate, then the two tournament
    // totals.
    Marshaler.Write(__msg__, nMissionID);
    Marshaler.Write(__msg__, nJackpotRate);
    Marshaler.Write(__msg__, i32TotalTournamentPlayCnt);
    Marshaler.Write(__msg__, i32TotalTournamentWonCnt);

    HostID[] __sendTo__ = new HostID[1];
    __sendTo__[0] = remote;
    return RmiSend(__sendTo__,rmiContext,__msg__,RmiName_ReadyToStartReq,BowlingKingGS2C.RmiIDs.ReadyToStartReq);
  }

  /// <summary>
  /// Array overload of ReadyToStartReq with the same twelve-field sequence. It has no sendTo
  /// wrapping; remotes is passed as given.
  /// </summary>
  public bool ReadyToStartReq(HostID[] remotes, RmiContext rmiContext, CActorInfo_Opponent OpponentInfo, CEquipBallInfo EquipBall, CEquipPinInfo EquipPin, CEquipLaneInfo EquipLane, int nCompleteAchievementCnt, List<int> listCompleteAchievement, Dictionary<byte, int> dicTrickShotPreset, Dictionary<byte, int> dicQuestionBoxPreset, int nMissionID, int nJackpotRate, int i32TotalTournamentPlayCnt, int i32TotalTournamentWonCnt)
  {
    Message __msg__ = new Message();

    RmiID  __rmiID__ = (RmiID)BowlingKingGS2C.RmiIDs.ReadyToStartReq;
    __msg__.Write(__rmiID__);

    CMyMarshaler.Write(__msg__, OpponentInfo);
    CMyMarshaler.Write(__msg__, EquipBall);
    CMyMarshaler.Write(__msg__, EquipPin);
    CMyMarshaler.Write(__msg__, EquipLane);
    Marshaler.Write(__msg__, nCompleteAchievementCnt);
    CMyMarshaler.Write(__msg__, listCompleteAchievement);
    CMyMarshaler.Write(__msg__, dicTrickShotPreset);
    CMyMarshaler.Write(__msg__, dicQuestionBoxPreset);
    Marshaler.Write(__msg__, nMissionID);
    Marshaler.Write(__msg__, nJackpotRate);
    Marshaler.Write(__msg__, i32TotalTournamentPlayCnt);
    Marshaler.Write(__msg__, i32TotalTournamentWonCnt);

   return  RmiSend(remotes,rmiContext,__msg__,RmiName_ReadyToStartReq,BowlingKingGS2C.RmiIDs.ReadyToStartReq);
  }

  /// <summary>
  /// Game start notice. The parameter types set each field's width: a ulong lane number, a byte
  /// sequence value, and two longs for the fee and prize.
  /// </summary>
  public bool NotifyStartGame(HostID remote, RmiContext rmiContext, ulong ulLaneNumber, byte btPlaySequence, long i64EntryFee, long i64WinningPrize)
  {
    Message __msg__ = new Message();

    RmiID  __rmiID__ = (RmiID)BowlingKingGS2C.RmiIDs.NotifyStartGame;
    __msg__.Write(__rmiID__);

    // Each Write picks the Marshaler overload by the argument's static type. Passing an int where
    // ulLaneNumber is expected would widen it to ulong first, so the wire size stays the one set
    // by the signature.
    Marshaler.Write(__msg__, ulLaneNumber);
    Marshaler.Write(__msg__, btPlaySequence);
    Marshaler.Write(__msg__, i64EntryFee);
    Marshaler.Write(__msg__, i64WinningPrize);

    HostID[] __sendTo__ = new HostID[1];
    __sendTo__[0] = remote;
    return RmiSend(__sendTo__,rmiContext,__msg__,RmiName_NotifyStartGame,BowlingKingGS2C.RmiIDs.NotifyStartGame);
  }

  /// <summary>
  /// Multi-target NotifyStartGame with the same four fields in the same order.
  /// </summary>
  public bool NotifyStartGame(HostID[] remotes, RmiContext rmiContext, ulong ulLaneNumber, byte btPlaySequence, long i64EntryFee, long i64WinningPrize)
  {
    Message __msg__ = new Message();

    RmiID  __rmiID__ = (RmiID)BowlingKingGS2C.RmiIDs.NotifyStartGame;
    __msg__.Write(__rmiID__);

    Marshaler.Write(__msg__, ulLaneNumber);
    Marshaler.Write(__msg__, btPlaySequence);
    Marshaler.Write(__msg__, i64EntryFee);
    Marshaler.Write(__msg__, i64WinningPrize);

   return  RmiSend(remotes,rmiContext,__msg__,RmiName_NotifyStartGame,BowlingKingGS2C.RmiIDs.NotifyStartGame);
  }

  /// <summary>
  /// Carries no arguments, so the message holds only the RmiID. The receiver acts on the ID alone.
  /// </summary>
  public bool NotifyExpiredReadyTime(HostID remote, RmiContext rmiContext)
  {
    Message __msg__ = new Message();

    RmiID  __rmiID__ = (RmiID)BowlingKingGS2C.RmiIDs.NotifyExpiredReadyTime;
    __msg__.Write(__rmiID__);

    // Even with no payload, the single target is wrapped in an array because RmiSend takes only
    // HostID arrays here.
    HostID[] __sendTo__ = new HostID[1];
    __sendTo__[0] = remote;
    return RmiSend(__sendTo__,rmiContext,__msg__,RmiName_NotifyExpiredReadyTime,BowlingKingGS2C.RmiIDs.NotifyExpiredReadyTime);
  }

  /// <summary>
  /// Array form of NotifyExpiredReadyTime. The message again holds only the ID.
  /// </summary>
  public bool NotifyExpiredReadyTime(HostID[] remotes, RmiContext rmiContext)
  {
    Message __msg__ = new Message();

    RmiID  __rmiID__ = (RmiID)BowlingKingGS2C.RmiIDs.NotifyExpiredReadyTime;
    __msg__.Write(__rmiID__);

   return  RmiSend(remotes,rmiContext,__msg__,RmiName_NotifyExpiredReadyTime,BowlingKingGS2C.RmiIDs.NotifyExpiredReadyTime);
  }

  /// <summary>
  /// A second ID-only notice. It differs from NotifyExpiredReadyTime only by its RmiID and name, so
  /// changing either value changes which handler the client runs.
  /// </summary>
  public bool NotifyExpiredStartAckTime(HostID remote, RmiContext rmiContext)
  {
    Message __msg__ = new Message();

    RmiID  __rmiID__ = (RmiID)BowlingKingGS2C.RmiIDs.NotifyExpiredStartAckTime;
    __msg__.Write(__rmiID__);

    HostID[] __sendTo__ = new HostID[1];
    __sendTo__[0] = remote;
    return RmiSend(__sendTo__,rmiContext,__msg__,RmiName_NotifyExpiredStartAckTime,BowlingKingGS2C.RmiIDs.NotifyExpiredStartAckTime);
  }

  /// <summary>
  /// Array form of NotifyExpiredStartAckTime, with an ID-only message.
  /// </summary>
  public bool NotifyExpiredStartAckTime(HostID[] remotes, RmiContext rmiContext)
  {
    Message __msg__ = new Message();

    RmiID  __rmiID__ = (RmiID)BowlingKingGS2C.RmiIDs.NotifyExpiredStartAckTime;
    __msg__.Write(__rmiID__);

   return  RmiSend(remotes,rmiContext,__msg__,RmiName_NotifyExpiredStartAckTime,BowlingKingGS2C.RmiIDs.NotifyExpiredStartAckTime);
  }

  /// <summary>
  /// An ID-only notice with no player identifier in the message. Which player left is not carried
  /// here, so the receiver has to get it elsewhere.
  /// </summary>
  public bool NotifyPlayerLeave(HostID remote, RmiContext rmiContext)
  {
    Message __msg__ = new Message();

    RmiID  __rmiID__ = (RmiID)BowlingKingGS2C.RmiIDs.NotifyPlayerLeave;
    __msg__.Write(__rmiID__);

    HostID[] __sendTo__ = new HostID[1];
    __sendTo__[0] = remote;
    return RmiSend(__sendTo__,rmiContext,__msg__,RmiName_NotifyPlayerLeave,BowlingKingGS2C.RmiIDs.NotifyPlayerLeave);
  }

  /// <summary>
  /// Array form of NotifyPlayerLeave, with an ID-only message.
  /// </summary>
  public bool NotifyPlayerLeave(HostID[] remotes, RmiContext rmiContext)
  {
    Message __msg__ = new Message();

    RmiID  __rmiID__ = (RmiID)BowlingKingGS2C.RmiIDs.NotifyPlayerLeave;
    __msg__.Write(__rmiID__);

   return  RmiSend(remotes,rmiContext,__msg__,RmiName_NotifyPlayerLeave,BowlingKingGS2C.RmiIDs.NotifyPlayerLeave);
  }

  /// <summary>
  /// Sends one int, nPID, after the ID. Unlike NotifyPlayerLeave, this notice names a player in its
  /// payload.
  /// </summary>
  public bool NotifyExpiredRemainTime(HostID remote, RmiContext rmiContext, int nPID)
  {
    Message __msg__ = new Message();

    RmiID  __rmiID__ = (RmiID)BowlingKingGS2C.RmiIDs.NotifyExpiredRemainTime;
    __msg__.Write(__rmiID__);

    Marshaler.Write(__msg__, nPID);

    HostID[] __sendTo__ = new HostID[1];
    __sendTo__[0] = remote;
    return RmiSend(__sendTo__,rmiContext,__msg__,RmiName_NotifyExpiredRemainTime,BowlingKingGS2C.RmiIDs.NotifyExpiredRemainTime);
  }

  /// <summary>
  /// Array form of NotifyExpiredRemainTime with the same single int.
  /// </summary>
  public bool NotifyExpiredRemainTime(HostID[] remotes, RmiContext rmiContext, int nPID)
  {
    Message __msg__ = new Message();

    RmiID  __rmiID__ = (RmiID)BowlingKingGS2C.RmiIDs.NotifyExpiredRemainTime;
    __msg__.Write(__rmiID__);

    Marshaler.Write(__msg__, nPID);

   return  RmiSend(remotes,rmiContext,__msg__,RmiName_NotifyExpiredRemainTime,BowlingKingGS2C.RmiIDs.NotifyExpiredRemainTime);
  }

  /// <summary>
  /// Sends four fields: nPID, bResult, nErrorCode, bIsAllIn. For nPID 3, bResult true, nErrorCode 0
  /// and bIsAllIn false, the message is the ReBattleAck ID followed by 3, true, 0 and false in that
  /// order.
  /// </summary>
  public bool ReBattleAck(HostID remote, RmiContext rmiContext, int nPID, bool bResult, int nErrorCode, bool bIsAllIn)
  {
    Message __msg__ = new Message();

    RmiID  __rmiID__ = (RmiID)BowlingKingGS2C.RmiIDs.ReBattleAck;
    __msg__.Write(__rmiID__);

    // The two bools are separated by the int error code. Receivers must keep this exact
    // interleaving.
    Marshaler.Write(__msg__, nPID);
    Marshaler.Write(__msg__, bResult);
    Marshaler.Write(__msg__, nErrorCode);
    Marshaler.Write(__msg__, bIsAllIn);

    HostID[] __sendTo__ = new HostID[1];
    __sendTo__[0] = remote;
    return RmiSend(__sendTo__,rmiContext,__msg__,RmiName_ReBattleAck,BowlingKingGS2C.RmiIDs.ReBattleAck);
  }

  /// <summary>
  /// Array form of ReBattleAck, writing the same four fields in the same order.
  /// </summary>
  public bool ReBattleAck(HostID[] remotes, RmiContext rmiContext, int nPID, bool bResult, int nErrorCode, bool bIsAllIn)
  {
    Message __msg__ = new Message();

    RmiID  __rmiID__ = (RmiID)BowlingKingGS2C.RmiIDs.ReBattleAck;
    __msg__.Write(__rmiID__);

    Marshaler.Write(__msg__, nPID);
    Marshaler.Write(__msg__, bResult);
    Marshaler.Write(__msg__, nErrorCode);
    Marshaler.Write(__msg__, bIsAllIn);

   return  RmiSend(remotes,rmiContext,__msg__,RmiName_ReBattleAck,BowlingKingGS2C.RmiIDs.ReBattleAck);
  }

  /// <summary>
  /// An ID-only notice. The spelling "Waitting" in both the method and the constant must stay as
  /// written, because the name string passed to RmiSend is taken from that constant.
  /// </summary>
  public bool NotifyExpiredReBattleWaittingTime(HostID remote, RmiContext rmiContext)
  {
    Message __msg__ = new Message();

    RmiID  __rmiID__ = (RmiID)BowlingKingGS2C.RmiIDs.NotifyExpiredReBattleWaittingTime;
    __msg__.Write(__rmiID__);

    // Same one-element wrapping as the other single-remote overloads.
    HostID[] __sendTo__ = new HostID[1];
    __sendTo__[0] = remote;
    return RmiSend(__sendTo__,rmiContext,__msg__,RmiName_NotifyExpiredReBattleWaittingTime,BowlingKingGS2C.RmiIDs.NotifyExpiredReBattleWaittingTime);
  }

  /// <summary>
  /// Array form of the last notice. Like every array overload here, it returns RmiSend's result
  /// directly for the whole target set, not one result per target.
  /// </summary>
  public bool NotifyExpiredReBattleWaittingTime(HostID[] remotes, RmiContext rmiContext)
  {
    Message __msg__ = new Message();

    RmiID  __rmiID__ = (RmiID)BowlingKingGS2C.RmiIDs.NotifyExpiredReBattleWaittingTime;
    __msg__.Write(__rmiID__);

   return  RmiSend(remotes,rmiContext,__msg__,RmiName_NotifyExpiredReBattleWaittingTime,BowlingKingGS2C.RmiIDs.NotifyExpiredReBattleWaittingTime);
  }
  }; // Proxy

} // namespace BowlingKingGS2C
