/*
 * Runs the mini-game menu popup. It routes every game button to one click handler, shows count
 * badges and HOT/NEW badges, and keeps countdown labels for the free slot machine and the Jackpot
 * King replay. OnIn builds the menu and then, if the static _eMiniGameMode was set before the
 * panel opened, goes straight into that game; OnDisable sets the mode back to None. OnUpdate
 * refreshes the count badges and both timers every frame. A once-per-second repeating invoke,
 * started in SetMenuBadge and cancelled in OnOut, drives the bowling rush badges and its refill
 * timer, whose counters live in static fields that outlast this panel.
 */
using System;
using UnityEngine;

public class PanelMiniGamesMenu : UIPopupPanel
{
	public UIGrid uiGrid;
	public GameObject btnSlotmachine;
	public GameObject btnRoulette;
	public GameObject btnJackpotKing;
	public GameObject btnRolltheBall;
	public GameObject m_btnRolltherBallLock;

	public GameObject goSlotmachineBadge;
	public GameObject goRouletteBadge;
	public GameObject goJackpotKingBadge;
	public GameObject goBowlingRushBadge;
	public GameObject goBowlingRushLockBadge;

	public UILabel labelSlotmachineBadge;
	public UILabel labelRouletteBadge;
	public UILabel labelJackpotKingBadge;
	public UILabel labelBowlingRushBadge;
	public UILabel labelBowlingRushLockBadge;

	public UILabel labelBowlingRushState;
	public UILabel labelBowlingRushLockState;

	public UILabel labelFreeSlotTime;
	public UILabel labelJackpotRePlayTime;

	public Animation m_AniJackpot;
	public GameObject m_JackpotCountBadge;

	/// <summary>
	/// Static bowling rush state: when the free and ad-entry chances refill, and how many of each
	/// remain. A default DateTime lies far before any server time, so the first
	/// InvokeBowlingRushTime tick refills the counts at once.
	/// </summary>
	public static DateTime _BowlingRushRefreshPlayTime = new DateTime();
	public static int _BowlingRushRemainPlayCnt;
	public static int _BowlingRushRemainViewADCnt;

	/// <summary>
	/// Game to open directly the next time OnIn runs. OnDisable resets it, so the jump happens only
	/// once per setting.
	/// </summary>
	public static CommonDefine.MiniGameMode _eMiniGameMode = CommonDefine.MiniGameMode.None;

	/// <summary>
	/// Both arrays are indexed by the int value of MiniGameMode, so they need an entry for every
	/// mode used here, including MinigameRolltheBall and MinigameRolltheBallLock.
	/// </summary>
	public GameObject[] goBadges;
	public UILabel[] labelBadges;

	/// <summary>
	/// Seconds gathered since the free-slot label was last recomputed. UpdateFreeSlotMachineTime
	/// recomputes it every 30 seconds.
	/// </summary>
	float m_fUpdateFreeSlotMachineTime = 0.0f;
	/// <summary>
	/// True while the jackpot countdown must be refreshed each frame. It is cleared once the time
	/// runs out.
	/// </summary>
	bool m_bEnableReplayJackpotTimer = false;

	private void Awake()
	{
		// Holds the last count shown for each mode and must exist before OnIn calls PlayBadge. A
		// mode whose value is 6 or more is outside this array.
		m_counts = new int[6];

		UIEventListener.Get(btnSlotmachine).onClick = OnClickFunction;
		UIEventListener.Get(btnRoulette).onClick = OnClickFunction;
		UIEventListener.Get(btnJackpotKing).onClick = OnClickFunction;
		UIEventListener.Get(btnRolltheBall).onClick = OnClickFunction;
		UIEventListener.Get(m_btnRolltherBallLock).onClick = OnClickFunction;

		// In deliberate mode the slot machine and roulette buttons are hidden, but their badges
		// are still updated.
		if( AccountManager.Instance.IsDeliberate )
		{
			btnSlotmachine.SetActive(false);
			btnRoulette.SetActive(false);
		}
	}

