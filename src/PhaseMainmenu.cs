/*
 * Runs the main menu phase, deciding which group of menu panels is on screen and which one-time
 * popups or jumps run when the phase is entered. A state change is requested through the static
 * SetState, which writes s_nextState. UpdateState applies it on the first frame with no popup open
 * (CurrentLevel 0), and ChangeState hides the old state's panels and plays the new main panel with
 * its companion panels through UIPopupPanelManager. OnEnter picks the main menu panel, restores or
 * forces a state, then runs friend-battle, weekly challenge, server, notice-move, popup and
 * promotion checks in that order. The static s_noticeMove is a one-shot navigation request that
 * UpdateNoticeMove consumes.
 */
using UnityEngine;
using System.Collections.Generic;

public class PhaseMainmenu : PhaseBase
{
	/// <summary>
	/// ChangeState shows a panel set only for Menu, StageSelect, StageSelect_TrickShot, Minigame,
	/// TournamentStageSelect and StatgeSelect_QuickFire. For the other values it only hides the old
	/// panels and shows the top and bottom menus if they are hidden. None means no current state or
	/// no pending request.
	/// </summary>
	public enum State
	{
		None = -1,
		
		Menu,
		StageSelect,
		Minigame,
		WeeklyChallenge,
		TournamentStageSelect,
		StageSelect_TrickShot,
		ChallengeMenu,
		ChallengeSagaMap,
        StatgeSelect_QuickFire,
	}

	/// <summary>
	/// PlayerPrefs key holding the Utility.DayCount() value of the day the Facebook login ad was
	/// last shown, so it appears at most once per day.
	/// </summary>
	private const string playerpref_facebookloginadday = "facebookloginadday";
	private const string playerpref_crossbannerday = "crossbannerday";
	private const string playerpref_sleepfriendday = "sleepfriendday";
	
	/// <summary>
	/// Each panel property is looked up on the PrefabManager singleton at every access; this class
	/// keeps no reference of its own.
	/// </summary>
	public UIPopupPanel panelTopMenu { get { return PrefabManager.Instance.panelTopMenu; } }
	public PanelBtnOption panelBottomMenu { get { return PrefabManager.Instance.panelBottomMenu; } }
	public PanelStageSelect panelStageSelect { get { return PrefabManager.Instance.panelStageSelect; } }
	public PanelTrickShotStageSelect panelTrickShotStageSelect { get { return PrefabManager.Instance.panelTrickShotStageSelect; } }
	public PanelTournamentStageSelect panelTournamentStageSelect { get { return PrefabManager.Instance.panelTournamentStageSelect; } }
    public PanelQuickFireStageSelect panelQuickFireStageSelect { get { return PrefabManager.Instance.panelQuickFireStageSelect; } }
	public PanelStageSelectArrow panelStageSelectArrow { get { return PrefabManager.Instance.panelStageSelectArrow; } }

	public UIPopupPanel panelMiniGameIcon { get { return PrefabManager.Instance.panelMiniGameIcon; } }
	public UIPopupPanel panelFacebookIcon { get { return PrefabManager.Instance.panelFacebookIcon; } }
	public UIPopupPanel panelMyRankStage { get { return PrefabManager.Instance.panelMyRankStage; } }
	public UIPopupPanel panelMyRank { get { return PrefabManager.Instance.panelMyRank; } }
	public UIPopupPanel panelEquipmentIcon { get { return PrefabManager.Instance.panelEquipmentIcon; } }
	public UIPopupPanel panelNewUpdateIcon { get { return PrefabManager.Instance.panelNewUpdateIcon; } }

	public PanelMiniGamesMenu panelMiniGamesMenu { get { return PrefabManager.Instance.panelMiniGamesMenu; } }

	/// <summary>
	/// OnEnter copies one of these two into m_SelectMainMenu, which every later Menu show and hide
	/// goes through.
	/// </summary>
	public PanelMainMenu panelMainMenuPrev;
	public PanelMainMenu panelMainMenu;

	/// <summary>
	/// State whose panels are currently shown, used by ChangeState to know what to hide. OnEnter
	/// sets it back to None after queuing it, because OnLeave has already removed every panel.
	/// </summary>
	private State m_state = State.None;

	/// <summary>
	/// Last polled shop-open value, so UpdateShopOpen reacts only when the value changes. OnLeave
	/// resets it to false.
	/// </summary>
	[HideInInspector] private bool m_isShopOpen = false;
	[HideInInspector] private static bool m_isChartboostNewsfeed = false;
	[HideInInspector] private bool m_isOfflineChallengeOpen = false;

	//  흥미 유발용
	private int m_lastRatePlayCount = 0;
	private int m_lastAdPlayCount = 0;
	private PanelMainMenu m_SelectMainMenu;
	private CommonDefine.UserGrade m_lastGrade = CommonDefine.UserGrade.Invalid;

