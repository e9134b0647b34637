/*
 * Drives the roulette minigame screen. On entry it shows the roulette, info and back panels, wires
 * the close and back handlers plus the network spin-result callback, then idles in the ready
 * state. A spin runs OnPlaySpin, then panelRoulette.PlaySpin, then OnResult, then PlayResult, then
 * OnResultEnd, which calls PlayReady; that starts the next spin while m_remainSpinCount is above
 * zero. Achievement banners, popups and money updates are turned off during spins and turned back
 * on when idle. The static shop fields pick where the back button returns to, and they are reset
 * on leave.
 */
using UnityEngine;
using BKNetworkFrameworkCS;

public class PhaseMinigameRullet : PhaseBase
{
	// 인스펙터
	public GameObject btnClose;

	/// <summary>
	/// Spins left in the current chain. OnPlaySpin sets it to the requested count minus one, so a
	/// request of 3 leaves 2, then 1, then 0, which goes idle.
	/// </summary>
	private int m_remainSpinCount = 0;

	/// <summary>
	/// Zero means back returns to the minigame menu. 1 picks the regular shop tab, and any other
	/// nonzero value picks the "today" tab.
	/// </summary>
	public static byte m_IsOpenShop = 0;
	/// <summary>
	/// Max means no shop category. BackBtnClick treats any value other than Ball or Pin as the
	/// effect tab.
	/// </summary>
	public static CommonDefine.EquipTitleType m_ShopTitleType = CommonDefine.EquipTitleType.Max;


	public PanelRoulette panelRoulette
	{
		get { return PrefabManager.Instance.panelRoulette; }
	}

	public PanelBtnBack panelBtnBack
	{
		get { return PrefabManager.Instance.panelBtnBack; }
	}

	public PanelMyInfo panelMyInfo
	{
		get { return PrefabManager.Instance.panelTopMenu; }
	}

	public enum State : int
	{
		None = -1,
		Ready,
		Spin,
		Result,
	}

	protected override void OnInit()
	{
	}

	protected override void OnEnter()
	{
		btnClose = panelRoulette.btnClose;
		UIEventListener.Get(btnClose).onClick = OnClickFunction;
        AchievementUI.Instance.CanShowBanner(true);
        AchievementUI.Instance.CanShowPopup(true);

        UIPopupPanelManager.Play(panelRoulette, panelMyInfo, panelBtnBack);

		// 뒤로 가기 버튼
		panelBtnBack.AddBackBtnClickDelegate(BackBtnClick);

		// idle
		PlayReady();

		// Plain assignment replaces any earlier handler. On failure PlayReady runs, which resumes
		// the chain if spins remain.
		BKNetwork.Instance.RouletteStartAck = (BKNetworkFrameworkCS.RouletteResultType resultType, BKNetworkFrameworkCS.CReward rewardInfo) =>
		{
			if (resultType == RouletteResultType.Successed)
			{
				panelRoulette.RouletteAck(resultType, rewardInfo);

				// 공이라면 보유 내역 갱신
				if(rewardInfo.Type == RewardType.Ball)
				{
					// Only ball rewards update local equipment here.
					EquipmentManager.Instance.AddBall(rewardInfo.Key);
				}
			}
			else
			{
				PlayReady();
			}
		};
	}

	protected override void OnLeave(CommonDefine.Phase phase)
	{
		PlayWithFriendsUI.Instance.CloseGameMatch();

		// 뒤로 가기 버튼
		panelBtnBack.DeleteBackBtnClickDelegate(BackBtnClick);

		// 화면 OUT
		panelRoulette.Out();
		panelBtnBack.Out();
		panelMyInfo.Out();

		// Statics outlive the phase, so they are cleared to keep the next entry from inheriting a
		// shop return.
		m_ShopTitleType = CommonDefine.EquipTitleType.Max;
		m_IsOpenShop = 0;
	}