	private void OnDisable()
	{
		_eMiniGameMode = CommonDefine.MiniGameMode.None;
	}

	protected override void OnIn(bool isFirstCall)
	{
		PlayBadge(CommonDefine.MiniGameMode.Roulette, AccountManager.Instance.MinigameRoulettePossibleCount);

		PlayBadge(CommonDefine.MiniGameMode.SlotMachine, AccountManager.Instance.MinigamePlayPossibleCount);
		PlayBadge(CommonDefine.MiniGameMode.JackpotKing, AccountManager.Instance.MinigameJackpotKingPossibleCount);

		// SetMenuBadge also starts the repeating bowling rush invoke that OnOut cancels.
		SetMenuBadge();

		if( btnJackpotKing != null )
		{
			// The Jackpot King button shows only while the A/B version is below 2.
			btnJackpotKing.SetActive( ABTestManager.Instance.GetJackpotKingNewVersion < 2 );
		}

		// Both bowling buttons start hidden and at most one is shown: the lock button below
		// BowlingRushOpenLevel, otherwise the playable one. Neither shows when the A/B flag is
		// off.
		btnRolltheBall.SetActive( false );
		m_btnRolltherBallLock.SetActive( false );
		if( ABTestManager.Instance.GetBowlingRushEnable )
		{
			if( AccountManager.Instance.Level < ShardConfigInfo.Instance.BowlingRushOpenLevel )
			{
				labelBowlingRushLockState.text = Localization.Get("PanelPopupSaga_LockLevel", ShardConfigInfo.Instance.BowlingRushOpenLevel);
				m_btnRolltherBallLock.SetActive( true );
			}
			else
			{
				btnRolltheBall.SetActive( true );
			}
		}

		SetFreeSlotMachineTime();
		InitJackpotReplayTime();

		// Opens the preset game on top of the menu. With None, no branch matches and only the menu
		// shows.
		if( _eMiniGameMode == CommonDefine.MiniGameMode.SlotMachine )
		{
			PhaseManager.Instance.ChangePhase(CommonDefine.Phase.Minigame);
		}
		else if( _eMiniGameMode == CommonDefine.MiniGameMode.Roulette )
		{
			PhaseManager.Instance.ChangePhase(CommonDefine.Phase.MinigameRullet);
		}
		else if( _eMiniGameMode == CommonDefine.MiniGameMode.JackpotKing )
		{
			JackpotKingUI.Instance.OpenJackpotKing();
		}
		else if( _eMiniGameMode == CommonDefine.MiniGameMode.MinigameRolltheBall )
		{
			UIPopupPanelManager.PlayPopup(PrefabManager.Instance.panelBowlingRush, new UIPopupPanel[]{PrefabManager.Instance.panelTopMenu, PrefabManager.Instance.panelBtnBack});
		}
		// The grid is re-sorted after buttons were toggled, so hidden buttons leave no gaps.
		uiGrid.sorting = UIGrid.Sorting.Alphabetic;
		uiGrid.Reposition();
	}

	protected override void OnOut()
	{
		CancelInvoke("InvokeBowlingRushTime");
	}

	protected override void OnUpdate()
	{
		// Only the slot and roulette counts are checked each frame. The Jackpot King count is set
		// only in OnIn.
		UpdateBadge(CommonDefine.MiniGameMode.SlotMachine, AccountManager.Instance.MinigamePlayPossibleCount);
		UpdateBadge(CommonDefine.MiniGameMode.Roulette, AccountManager.Instance.MinigameRoulettePossibleCount);
		UpdateFreeSlotMachineTime();
		UpdateJackpotReplayTime();
	}

	/// <summary>
	/// On resume both timers are recomputed at once instead of waiting for the next 30-second step.
	/// </summary>
	void OnApplicationPause(bool isPause)
	{
		if (!isPause)
		{
			SetFreeSlotMachineTime();
			InitJackpotReplayTime();
		}
	}

	/// <summary>
	/// UpdateBadge compares against these values, so a badge is redrawn only when its count
	/// changes.
	/// </summary>
	int[] m_counts;