	/// <summary>
	/// Wires the bottom menu's back action to Back, which returns to Menu.
	/// </summary>
	protected override void OnInit()
	{
		panelBottomMenu.Back = Back;
	}

	/// <summary>
	/// Written only in OnEnter, where it is set to false when cash shop event info is requested.
	/// </summary>
	public static bool _bFirst = true;

	protected override void OnEnter()
	{
        // Keep the previously chosen menu panel so it can be hidden if this entry picks the other
        // one.
        PanelMainMenu PrevPanelMainMenu = m_SelectMainMenu;

		//  이니셜 스테이지 지정
		if ( panelMainMenuPrev == null || ABTestManager.Instance.GetTrickshotEnable == true ) m_SelectMainMenu = panelMainMenu;
		else m_SelectMainMenu = panelMainMenuPrev;

        // 이전에 나온 본체 메뉴가 다른 놈이었으면 끄기
        if ( PrevPanelMainMenu != null && m_SelectMainMenu != PrevPanelMainMenu )
		{
			// OutNow is called only on a panel that is still active.
			if ( PrevPanelMainMenu._gameObject.activeSelf )
				PrevPanelMainMenu.OutNow();
		}

        // If the shop has no event yet, request event info; the reply reaches ShopEventCallback.
        // If an event exists and the last phase was in-game, the shop advances to its next event
        // type instead.
        if (!ShopUI.Instance.bIsEvent)
		{
            BKNetwork.Instance.CashShopEventInfoReq(ShopEventCallback);
			_bFirst = false;
		}
		else if (PhaseManager.Instance.IsInGamePhase (PhaseManager.Instance.LastPhase, false, true, false)) 
		{
			ShopUI.Instance.NextEventType ();
		}

		// 이미지 메모리 플러시
		Resources.UnloadUnusedAssets();

		// The starting state is chosen here only when no other code has already queued one with
		// SetState.
		if (s_nextState == State.None)
		{
			// Menu is forced on a first entry, or on a new installer coming back from GameResult,
			// only while the tutorial is active: during the tutorial challenge in the new flow, or
			// before the beginner tutorial is cleared in the old flow. In any other case m_state
			// is kept, so a return visit reopens the last state. On a first entry m_state stays
			// None, and queuing None does nothing.
			if (m_state == State.None || 
			    (PhaseManager.Instance.LastPhase == CommonDefine.Phase.GameResult && AccountManager.Instance.IsNewInstaller == true))
			{
				if (ABTestManager.Instance.GetTutorialNewVersion)
				{
					if (WeeklyChallengeUI._OpenTutorialChallenge)
						m_state = State.Menu;
				}
				else
				{
					if (!AccountManager.Instance.ClearBeginnerTutorial)
						m_state = State.Menu;
				}
			}
			// Queue the chosen state so UpdateState below replays its panels.
			SetState(m_state);
		}
		// Reset so ChangeState has nothing to hide: OnLeave already removed every panel with
		// OutNow.
		m_state = State.None;
		
		// Order matters: the state is applied first, then the friend and weekly checks may queue a
		// notice move, which UpdateNoticeMove acts on. The popup checks come last and are skipped
		// while a notice move is still pending.
		UpdateState();
		UpdatePlayWithFriend(true);
		UpdateWeeklyChallenge();
		UpdateGameServer();
		
		UpdateNoticeMove();
		
		UpdatePopUp();
		
		PromotionCheck();
	}
	
	/// <summary>
	/// Removes every panel at once with OutNow and drops any pending state. s_noticeMove is not
	/// cleared, so a request survives until the next entry.
	/// </summary>
	protected override void OnLeave(CommonDefine.Phase phase)
	{
		panelTopMenu.OutNow();
		panelBottomMenu.OutNow();
		panelStageSelect.OutNow();
		panelTrickShotStageSelect.OutNow();
		panelQuickFireStageSelect.OutNow();
		panelStageSelectArrow.OutNow();
        m_SelectMainMenu.OutNow();
		panelMiniGameIcon.OutNow();
		panelFacebookIcon.OutNow();
		panelMyRank.OutNow();
		panelMyRankStage.OutNow();
		panelEquipmentIcon.OutNow();
		panelNewUpdateIcon.OutNow();
		panelMiniGamesMenu.OutNow();
		panelTournamentStageSelect.OutNow();

		m_isShopOpen = false;
		
		s_nextState = State.None;
	}