	private void PlayReady()
	{
		// A zero count is the idle path: achievements and the money ticker are turned back on.
		if(m_remainSpinCount == 0)
		{
            AchievementUI.Instance.CanShowBanner(true);
            AchievementUI.Instance.CanShowPopup(true);

            panelMyInfo.StartUpdateMoney();
            panelRoulette.PlayReady(OnPlaySpin);
        }
        else
        {
            panelMyInfo.UpdateCashNow();
            panelRoulette.PlayReady(OnPlaySpin);
            // Re-arms the ready state, then spins at once with the remaining count, which
            // OnPlaySpin lowers again.
            OnPlaySpin(m_remainSpinCount);
        }
	}

	private void BackBtnClick()
	{
		PlayWithFriendManager.Instance.CancelFriendBattle();

		// The shop return needs both the A/B flag and an opened shop. Otherwise it goes to the
		// minigame menu.
		if (ABTestManager.Instance.IsNewPinLane &&
			m_IsOpenShop > 0)
		{
			if (m_ShopTitleType == CommonDefine.EquipTitleType.Ball)
			{
                PhaseMainmenu.SetNoticeMove(m_IsOpenShop == 1 ? CommonDefine.NoticeMove.ShopBall : CommonDefine.NoticeMove.ShopTodayBall);
            }
			else if(m_ShopTitleType == CommonDefine.EquipTitleType.Pin)
			{
				PhaseMainmenu.SetNoticeMove(m_IsOpenShop == 1 ? CommonDefine.NoticeMove.ShopPin : CommonDefine.NoticeMove.ShopTodayPin);
			}
			else
			{
                PhaseMainmenu.SetNoticeMove(m_IsOpenShop == 1 ? CommonDefine.NoticeMove.ShopEff : CommonDefine.NoticeMove.ShopTodayEff);
            }

            PhaseMainmenu.SetState(PhaseMainmenu.State.Menu);
            PhaseManager.Instance.ChangePhase(CommonDefine.Phase.Mainmenu);
            GameManager.Instance.ChangeGameMode(CommonDefine.GameMode.Invalid);
        }
        else
        {
            PhaseMainmenu.SetState(PhaseMainmenu.State.Minigame);
            PhaseManager.Instance.ChangePhase(CommonDefine.Phase.Mainmenu);
            GameManager.Instance.ChangeGameMode(CommonDefine.GameMode.MiniGame);
        }
    }

	private void OnClickFunction(GameObject go)
	{
		if (go == btnClose)
		{
			BackBtnClick();
		}
	}

	private void OnPlaySpin(int spinCount)
	{
		// Cash is checked before every spin in a chain. A shortfall clears the remaining count, so
		// PlayReady takes the idle path instead of spinning again.
		if(AccountManager.Instance.Cash < RouletteInfoManager.Instance.NeedCash)
		{
			m_remainSpinCount = 0;
			PlayReady();
			ShopUI.Instance.OpenCashShop();
			return;
		}

		// With a spinCount of 1 this becomes 0, so OnResultEnd goes idle after the result.
		m_remainSpinCount = spinCount - 1;
        AchievementUI.Instance.CanShowBanner(false);
        AchievementUI.Instance.CanShowPopup(false);

        panelMyInfo.StopUpdateMoney();
		panelRoulette.PlaySpin(OnResult, 1);
	}

	private void OnResult()
	{
		panelRoulette.PlayResult(OnResultEnd);
	}

	private void OnResultEnd()
	{
		// A hot deal shows only after the last spin of a chain. For new installers it also depends
		// on tutorial progress, with the rule chosen by the A/B tutorial version.
		if (m_remainSpinCount == 0)
		{
            if (AccountManager.Instance.IsNewInstaller)
            {
                if (ABTestManager.Instance.GetTutorialNewVersion)
                {
                    if (AccountManager.Instance.ConnectCount > 1 && AccountManager.Instance.IsTutorialWin)
                    {
                        HotDealManager.Instance.Play(CommonDefine.HotDealShowLocation.RouletteEnd);
                    }
                }
                else
                {
                    if (AccountManager.Instance.AllGamePlayCount >= 3 && AccountManager.Instance.ClearBeginnerTutorial)
                    {
                        HotDealManager.Instance.Play(CommonDefine.HotDealShowLocation.RouletteEnd);
                    }
                }
            }
            else
            {
                HotDealManager.Instance.Play(CommonDefine.HotDealShowLocation.RouletteEnd);
            }
        }

		PlayReady();
	}
}