	void UpdateBadge(CommonDefine.MiniGameMode mode, int count) {
		int m = (int)mode;
		if( m_counts[m] == count ) return;
		PlayBadge(mode, count);
	}

	void SetFreeSlotMachineTime()
	{
		m_fUpdateFreeSlotMachineTime = 0.0f;
		if( AccountManager.Instance.CanPlayFreeSlotMachine )
			labelFreeSlotTime.text = Localization.Get("PanelMinigameBadge_FreeSlotMachine1");
		else 
		{
			// Remaining time is the scheduled free-play time minus the current server time.
			TimeSpan RemainTime = AccountManager.Instance.RemainFreeSlotMachineTime - BKNetwork.Instance.ServerTime;
			UpdateFreeSlotMachineTimeText(RemainTime);
		}
	}

	void UpdateFreeSlotMachineTime()
	{
		if( AccountManager.Instance.CanPlayFreeSlotMachine == false )
		{
			m_fUpdateFreeSlotMachineTime += Time.deltaTime;
			// The label shows only hours and minutes, so recomputing every 30 seconds is enough.
			if( m_fUpdateFreeSlotMachineTime >= 30f )
			{
				m_fUpdateFreeSlotMachineTime = 0.0f;
				TimeSpan RemainTime = AccountManager.Instance.RemainFreeSlotMachineTime - BKNetwork.Instance.ServerTime;
				UpdateFreeSlotMachineTimeText(RemainTime);
			}
		}
	}

	void UpdateFreeSlotMachineTimeText(TimeSpan Time)
	{
		if( Time.TotalSeconds > 0 )
		{
			// TotalHours keeps whole days. For 26 h 5 min, nHour is 26 and Minutes is 5.
			int nHour = (int)Time.TotalHours;
			labelFreeSlotTime.text = Localization.Get("PanelMinigameBadge_FreeSlotMachine0", nHour, Time.Minutes);
		}
		else
		{
			labelFreeSlotTime.text = Localization.Get("PanelMinigameBadge_FreeSlotMachine1");
			// Marks the free spin as available, which stops UpdateFreeSlotMachineTime from
			// counting further.
			AccountManager.Instance.CanPlayFreeSlotMachine = true;
		}
	}

	void InitJackpotReplayTime()
	{
		// Resets the animation, badge and label alpha before the state is chosen below.
		m_AniJackpot.Stop();
		m_JackpotCountBadge.SetActive( false );
		Color color = labelJackpotRePlayTime.color;
		color.a = 1.0f;
		labelJackpotRePlayTime.color = color;

		m_bEnableReplayJackpotTimer = true;
		TimeSpan RemainTime = JackpotKingUI.Instance.RefreshJackpotKingPlayTime - BKNetwork.Instance.ServerTime;
		// With no ad mode and time left, the label shows a fixed text and the badge animates. The
		// timer stays on, so UpdateJackpotReplayTimeText switches to the ready text once the time
		// is up.
		if( JackpotKingUI._bIsViewADForJackpotKing == false && RemainTime.TotalSeconds > 0 )
		{
			labelJackpotRePlayTime.text = Localization.Get("PanelMinigameBadge_JackpotKing2");
			m_AniJackpot.Play();
			m_JackpotCountBadge.SetActive( true );
		}
		else
			UpdateJackpotReplayTimeText(RemainTime);
	}

	void UpdateJackpotReplayTime()
	{
		if( m_bEnableReplayJackpotTimer )
		{
			TimeSpan RemainTime = JackpotKingUI.Instance.RefreshJackpotKingPlayTime - BKNetwork.Instance.ServerTime;
			UpdateJackpotReplayTimeText(RemainTime);
		}
	}

