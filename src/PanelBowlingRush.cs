/*
 * Shows the weekly bowling rush ranking popup. It loads the ranked list and builds one row per
 * entry from a template row, then fills in the reward tiers, a reset countdown and the play button
 * for the current entry route. While the panel is shown it listens for reward-video results, runs
 * a one-second timer that refills free plays and ad views, and hooks the back button; OnOut undoes
 * all three. Pressing play tries free plays, then ad views, then cash, and stores the route in
 * m_beginType so the join acknowledgement knows what to deduct before it switches to the minigame
 * phase. A static best score is kept across openings and matched against the server's rank data.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using BKNetworkFrameworkCS;


public class PanelBowlingRush : UIPopupPanel
{
	[SerializeField]
	private GameObject	m_ObjLoading;

    [SerializeField]
    private GameObject m_btnClose;
    [SerializeField]
    private GameObject m_btnPlay;
    [SerializeField]
    private GameObject m_btnInfo;
    [SerializeField]
    private GameObject m_btnLastWeek;


	[SerializeField]
	private UIGrid	m_grid;
	[SerializeField]
	private GameObject	m_obContent;
	[SerializeField]
	private PanelBowlingRushContent	m_myInfo;
	/// <summary>
	/// Rows cloned from m_obContent; every UpdateRank destroys and clears them before rebuilding,
	/// so rows never pile up across openings.
	/// </summary>
	private List<GameObject>	m_arrContents = new List<GameObject>();

	[Serializable]
	private class iWeekRankReward
	{
		public UILabel		m_strRank;
		public UISprite	m_icon;
		public UILabel		m_strRewardNum;
	}
	[SerializeField]
	private iWeekRankReward[]	m_weekRankReward;

    [SerializeField]
    private UILabel m_strWeekResetTime;

    /// <summary>
    /// Static so the best score outlives the panel; SetRankingSlotContent only ever raises it to
    /// the higher of itself and the server score.
    /// </summary>
    static int _ObtainRushGameScore = 0;
    public static int ObtainRushGameScore { set { _ObtainRushGameScore = value; } }

    /// <summary>
    /// Three alternative play-button states: index 0 for free plays, 1 for ad viewing, 2 for paid
    /// entry; SetStateInfo leaves exactly one active.
    /// </summary>
    [SerializeField]
    private GameObject[] m_obPlay;

    [SerializeField]
    private UILabel m_strPlayCashNum;
    [SerializeField]
    private UILabel m_strPlayChipNum;

    /// <summary>
    /// Entry route of the pending join: 1 free play paid in chips, 2 ad view, 3 cash; reset to 0
    /// after a successful acknowledgement.
    /// </summary>
    private int		m_beginType = 0;

    void Awake()
	{
        // All four buttons share one handler, which tells them apart by comparing the sender.
        UIEventListener.Get(m_btnClose).onClick = OnClickFunction;
        UIEventListener.Get(m_btnPlay).onClick = OnClickFunction;
        UIEventListener.Get(m_btnInfo).onClick = OnClickFunction;
        UIEventListener.Get(m_btnLastWeek).onClick = OnClickFunction;
    }

	// Use this for initialization
	void Start ()
	{
    }
    protected override void OnIn(bool isFirstCall)
    {
        // Subscribed here and removed in OnOut; the pair must stay balanced or each video result
        // would be handled twice.
        AdManager.Instance.Fyber.eventBrandEngageResult += OnImpactVideoCompleted;
        AdManager.Instance.Fyber.RewardCenterAvailable = true;
        AdManager.Instance.Fyber.SetEventErrorDelegate(null);

        StartCoroutine(UpdateRank());
        SetWeekRankReward();

        SetStateInfo();
        m_strPlayCashNum.text = ShardConfigInfo.Instance.BowlingRush_cash_entryfee_amount.ToString();
        // Fee is formatted with thousands separators, e.g. 12500 shows as "12,500".
        m_strPlayChipNum.text = ShardConfigInfo.Instance.BowlingRush_chip_entryfee_amount.ToString("#,###");

        // Calls UpdateRestorePlayTime every second, starting one second after the panel opens;
        // OnOut cancels it by the same method name.
        InvokeRepeating("UpdateRestorePlayTime", 1.0f, 1.0f);

        PrefabManager.Instance.panelBtnBack.AddBackBtnClickDelegate(BackBtnClick);

        PhaseManager.Instance.StopOutGameLastBGM();
        AudioManager.Instance.PlayOutgameBGMClip(JackpotKingUI.Instance.m_BgmAudioClip, true);

        // 监测视频广告是否播放完毕
        if (m_bEndAdsPlay && PanelMiniGamesMenu._BowlingRushRemainPlayCnt <= 0)
        {
            // m_bEndAdsPlay is set only by a successful ad-paid join, so the hot deal shows once
            // on return and only when no free plays are left.
            HotDealManager.Instance.Play(CommonDefine.HotDealShowLocation.BowlingRushEnd);
            m_bEndAdsPlay = false;
        }
    }

    protected override void OnOut()
    {
        AdManager.Instance.Fyber.eventBrandEngageResult -= OnImpactVideoCompleted;
        AdManager.Instance.Fyber.RewardCenterAvailable = false;
        AdManager.Instance.Fyber.SetEventErrorDelegate(null);

        CancelInvoke("UpdateRestorePlayTime");
        PrefabManager.Instance.panelBtnBack.DeleteBackBtnClickDelegate(BackBtnClick);

        FacebookManager.Instance.ClearUpdateProfileLoadInfo();
    }

    void UpdateRestorePlayTime()
    {
        // Once server time reaches the refresh time, both counters reset to their config amounts
        // and the next refresh moves forward by the period in minutes; e.g. with a 60-minute
        // period at 10:00 it becomes 11:00.
        if (PanelMiniGamesMenu._BowlingRushRefreshPlayTime.Subtract(BKNetwork.Instance.ServerTime).TotalSeconds <= 0)
        {
            PanelMiniGamesMenu._BowlingRushRemainPlayCnt = ShardConfigInfo.Instance.BowlingRush_freechance_amount;
            PanelMiniGamesMenu._BowlingRushRemainViewADCnt = ShardConfigInfo.Instance.BowlingRush_adentry_amount;
            PanelMiniGamesMenu._BowlingRushRefreshPlayTime = BKNetwork.Instance.ServerTime.AddMinutes(ShardConfigInfo.Instance.BowlingRush_freechance_period);
        }
        // Runs every tick, so the countdown and the play button update once per second.
        SetStateInfo();
    }

    void SetStateInfo()
    {
        // A span of 24 hours or more shows days and hours, e.g. "02d 05h"; a shorter one shows
        // hours and minutes, e.g. "07h 30m".
        TimeSpan lastTime = RankManager.Instance.CurrentSeasonEndTime(RankingType.BowlingRush) - DateTime.Now;
        if (lastTime.TotalHours >= 24)
        {
            m_strWeekResetTime.text = string.Format("Reset in[fffc08] {0:00}d {1:00}h[-]", lastTime.Days, lastTime.Hours);
        }
        else
        {
            m_strWeekResetTime.text = string.Format("Reset in[fffc08] {0:00}h {1:00}m[-]", lastTime.Hours, lastTime.Minutes);
        }

        m_obPlay[0].SetActive(PanelMiniGamesMenu._BowlingRushRemainPlayCnt > 0);
        // Priority: free plays first, ad views only when no free play remains, and paid entry only
        // when neither is available.
        m_obPlay[1].SetActive(!m_obPlay[0].activeSelf && PanelMiniGamesMenu._BowlingRushRemainViewADCnt > 0);
        m_obPlay[2].SetActive(!m_obPlay[0].activeSelf && !m_obPlay[1].activeSelf);
    }


    // ================================================================================================
    private IEnumerator UpdateRank()
	{
		// The loading indicator stays up and the list stays hidden until the ranking request
		// completes.
		m_ObjLoading.SetActive(true);
		m_obContent.SetActive(false);
		m_myInfo.gameObject.SetActive(false);
		
		foreach(GameObject go in m_arrContents)
		{
			DestroyImmediate(go);
		}
		m_arrContents.Clear();
		
		RankManager.Instance.RequestRankingList(RankingType.BowlingRush, 1, 50);
		
		yield return null;
		// Polls once per frame with no timeout, so the loading state remains for as long as the
		// request is incomplete.
		while (RankManager.Instance.IsRankingListUpdateComplete(RankingType.BowlingRush) == false)
		{
			yield return null;
		}

        SetRankingSlotContent();

        m_ObjLoading.SetActive(false);
	}
	
	private void SetRankingSlotContent()
	{
		// The template itself stays hidden; each clone is activated on its own.
		m_obContent.SetActive(false);

        CRankingInfo myInfo = RankManager.Instance.MyInfo(RankingType.BowlingRush);
        // Adopts the server score when it beats the locally stored best.
        if (myInfo != null && myInfo.Score > _ObtainRushGameScore)
        {
            _ObtainRushGameScore = (int)myInfo.Score;
        }

		List<CRankingUserData> rankList = RankManager.Instance.GetRankingList(RankingType.BowlingRush);
		
		if(rankList != null)
		{
			int iCount = rankList.Count;
			m_myInfo.gameObject.SetActive(true);
            // Shows the player's own row with the stored best score first; if the player appears
            // in the list, it is re-initialized from that entry.
            m_myInfo.initializeMeDefault(_ObtainRushGameScore);

			for (int i = 0; i < iCount; ++i)
			{
				GameObject obj = (GameObject)Instantiate(m_obContent);
				// The two-digit suffix keeps alphabetic grid sorting in rank order for up to 100
				// rows, e.g. "Content09" sorts before "Content10".
				obj.name = "Content" + i.ToString("D2");
				obj.transform.SetParent(m_obContent.transform.parent);
				obj.transform.localScale = Vector3.one;
				obj.transform.localPosition = Vector3.zero;
				obj.SetActive(true);
				
				m_arrContents.Add(obj);
				
				bool isMe = false;
				// For the player's own row both sides take the larger score, so the list entry and
				// the static field end up equal.
				if (rankList[i].UserPID == AccountManager.Instance.PID)
				{
                    if (_ObtainRushGameScore > rankList[i].Score)
                    {
                        rankList[i].Score = _ObtainRushGameScore;
                    }
                    else
                    {
                        _ObtainRushGameScore = (int)rankList[i].Score;
                    }

					m_myInfo.initialize(rankList[i], true);
					GameGoliath.Instance.EventRanking(rankList[i].Ranking, RankingType.BowlingRush.ToString());
					isMe = true;
				}
				
				PanelBowlingRushContent bowlingRushContent = obj.GetComponentInChildren<PanelBowlingRushContent>();
				if (bowlingRushContent != null)
				{
					bowlingRushContent.initialize(rankList[i], isMe);
				}
			}
		}
		
		m_grid.sorting = UIGrid.Sorting.Alphabetic;
		m_grid.Reposition();
	}

	// 주간 랭킹 보상 표시
	private void SetWeekRankReward()
	{
        // Each tier shows a rank, or a rank range, and its reward.
        List<RankingRewardInfo> rewardList = RankManager.Instance.GetRankReward(RankingType.BowlingRush);
		
		if(rewardList != null)
		{
			for (int i = 0; i < rewardList.Count; ++i)
			{
                RankingRewardInfo rewardInfo = rewardList[i];

                // A one-rank tier shows "1"; a range shows e.g. "4-10".
                if (rewardInfo.conditionValueMin == rewardInfo.conditionValueMax)
                    m_weekRankReward[i].m_strRank.text = rewardInfo.conditionValueMin.ToString();
                else
                    m_weekRankReward[i].m_strRank.text = rewardInfo.conditionValueMin + "-" + rewardInfo.conditionValueMax.ToString();
                
				// Any reward type other than cash, chip or ticket falls back to the diamond icon.
				string iconName = "GiftBoxDiamondIcon";
				if (rewardInfo.rewardType == RewardType.Cash)
					iconName = "GiftBoxCashIcon";
				else if (rewardInfo.rewardType == RewardType.Chip)
					iconName = "GiftBoxChipIcon";
				else if (rewardInfo.rewardType == RewardType.Ticket)
					iconName = "GiftBoxTicketIcon";
				
				m_weekRankReward[i].m_icon.spriteName = iconName;
				// Resizes the sprite to its native size, since the icon sizes may differ.
				m_weekRankReward[i].m_icon.MakePixelPerfect();
				m_weekRankReward[i].m_strRewardNum.text = rewardInfo.rewardValue.ToString("#,###");
			}
		}
	}

    // Impact 监听
    #region
    private void OnImpactVideoCompleted(string rewardItemKey, bool skipped)
    {
        EndVideoStep(skipped);
    }

    private void OnImpactVideoError(bool skipped)
    {
        EndVideoStep(skipped);
    }

    private void EndVideoStep(bool skipped)
    {
        // The input blocker is closed whether or not the video was skipped.
        UIPopupPanelManager.Instance.CloseTouchDefence();

        // Only a fully watched video sends the ad-paid join request; a skipped one grants nothing.
        if (!skipped)
        {
            // 广告参加响应
            BKNetwork.Instance.JoinBowlingRushGameReq(BowlingKingCommon.EMINI_GAME_COST_TYPE.ViewAD);
            GameGoliath.Instance.EventVideoAds("bowling_rush", 1, "replay", string.Empty, "get_reward");
        }
    }
    #endregion

    // 服务器回包
    #region
    private bool m_bEndAdsPlay = false;
    private void JoinBowlingRushGameAck(int i32ErrorCode)
    {
        BowlingKingCommon.COMMON_ERROR_CODE errorCode = (BowlingKingCommon.COMMON_ERROR_CODE)i32ErrorCode;
        // Cleared first, so a failed join never leaves the hot-deal flag set.
        m_bEndAdsPlay = false;
        if (errorCode == BowlingKingCommon.COMMON_ERROR_CODE.ERROR_SUCCESS)
        {
            AudioManager.Instance.StopOutgameBGM();
            if (m_beginType == 1)
            {
                // Free-play route: spends one free play and deducts the chip fee locally after the
                // server accepts.
                PanelMiniGamesMenu._BowlingRushRemainPlayCnt--;
                AccountManager.Instance.Chip -= ShardConfigInfo.Instance.BowlingRush_chip_entryfee_amount;
            }
            else if (m_beginType == 2)
            {
                // 电影播放后 再次进入到这个页面时候显示 热度球活动
                PanelMiniGamesMenu._BowlingRushRemainViewADCnt--;
                m_bEndAdsPlay = true;
            }
            else if (m_beginType == 3)
            {
                // Cash route deducts only the cash fee; no counter changes.
                AccountManager.Instance.Cash -= ShardConfigInfo.Instance.BowlingRush_cash_entryfee_amount;
            }

            m_beginType = 0;

            PhaseManager.Instance.ChangePhase(CommonDefine.Phase.MinigameRolltheBall);
        }
        else
        {
            // On failure the error code's enum name is used as the localization key, and no
            // counter or balance changes.
            PopupUI.Instance.OpenNotice(Localization.Get("PanelPopupFail_Notice"), Localization.Get(errorCode.ToString()));
        }
    }
    #endregion

    void OnClickFunction(GameObject go)
	{
        if (m_btnClose == go) // 닫기
        {
            BackBtnClick();
        }
        else if (m_btnPlay == go) // 용기낸다.
        {
            // The game cannot start without the downloaded "Hurdle" asset, so play stops here with
            // a notice.
            if (!DownloadAssetManager.Instance.IsAsset("Hurdle"))
            {
                PopupUI.Instance.OpenNotice(Localization.Get("PanelPopupFail_Notice"), Localization.Get("ERROR_BOWLING_RUSH_NOT_FOUND_HURDLE_SET"));
                return;
            }

            // The acknowledgement handler is set before any route sends a request, so every
            // route's reply reaches JoinBowlingRushGameAck.
            BKNetwork.Instance.JoinBowlingRushAck = JoinBowlingRushGameAck;

            if (PanelMiniGamesMenu._BowlingRushRemainPlayCnt > 0)
            {
                if (AccountManager.Instance.Chip >= ShardConfigInfo.Instance.BowlingRush_chip_entryfee_amount)
                {
                    m_beginType = 1;
                    // 用Chip Play GameKing
                    BKNetwork.Instance.JoinBowlingRushGameReq(BowlingKingCommon.EMINI_GAME_COST_TYPE.Chip);
                }
                else
                {
                    // Too few chips for a free play opens the chip shop without sending any
                    // request.
                    ShopUI.Instance.OpenChipShop();
                }
            }
            else if (PanelMiniGamesMenu._BowlingRushRemainViewADCnt > 0)
            {
                m_beginType = 2;
                UIPopupPanelManager.Instance.SetInputDefenceBlackBack(true);
                // The result comes back through OnImpactVideoCompleted, subscribed in OnIn, or
                // through OnImpactVideoError; both lead to EndVideoStep.
                AdManager.Instance.Fyber.RequestRewardVideo("bowling_rush", 1, "replay", string.Empty, OnImpactVideoError);
            }
            else
            {
                onClickOKChipNotic();
            }
        }
        else if (m_btnInfo == go) // 설명서
        {
            UIPopupPanelManager.PlayPopup(PrefabManager.Instance.panelBowlingRushInfo);
        }
        else if (m_btnLastWeek == go) // 지난결과
        {
            UIPopupPanelManager.PlayPopup(PrefabManager.Instance.panelBowlingRushLastWeekResult);
        }
    }

    /// <summary>
    /// Last route: pays in cash if the balance covers the fee; otherwise it only opens the cash
    /// shop.
    /// </summary>
    void onClickOKChipNotic()	// 보유금 확인.
	{
		if(AccountManager.Instance.Cash >= ShardConfigInfo.Instance.BowlingRush_cash_entryfee_amount)	// Cash가 있는 상태이면
		{
			m_beginType = 3;
			// 用cash play GameKing
			BKNetwork.Instance.JoinBowlingRushGameReq(BowlingKingCommon.EMINI_GAME_COST_TYPE.Cash);
		}
		else					// Cash가 없으면 상점페이지만 띄워준다.
			ShopUI.Instance.OpenCashShop();
    }
    void onClickCancelChipNotic() { }

    // return 时机由外部控制
    void BackBtnClick()
    {
        AudioManager.Instance.StopOutgameBGM();

        PhaseManager.Instance.PlayOutGameLastBGM();
        // The panel closes before the phase and game mode switch back to the main menu's minigame
        // state.
        Out();
        PhaseManager.Instance.ChangePhase(CommonDefine.Phase.Mainmenu);
        GameManager.Instance.ChangeGameMode(CommonDefine.GameMode.MiniGame);
        PhaseMainmenu.SetState(PhaseMainmenu.State.Minigame);
    }
}