	/// <summary>
	/// Runs every frame while the phase object is active. A state queued by Back or any other
	/// SetState call is applied here once all popups are closed.
	/// </summary>
	void Update()
	{
		UpdateState();
		UpdateShopOpen();
		UpdatePlayWithFriend(false);
		
		OfflineChallengeCheck();
	
		// 안드로이드 보강
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			// The quit prompt opens only from the plain menu with no popup open; in any other
			// state Escape does nothing here.
			if (m_state == State.Menu && UIPopupPanelManager.CurrentLevel == 0)
			{
				PopupUI.Instance.OpenQuitGame(OnQuitGame);
			}
		}
	}
	
	///////////////////////////////////////////////////////////////////////////////////
	
	private void UpdatePopUp()
	{
		bool bUseTutorial = true;	// 예전 튜토리얼 중에 튜토리얼 결과 UI 로 넘어가는 경우는 true 로 해줌
		// New installers still in the tutorial get no popups. In the new flow that is during the
		// tutorial challenge, or on the first connection, or before the tutorial is won. In the
		// old flow it is until the beginner tutorial is cleared.
		if (AccountManager.Instance.IsNewInstaller)	// 예전 튜토리얼 기준으로 NewInstaller 
		{
			if (ABTestManager.Instance.GetTutorialNewVersion)
			{
				if (WeeklyChallengeUI._OpenTutorialChallenge)
				{
					bUseTutorial = false;
				}
				else
				{
                    // m_updateState 에서 pause 풀기 전에 사용됨. 이미 프로필을 하고 들어왔는지만 확인하면 됨.
					if (AccountManager.Instance.ConnectCount <= 1 || AccountManager.Instance.IsTutorialWin == false)
						bUseTutorial = false;
				}
			}
			else
			{
				if (!AccountManager.Instance.ClearBeginnerTutorial)
					bUseTutorial = false;
			}
		}

        // Priority chain: a free slot machine jump comes first. Only if it did not change phase
        // does attendance open, and the main event popup is tried only if attendance is not due.
        if ( bUseTutorial )
		{
			AchievementUI.Instance.CanShowBanner(true);
			AchievementUI.Instance.CanShowPopup(true);
		
			if (!UpdateFreeSlotMachine()) {
				if (IsAttend()) {
					PopupUI.Instance.OpenAttend();
				}
				else {
					UpdateMainEvent();
				}
			}
			
			
			// For new installers hot deals start from the third game. Counts 1 and 2 do nothing.
			// The old flow also needs at least 3 games and a cleared tutorial, so a count of 0
			// shows nothing there, while the new flow plays it.
			if (AccountManager.Instance.IsNewInstaller)
			{
				if (AccountManager.Instance.AllGamePlayCount == 1)
				{
				}
				else if (AccountManager.Instance.AllGamePlayCount == 2)
				{
				}
				else
				{
					if (ABTestManager.Instance.GetTutorialNewVersion)
					{
						HotDealManager.Instance.PlayMainmenu();
					}
					else
					{
						if (AccountManager.Instance.AllGamePlayCount >= 3 && AccountManager.Instance.ClearBeginnerTutorial)
						{
							HotDealManager.Instance.PlayMainmenu();
						}
					}
				}
			}
			else
			{
				HotDealManager.Instance.PlayMainmenu ();
			}
					
			
			UpdateRatePopup();
			
			// The daily popup opens only when no game mode is selected.
			if (GameManager.Instance.CurrentGameMode == CommonDefine.GameMode.Invalid)
			{
				DailyPopupUI.Instance.Open(CommonDefine.DailyLocation.MainMenu);
			}
		}
		
		// Runs even while tutorial popups are held back.
		UpdateRestorePurchasePopup();
	}

	/// <summary>
	/// Shows the purchase-success popup for a restored product. The pending ID is cleared only when
	/// shop info for it is found, so an unknown ID stays and is tried again on the next entry.
	/// </summary>
	private void UpdateRestorePurchasePopup()
	{
		if (!string.IsNullOrEmpty(InAppManager.Instance.RestoreProductID))
		{
			CashShopInfo cashShopInfo = ShopInfoManager.Instance.GetCashShopInfoFromProductID(InAppManager.Instance.RestoreProductID);
			if (cashShopInfo != null)
			{
				PopupUI.Instance.OpenPopupPurchasesSuccessItem(cashShopInfo, true);
				InAppManager.Instance.RestoreProductID = string.Empty;
			}
		}
	}

    /// <summary>
    /// Reply handler for CashShopEventInfoReq; it marks the cash shop event on the menu panel
    /// selected at the time of the reply.
    /// </summary>
    void ShopEventCallback()
    {
        m_SelectMainMenu.SetCashShopEvent();
    }

	/// <summary>
	/// A pending state waits while any popup is open and is retried every frame from Update until
	/// the popup level drops to 0.
	/// </summary>
	private void UpdateState()
	{
		if (s_nextState != State.None && UIPopupPanelManager.CurrentLevel == 0)
		{
			ChangeState(s_nextState);
			s_nextState = State.None;
		}
	}

	/// <summary>
	/// Calls the open or close handler only on a change between frames, then records the new value.
	/// </summary>
	private void UpdateShopOpen()
	{
		bool isOpen = ShopUI.Instance.IsOpenShop;
		if (m_isShopOpen != isOpen)
		{
			if (isOpen) OnOpenShop();
			else OnCloseShop();
		}
		m_isShopOpen = isOpen;
	}
	
	private void OnOpenShop()
	{
	}
	
	private void OnCloseShop()
	{
	}

	//  주간 챌린지 배치 이전까지 임시
	private void UpdateWeeklyChallenge()
	{
		// In Single mode with the weekly challenge UI closed, a WeeklyChallenge jump is queued. It
		// replaces any notice move already set, and UpdateNoticeMove acts on it later in the same
		// OnEnter.
		if (WeeklyChallengeUI.Instance.IsOpen == false && GameManager.Instance.CurrentGameMode == CommonDefine.GameMode.Single)
			s_noticeMove = CommonDefine.NoticeMove.WeeklyChallenge;
	}

	/// <summary>
	/// Every frame it opens the challenge UI for a received one-on-one invite. Only on entry
	/// (isEnter true) does it also resume a cancelled friend battle or route back after a friend
	/// game.
	/// </summary>
	private void UpdatePlayWithFriend(bool isEnter)
	{
        // 파티게스트보다 우선.. 파티초대 받아서 파티상태에서 1대1 초대 받으면 파티 깨짐. (이전 소스도 그럼)
        if (ChallengeUI.Instance.IsOpen == false  &&  PlayWithFriendManager.Instance.IsRecieved == true) 
		{
			ChallengeUI.Instance.Open();
		}
        else if ( isEnter == true )
		{
            // A cancelled battle is set up again with the same opponent's stored details.
            if ( PlayWithFriendManager.Instance.CancelOpponentInfo != null )
            {
                PlayWithFriendManager.OpponentInfo opponentInfo = PlayWithFriendManager.Instance.CancelOpponentInfo;
                PlayWithFriendManager.Instance.ReadyFriendBattle(opponentInfo.uid, opponentInfo.pid, opponentInfo.name, opponentInfo.facebookId, opponentInfo.countryCode, false);

                GameManager.Instance.ChangeUIMode(CommonDefine.UIMode.PlayWithFriends);
				// With trick shot friend matching on, the friend menu flow is used. If Menu is
				// already shown, the shown menu panel's PlayWithFriend is called instead of
				// queuing Menu again.
				if ( ABTestManager.Instance.GetTrickshotEnable == true && ShardConfigInfo.Instance.TrickShotFriendMatch == true ) 
				{
					GameManager.Instance.ChangeGameMode(CommonDefine.GameMode.PlayWithFriendMenu);
					if (m_state != State.Menu)		SetState(State.Menu);
					else							m_SelectMainMenu.PlayWithFriend();
				}
				else
				{
					GameManager.Instance.ChangeGameMode(CommonDefine.GameMode.PlayWithFriends);
					SetState(State.StageSelect);
				}
            }
            else if ( PlayWithFriendsUI.Instance.IsOpen == false  &&  GameManager.Instance.IsWithFriendGame() == true )
            {
                if ( GameManager.Instance.CurrentUIMode == CommonDefine.UIMode.Invalid )
                {
                    SetNoticeMove(CommonDefine.NoticeMove.PlayWithFriends);
                }
                else if ( GameManager.Instance.CurrentUIMode == CommonDefine.UIMode.Ranking_PlayWithFriends )
                {
                    PopupUI.Instance.OpenTotalRanking(1);
                    GameManager.Instance.ChangeGameMode(CommonDefine.GameMode.Invalid);
                    if (m_state != State.Menu)		SetState(State.Menu);
                }
            }
        }
	}

	/// <summary>
	/// A pending server switch is held back while a friend invite is waiting, so the invite is
	/// handled on the current server.
	/// </summary>
	private void UpdateGameServer()
	{
		if (PlayWithFriendManager.Instance.IsRecieved == false)
		{
			if (BKNetwork.Instance.IsReadyNextServer)
				BKNetwork.Instance.ChangeNextServer();
		}
	}	
	
	/// <summary>
	/// Offers the rate popup on game win counts 3, 8, 13 and so on. For 8, (8-3)%5 is 0, so it
	/// opens; for 10, 7%5 is 2, so it does not. m_lastRatePlayCount stops it from reopening for the
	/// same count on a later entry.
	/// </summary>
	private void UpdateRatePopup()
	{
		if (AccountRewardManager.Instance.IsRewardPossible(CommonDefine.RewardType.Rate) == false)
			return;
		
		int nowCount = AccountManager.Instance.GameWinCount;
		if (m_lastRatePlayCount == nowCount)
			return;

		if (nowCount == 3 || ((nowCount - 3) % 5) == 0)
		{
			PopupUI.Instance.OpenRatePopup();
			m_lastRatePlayCount = nowCount;
		}
	}
	
	///////////////////////////////////////////////////////////////////////////////////

	private void UpdateFacebookLoginAd()
	{
		// Only users not linked to Facebook, with no games played, not marked new, and on their
		// first visit to this phase qualify.
		if (AccountManager.Instance.IsFacebookLogin || AccountManager.Instance.IsFacebookAccount)
			return;

		if (AccountManager.Instance.GamePlayCount > 0)
			return;

		if (AccountManager.Instance.IsNewUser)
			return;
		
		if (PhaseCount > 1)
			return;

		// Skip if the ad was already shown today, going by the stored day count.
		int lastDay = PlayerPrefs.GetInt(playerpref_facebookloginadday, 0);
		int nowDay = Utility.DayCount();
		if (lastDay == nowDay)
			return;

		// Up to 15 connections the ad shows on connections 3, 7, 10 and 15. Above 15 it shows on
		// every multiple of 5, such as 20 and 25.
		if (AccountManager.Instance.ConnectCount > 15)
		{
			if ((AccountManager.Instance.ConnectCount % 5) == 0)
			{
				PopupUI.Instance.OpenFacebookLoginAd();
				PlayerPrefs.SetInt(playerpref_facebookloginadday, Utility.DayCount());
			}
		}
		else
		{
			if (AccountManager.Instance.ConnectCount == 3 ||
				AccountManager.Instance.ConnectCount == 7 || 
				AccountManager.Instance.ConnectCount == 10 ||
			    AccountManager.Instance.ConnectCount == 15)
			{
				PopupUI.Instance.OpenFacebookLoginAd();
				PlayerPrefs.SetInt(playerpref_facebookloginadday, Utility.DayCount());
			}
		}
	}

	private void UpdateMainEvent()
	{
		bool isUpdateMainEvent = false;
		// && binds tighter than ||, so the new flow allows the event for non-new-installers, or
		// for new installers with more than one connection who have won the tutorial.
		if (ABTestManager.Instance.GetTutorialNewVersion)
		{
			if (!AccountManager.Instance.IsNewInstaller ||
			    AccountManager.Instance.ConnectCount > 1 && 
			    AccountManager.Instance.IsTutorialWin)
			{
				isUpdateMainEvent = true;
			}
		}
		else
		{
			if (!AccountManager.Instance.IsNewInstaller || AccountManager.Instance.ClearBeginnerTutorial)
			{
				isUpdateMainEvent = true;
			}
		}

		if (isUpdateMainEvent)
		{
			// The main event popup takes precedence; the survey opens only when the main event
			// popup cannot.
			if (PopupUI.Instance.CanOpenMainEventPopup)
			{
				PopupUI.Instance.OpenPopupMainEvent();
			}
			else if (PanelPopupSurveyEvent.IsValidSurvey())
			{
				PopupUI.Instance.OpenPopupSurveyEvent();
			}
		}
	}


	/// <summary>
	/// Returns true only when it switched to the Minigame phase, which tells UpdatePopUp to skip
	/// attendance and the main event. Every other path returns false.
	/// </summary>
	private bool UpdateFreeSlotMachine()
	{
		if (ChallengeUI.Instance.IsOpen)
			return false;
		
		if (s_noticeMove != CommonDefine.NoticeMove.Invalid)
			return false;

		if (!AccountManager.Instance.IsOpenedSlotMachine)
		{
			if (PhaseCount > 1 || !AccountManager.Instance.IsNewUser)
			{
				if (AccountManager.Instance.CanPlayFreeSlotMachine)
				{
					// Deliberate users and users who fail the adult check never get the slot
					// machine jump.
					if (AccountManager.Instance.IsDeliberate == true)
					{
						return false;
					}

					if (PhaseManager.Instance._CheckAge.IsAdultUser() == true)
					{
						PhaseManager.Instance.ChangePhase(CommonDefine.Phase.Minigame);
						return true;
					}
				}
			}
		}

		return false;
	}
	
	/// <summary>
	/// Attendance is due only after the beginner tutorial is cleared, with the challenge UI closed
	/// and no notice move pending, for users past their first phase visit or not marked new.
	/// </summary>
	private bool IsAttend()
	{
		if (ChallengeUI.Instance.IsOpen)
			return false;
		
		if (s_noticeMove != CommonDefine.NoticeMove.Invalid)
			return false;

		if (!AccountManager.Instance.ClearBeginnerTutorial)
			return false;
		
		if (PhaseCount > 1 || !AccountManager.Instance.IsNewUser)
		{		
			if (AccountManager.Instance.CanPlayAttendance)
			{
				return true;
			}
		}
		
		return false;
	}

    /// <summary>
    /// Static, so any code can queue a jump with SetNoticeMove before this phase is entered. It
    /// stays set across OnLeave until UpdateNoticeMove consumes it.
    /// </summary>
    static CommonDefine.NoticeMove s_noticeMove = CommonDefine.NoticeMove.Invalid;

	/// <summary>
	/// Static so other code can request a state from anywhere; it is applied by UpdateState and not
	/// at once.
	/// </summary>
	public static void SetState(State state)
	{
		s_nextState = state;
	}

	public static void SetNoticeMove(CommonDefine.NoticeMove noticeMove)
	{
		s_noticeMove = noticeMove;
	}

	/// <summary>
	/// Pending state request; None means nothing is queued.
	/// </summary>
	static State s_nextState = State.None;

	/// <summary>
	/// While the challenge UI is open the request is left untouched for a later entry. Otherwise it
	/// is always cleared after the switch, even when a case did nothing, for example a slot machine
	/// jump refused by the adult check.
	/// </summary>
	private void UpdateNoticeMove()
	{
		if (ChallengeUI.Instance.IsOpen)
			return;
		
		switch (s_noticeMove)
		{
		case CommonDefine.NoticeMove.SlotMachine:
		{
			if (AccountManager.Instance.IsDeliberate == false && PhaseManager.Instance._CheckAge.IsAdultUser() == true)
			{
				GameManager.Instance.ChangeGameMode(CommonDefine.GameMode.MiniGame);
				PhaseManager.Instance.ChangePhase(CommonDefine.Phase.Minigame);
			}
		}
		break;
		case CommonDefine.NoticeMove.Roulette:
		{
			if (AccountManager.Instance.IsDeliberate == false && PhaseManager.Instance._CheckAge.IsAdultUser() == true)
			{
				GameManager.Instance.ChangeGameMode(CommonDefine.GameMode.MiniGame);
				PhaseManager.Instance.ChangePhase(CommonDefine.Phase.MinigameRullet);
			}
		}
		break;

		// This case only changes the game mode; no phase or panel change follows here.
		case CommonDefine.NoticeMove.MinigameJackpotKingUI:
			GameManager.Instance.ChangeGameMode(CommonDefine.GameMode.MinigameJackpotKing);
			break;
		
		case CommonDefine.NoticeMove.HighLow:
			{
				GameManager.Instance.ChangeGameMode(CommonDefine.GameMode.MiniGame);
				PhaseManager.Instance.ChangePhase(CommonDefine.Phase.MinigameHighLow);
			}
			break;

		// ChangeState is called directly here, so unlike SetState the change does not wait for
		// open popups to close.
		case CommonDefine.NoticeMove.StageSelect_1on1:
			GameManager.Instance.ChangeGameMode(CommonDefine.GameMode.OneOnOne);
			ChangeState(State.StageSelect);
			break;
			
		case CommonDefine.NoticeMove.StageSelect_Single:
			GameManager.Instance.ChangeGameMode(CommonDefine.GameMode.Single);
			ChangeState(State.StageSelect);
			break;

		case CommonDefine.NoticeMove.StageSelect_TrickShot:
			GameManager.Instance.ChangeGameMode(CommonDefine.GameMode.TrickShot);
			ChangeState(State.StageSelect_TrickShot);
			break;

		case CommonDefine.NoticeMove.WeeklyChallenge:
			GameManager.Instance.ChangeGameMode(CommonDefine.GameMode.Single);
			WeeklyChallengeUI.Instance.OpenWeeklyChallenge();
			break;

		case CommonDefine.NoticeMove.PlayWithFriends:
			PlayWithFriendsUI.Instance.OpenPlayWithFriends();
			break;
		
		case CommonDefine.NoticeMove.Shop:
            ShopUI.Instance.OpenShop();
			break;

		case CommonDefine.NoticeMove.Shop_Special:
			ShopUI.Instance.OpenSpecialShop();
			break;

		case CommonDefine.NoticeMove.Shop_Chip:
			ShopUI.Instance.OpenChipShop();
			break;
		
		case CommonDefine.NoticeMove.Shop_Cash:
			ShopUI.Instance.OpenCashShop();
			break;
		case CommonDefine.NoticeMove.Shop_Ticket:
			ShopUI.Instance.OpenTicketShop();
			break;

		case CommonDefine.NoticeMove.Shop_IngameItem:
			ShopUI.Instance.OpenPowerShop();
			break;

		case CommonDefine.NoticeMove.Shop_Ball:
			ShopUI.Instance.OpenEquipmentShop(CommonDefine.EquipTitleType.Ball, false);
			break;

		// These three preset the Special tab and pass true to OpenEquipmentShop; the plain
		// Shop_*Special cases below set the same tab but pass false.
		case CommonDefine.NoticeMove.Shop_OpenMainShopBallSpecial:
			PanelBallMain._eOpenTapType = CommonDefine.EquipSubType.Special;
			ShopUI.Instance.OpenEquipmentShop(CommonDefine.EquipTitleType.Ball, true);
			break;

		case CommonDefine.NoticeMove.Shop_OpenMainShopPinSpecial:
			PanelPinMain._eOpenTapType = CommonDefine.EquipSubType.Special;
			ShopUI.Instance.OpenEquipmentShop(CommonDefine.EquipTitleType.Pin, true);
			break;

		case CommonDefine.NoticeMove.Shop_OpenMainShopLaneSpecial:
			PanelLaneMain._eOpenTapType = CommonDefine.EquipSubType.Special;
			ShopUI.Instance.OpenEquipmentShop(CommonDefine.EquipTitleType.Lane, true);
			break;

		case CommonDefine.NoticeMove.Shop_BallSpecial:
			PanelBallMain._eOpenTapType = CommonDefine.EquipSubType.Special;
			ShopUI.Instance.OpenEquipmentShop(CommonDefine.EquipTitleType.Ball, false);
			break;
		case CommonDefine.NoticeMove.Shop_PinSpecial:
			PanelPinMain._eOpenTapType = CommonDefine.EquipSubType.Special;
			ShopUI.Instance.OpenEquipmentShop(CommonDefine.EquipTitleType.Pin, false);
			break;
		case CommonDefine.NoticeMove.Shop_LaneSpecial:
			PanelLaneMain._eOpenTapType = CommonDefine.EquipSubType.Special;
			ShopUI.Instance.OpenEquipmentShop(CommonDefine.EquipTitleType.Lane, false);
			break;
		case CommonDefine.NoticeMove.Tournament:
			GameManager.Instance.ChangeGameMode(CommonDefine.GameMode.Tournament);
			ChangeState(State.TournamentStageSelect);
			break;
		}

		s_noticeMove = CommonDefine.NoticeMove.Invalid;
	}

	/// <summary>
	/// The cross-promotion banner is opened only for Facebook-logged-in users.
	/// </summary>
	private void PromotionCheck()
	{
		if (AccountManager.Instance.IsFacebookLogin == false)
			return;

		CrossPromotionManager.Instance.OpenBanner();
	}

	/// <summary>
	/// Called every frame. Once m_isOfflineChallengeOpen is true nothing in this class sets it
	/// back. Until then OfflineFriendAlarm is tried on each frame in the main menu phase with no
	/// popup open, and its result is stored.
	/// </summary>
	public void OfflineChallengeCheck()
	{
		if (AccountManager.Instance.IsFacebookLogin == false) return;
		
		if (m_isOfflineChallengeOpen == false && PlayWithFriendManager.Instance.IsRecieved == true)
		{
			m_isOfflineChallengeOpen = true;
		}

		if (m_isOfflineChallengeOpen == false && PhaseManager.Instance.CurrentPhase == CommonDefine.Phase.Mainmenu && UIPopupPanelManager.CurrentLevel < 1)
			m_isOfflineChallengeOpen = FriendManager.Instance.OfflineFriendAlarm();
	}

	/// <summary>
	/// Hides the current state's panels with Out, then plays the new main panel with a list of
	/// companion panels and records the new state. The minigame icon or Facebook icon is chosen by
	/// IsFacebookAccount both when hiding and when showing.
	/// </summary>
	private void ChangeState(State state)
	{
		List<UIPopupPanel> popup = new List<UIPopupPanel>();
		switch (m_state)
		{
		case State.Menu:
            m_SelectMainMenu.Out();
			panelMyRank.Out();
			break;
		case State.StageSelect:
			panelStageSelect.Out();
			panelStageSelectArrow.Out();
			panelMyRankStage.Out();
			panelEquipmentIcon.Out();
			panelNewUpdateIcon.Out();
			
			if (AccountManager.Instance.IsFacebookAccount)
				panelMiniGameIcon.Out();
			else
				panelFacebookIcon.Out();

			break;
		case State.StageSelect_TrickShot:
			panelTrickShotStageSelect.Out();
			panelStageSelectArrow.Out();
			panelMyRankStage.Out();
			panelEquipmentIcon.Out();
			panelNewUpdateIcon.Out();
			
			if (AccountManager.Instance.IsFacebookAccount)
				panelMiniGameIcon.Out();
			else
				panelFacebookIcon.Out();
				
			break;
		case State.Minigame:
			panelMiniGamesMenu.Out();
			break;
		case State.TournamentStageSelect:
			panelTournamentStageSelect.Out();
			panelStageSelectArrow.Out();
			panelMyRankStage.Out();
			panelEquipmentIcon.Out();
			panelNewUpdateIcon.Out();

			if (AccountManager.Instance.IsFacebookAccount)
				panelMiniGameIcon.Out();
			else
				panelFacebookIcon.Out();

			break;
        case State.StatgeSelect_QuickFire:
            panelQuickFireStageSelect.Out();
            panelStageSelectArrow.Out();
            panelMyRankStage.Out();
            panelEquipmentIcon.Out();
            panelNewUpdateIcon.Out();

            if (AccountManager.Instance.IsFacebookAccount)
                panelMiniGameIcon.Out();
            else
                panelFacebookIcon.Out();

            break;
		}

		// Top and bottom menus are added only when inactive; no state hides them, so they stay up
		// across state changes without being played again.
		if (panelTopMenu._activeSelf == false) popup.Add(panelTopMenu);
		if (panelBottomMenu._activeSelf == false) popup.Add(panelBottomMenu);

		UIPopupPanel main = null;
		switch (state)
		{
        // The back button is stopped in Menu and played in every other state that has a panel set.
        case State.Menu:
            panelBottomMenu.StopBackButton();
            main = m_SelectMainMenu;
            popup.Add(panelMyRank);
            break;
		case State.StageSelect:
			main = panelStageSelect;
			// Single-mode new installers who have not cleared the beginner tutorial get only the
			// stage panel and its arrow, without the icon and rank panels.
			if (GameManager.Instance.CurrentGameMode != CommonDefine.GameMode.Single ||
			    !AccountManager.Instance.IsNewInstaller ||
				AccountManager.Instance.ClearBeginnerTutorial)
			{
				popup.Add(panelEquipmentIcon);
				popup.Add(panelNewUpdateIcon);

				popup.Add(panelMyRankStage);

				if (AccountManager.Instance.IsFacebookAccount)
					popup.Add(panelMiniGameIcon);
				else
					popup.Add(panelFacebookIcon);
			}

			popup.Add(panelStageSelectArrow);
			panelBottomMenu.PlayBackButton();
			break;
		case State.StageSelect_TrickShot:
			main = panelTrickShotStageSelect;
			popup.Add(panelEquipmentIcon);
			popup.Add(panelNewUpdateIcon);
			
			popup.Add(panelMyRankStage);
			
			if (AccountManager.Instance.IsFacebookAccount)
				popup.Add(panelMiniGameIcon);
			else
				popup.Add(panelFacebookIcon);
				
			popup.Add(panelStageSelectArrow);
			panelBottomMenu.PlayBackButton();
			break;
		case State.Minigame:
			main = panelMiniGamesMenu;
			panelBottomMenu.PlayBackButton();
			break;
		case State.TournamentStageSelect:
			main = panelTournamentStageSelect;
			popup.Add(panelEquipmentIcon);
			popup.Add(panelNewUpdateIcon);
			
			popup.Add(panelMyRankStage);
			
			if (AccountManager.Instance.IsFacebookAccount)
				popup.Add(panelMiniGameIcon);
			else
				popup.Add(panelFacebookIcon);
			
			popup.Add(panelStageSelectArrow);
			panelBottomMenu.PlayBackButton();
			break;
        case State.StatgeSelect_QuickFire:
            main = panelQuickFireStageSelect;
            popup.Add(panelEquipmentIcon);
            popup.Add(panelNewUpdateIcon);

            popup.Add(panelMyRankStage);

            if (AccountManager.Instance.IsFacebookAccount)
                popup.Add(panelMiniGameIcon);
            else
                popup.Add(panelFacebookIcon);

            popup.Add(panelStageSelectArrow);
            panelBottomMenu.PlayBackButton();
            break;
		}

		// An empty companion list is passed as null rather than an empty array.
		UIPopupPanel[] array = (popup.Count == 0? null : popup.ToArray());
		UIPopupPanelManager.Play(main, array);

		// Set last so the next call hides exactly the panels shown here.
		m_state = state;
	}

	/// <summary>
	/// Back action for the bottom menu: cancels any friend battle, clears the game mode and queues
	/// Menu, which is applied once no popup is open.
	/// </summary>
	private void Back()
	{
		PlayWithFriendManager.Instance.CancelFriendBattle();
		GameManager.Instance.ChangeGameMode(CommonDefine.GameMode.Invalid);

		SetState(State.Menu);
	}

	private void RefreshActorDataAck()
	{
		ShopUI.Instance.CloseRefreshActorData();
	}

	/// <summary>
	/// Moves the stage select panel left when isLeft is true, otherwise right.
	/// </summary>
	private void OnClickLeftRight(bool isLeft)
	{
		panelStageSelect.Move(isLeft);
	}

	/// <summary>
	/// Confirm callback for the quit prompt; it loads the scene named "Quit".
	/// </summary>
	private void OnQuitGame()
	{
		Application.LoadLevel("Quit");
	}

	/// <summary>
	/// Only writes the static m_isChartboostNewsfeed flag.
	/// </summary>
	public static void SetChartboostNewsfeed(bool bOnOff)
	{
		m_isChartboostNewsfeed = bOnOff;
	}
}