	void UpdateJackpotReplayTimeText(TimeSpan Time)
	{
		if( Time.TotalSeconds > 0 )
		{
			// Only ad mode shows a live countdown; otherwise the text set in InitJackpotReplayTime
			// stays. For 1 h 2 min 5 s, the arguments are 1, 2 and 5.
			if( JackpotKingUI._bIsViewADForJackpotKing == true )
			{
				int nHour = (int)Time.TotalHours;
				labelJackpotRePlayTime.text = Localization.Get("PanelMinigameBadge_JackpotKing0", nHour, Time.Minutes, Time.Seconds);
			}
		}
		else
		{
			labelJackpotRePlayTime.text = Localization.Get("PanelMinigameBadge_JackpotKing1");
			// Turning the timer off keeps the animation from being restarted every frame after it
			// runs out.
			m_bEnableReplayJackpotTimer = false;
			m_AniJackpot.Play();
			m_JackpotCountBadge.SetActive( true );
		}
	}

	void PlayBadge(CommonDefine.MiniGameMode mode, int count) {
		int m = (int)mode;
		m_counts[m] = count;

		// m_counts keeps the raw count for comparison, while the label shows the value capped by
		// MaxBageView.
		goBadges[m].SetActive(count > 0);
		count = CommonDefine.MaxBageView(count);
		labelBadges[m].text = count.ToString();
	}

	void SetMenuBadge()
	{
		string HotBadgeStr = "HOT";//핫 뜨는 경우
		string NewBadgeStr = "NEW";//NEW 뜨는 경우

		int SlotMachine = MainMenuBadgeManager.Instance.Get(BowlingKingWebCommon.EMAIN_MENU_ID.MiniGameSlotMachine);
		int Roulette = MainMenuBadgeManager.Instance.Get(BowlingKingWebCommon.EMAIN_MENU_ID.MiniGameRoulette);
		int JackpotKing = MainMenuBadgeManager.Instance.Get(BowlingKingWebCommon.EMAIN_MENU_ID.JackpotKing);
		// A badge value of 0 hides the badge, 2 shows HOT, and any other value shows NEW.
		goSlotmachineBadge.SetActive(SlotMachine == 0 ? false : true);
		goRouletteBadge.SetActive(Roulette == 0 ? false : true);
		goJackpotKingBadge.SetActive(JackpotKing == 0 ? false : true);
		labelSlotmachineBadge.text = SlotMachine == 2 ? HotBadgeStr : NewBadgeStr;
		labelRouletteBadge.text = Roulette == 2 ? HotBadgeStr : NewBadgeStr;
		labelJackpotKingBadge.text = JackpotKing == 2 ? HotBadgeStr : NewBadgeStr;

		// Runs at once, then every second, until OnOut cancels it.
		InvokeRepeating("InvokeBowlingRushTime", 0f, 1f);
	}

	void InvokeBowlingRushTime()
	{
		int BowlingRush = MainMenuBadgeManager.Instance.Get( BowlingKingWebCommon.EMAIN_MENU_ID.BowlingRush );
		goBowlingRushBadge.SetActive(BowlingRush == 0 ? false : true);
		// The normal and locked bowling buttons get the same badge, since at most one of them is
		// visible.
		goBowlingRushLockBadge.SetActive(BowlingRush == 0 ? false : true);
		labelBowlingRushBadge.text = BowlingRush == 2 ? "HOT" : "NEW";
		labelBowlingRushLockBadge.text = BowlingRush == 2 ? "HOT" : "NEW";

		// The bowling count is free plus ad-entry chances, shown without the MaxBageView cap.
		int iBowlingRushCnt = _BowlingRushRemainPlayCnt + _BowlingRushRemainViewADCnt;
		goBadges[(int)CommonDefine.MiniGameMode.MinigameRolltheBall].SetActive(iBowlingRushCnt > 0 ? true : false);
		labelBadges[(int)CommonDefine.MiniGameMode.MinigameRolltheBall].text = iBowlingRushCnt.ToString();

		goBadges[(int)CommonDefine.MiniGameMode.MinigameRolltheBallLock].SetActive(iBowlingRushCnt > 0 ? true : false);
		labelBadges[(int)CommonDefine.MiniGameMode.MinigameRolltheBallLock].text = iBowlingRushCnt.ToString();

		// When the refresh time has passed, both counts are reset from config and the next refresh
		// is set that many minutes after server time. For example, a period of 60 gives one hour
		// from now.
		TimeSpan RemainTime = _BowlingRushRefreshPlayTime.Subtract( BKNetwork.Instance.ServerTime );
		if( RemainTime.TotalSeconds <= 0 )
		{
			_BowlingRushRemainPlayCnt = ShardConfigInfo.Instance.BowlingRush_freechance_amount;
			_BowlingRushRemainViewADCnt = ShardConfigInfo.Instance.BowlingRush_adentry_amount;

			_BowlingRushRefreshPlayTime = BKNetwork.Instance.ServerTime.AddMinutes( ShardConfigInfo.Instance.BowlingRush_freechance_period );
		}

		// With no chances left, the label shows the wait as HH:MM:SS, prefixed with a color tag.
		if( _BowlingRushRemainPlayCnt == 0 && _BowlingRushRemainViewADCnt == 0 )
		{
			string RemainTimeStr = string.Format("{0:00}:{1:00}:{2:00}", (int)RemainTime.TotalHours, RemainTime.Minutes, RemainTime.Seconds);
			labelBowlingRushState.text = Localization.Get("BowlingRush_Entrance_Contents_Nochance", new object[]{"[6f00ae]" + RemainTimeStr});
		}
		else
		{
			labelBowlingRushState.text = Localization.Get("BowlingRush_Entrance_Contents_Freechance");
		}
	}

	void OnClickFunction(GameObject go)
	{
		if( go == btnSlotmachine )
		{
			PhaseManager.Instance.ChangePhase(CommonDefine.Phase.Minigame);
		}
		else if( go == btnRoulette )
		{
			PhaseManager.Instance.ChangePhase(CommonDefine.Phase.MinigameRullet);
		}
		else if( go == btnJackpotKing )
		{
			// Jackpot King needs the "Hurdle" asset. Without it, a notice whose confirm action
			// reloads the asset is shown, and the game is not opened on this click.
			if( DownloadAssetManager.Instance.IsAsset("Hurdle") == false )
			{
				PopupUI.Instance.OpenNotice( Localization.Get("PanelJackpotKing_StageDownload_Title"), Localization.Get("PanelJackpotKing_StageDownload_Msg"), RefreshLoadAsset, null);
			}
			else
			{
				JackpotKingUI.Instance.OpenJackpotKing();
			}
		}
		else if( go == btnRolltheBall )
		{
			// Bowling rush needs both "Hurdle" and "Stage_BowlingRush", and the confirm action
			// reloads both.
			if( DownloadAssetManager.Instance.IsAsset("Hurdle") == false || DownloadAssetManager.Instance.IsAsset("Stage_BowlingRush") == false )
			{
				PopupUI.Instance.OpenNotice(Localization.Get("PanelJackpotKing_StageDownload_Title"),
											Localization.Get("PanelJackpotKing_StageDownload_Msg"),
											() => { RefreshLoadAsset(); DownloadAssetManager.Instance.RefreshAssetLoad("Stage_BowlingRush"); }, null );
			}
			else
			{
				// Hurdle info is loaded before the popup opens.
				RolltheBallHurdleInfoManager.Instance.Load();
				UIPopupPanelManager.PlayPopup(PrefabManager.Instance.panelBowlingRush, new UIPopupPanel[]{PrefabManager.Instance.panelTopMenu, PrefabManager.Instance.panelBtnBack});
			}
		}
		else if( m_btnRolltherBallLock == go )
		{
			// The locked button only explains the level requirement and opens nothing.
			PopupUI.Instance.OpenNotice( Localization.Get("PanelPopupFail_Notice"), Localization.Get("PanelPopupSaga_LockLevel", ShardConfigInfo.Instance.BowlingRushOpenLevel), null, null);
		}
	}

	void RefreshLoadAsset()
	{
		DownloadAssetManager.Instance.RefreshAssetLoad("Hurdle");
	}
}
