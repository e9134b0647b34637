/*
 * Shows one combined mini-game count badge and a free-slot-machine countdown label. Start draws
 * the count once, and OnEnable starts a loop that every 30 seconds redraws the badge if the count
 * changed and refreshes the countdown. Resuming from pause recomputes the countdown. The count
 * adds up AccountManager's per-game counts, counting games turned off by A/B settings as zero, and
 * leaves out slot machine and roulette in deliberate mode.
 */
using System;
using System.Collections;
using UnityEngine;

public class PanelMinigameBadge : MonoBehaviourObject
{
	public GameObject goBadges;
	public UILabel labelBadges;
	public UILabel labelFreeSlotTime;

	void Start()
	{
		UpdateData();
	}

	void OnApplicationPause(bool isPause)
	{
		if (!isPause)
		{
			SetFreeSlotMachineTime();
		}
	}
	
	void OnEnable()
	{
		SetFreeSlotMachineTime();

		// Stopping first ensures re-enabling never leaves two loops from this component running.
		StopAllCoroutines();
		StartCoroutine(UpdateCoroutine());
	}

	IEnumerator UpdateCoroutine()
	{
		while (true)
		{
			UpdateBadge(MinigamePossibleCount());
			// In deliberate mode the countdown is not refreshed; SetFreeSlotMachineTime shows the
			// ready text instead.
			if( !AccountManager.Instance.IsDeliberate )
				UpdateFreeSlotMachineTime();
			
			yield return new WaitForSeconds(30);
		}
	}

	void UpdateBadge(int count) {
		if( m_counts == count ) return;
		PlayBadge(count);
	}

	void SetFreeSlotMachineTime()
	{
		if( AccountManager.Instance.CanPlayFreeSlotMachine || AccountManager.Instance.IsDeliberate )
			labelFreeSlotTime.text = Localization.Get("PanelMinigameBadge_FreeSlotMachine1");
		else 
		{
			TimeSpan RemainTime = AccountManager.Instance.RemainFreeSlotMachineTime - BKNetwork.Instance.ServerTime;
			UpdateFreeSlotMachineTimeText(RemainTime);
		}
	}
	
	void UpdateFreeSlotMachineTime()
	{
		if( AccountManager.Instance.CanPlayFreeSlotMachine == false )
		{
			TimeSpan RemainTime = AccountManager.Instance.RemainFreeSlotMachineTime - BKNetwork.Instance.ServerTime;
			UpdateFreeSlotMachineTimeText(RemainTime);
		}
	}
	
	void UpdateFreeSlotMachineTimeText(TimeSpan Time)
	{
		if( Time.TotalSeconds > 0 )
		{
			int nHour = (int)Time.TotalHours;
			labelFreeSlotTime.text = Localization.Get("PanelMinigameBadge_FreeSlotMachine0", nHour, Time.Minutes);
		}
		else
		{
			labelFreeSlotTime.text = Localization.Get("PanelMinigameBadge_FreeSlotMachine1");
			// Reaching zero marks the free spin as available on the account, which stops later
			// countdown updates.
			AccountManager.Instance.CanPlayFreeSlotMachine = true;
		}
	}

	/// <summary>
	/// Last count drawn. It already carries the MaxBageView cap, since MinigamePossibleCount
	/// applies it.
	/// </summary>
	int m_counts;

	void PlayBadge(int count) {
		m_counts = count;

		goBadges.SetActive(count > 0);
		labelBadges.text = count.ToString();
	}

	public void UpdateData()
	{
		int count = MinigamePossibleCount();
		PlayBadge(count);
	}

	int MinigamePossibleCount()
	{
		int count = 0;

		if( AccountManager.Instance.IsDeliberate )
		{
			int iRush = AccountManager.Instance.MinigameRushPossibleCount;
			int iJackpot = AccountManager.Instance.MinigameJackpotKingPossibleCount;
			// Jackpot King counts as zero under A/B version 2, and bowling rush counts as zero
			// when it is disabled.
			if( ABTestManager.Instance.GetJackpotKingNewVersion == 2 )
				iJackpot = 0;

			if( ABTestManager.Instance.GetBowlingRushEnable == false )
				iRush = 0;

			count = iJackpot + iRush;
		}
		else
		{
			int slot = AccountManager.Instance.MinigamePlayPossibleCount;
			int roulette = AccountManager.Instance.MinigameRoulettePossibleCount;
			int jackpot = AccountManager.Instance.MinigameJackpotKingPossibleCount;
			int iRush = AccountManager.Instance.MinigameRushPossibleCount;

			if( ABTestManager.Instance.GetJackpotKingNewVersion == 2 )
				jackpot = 0;

			if( ABTestManager.Instance.GetBowlingRushEnable == false )
				iRush = 0;

			count = slot + roulette + jackpot + iRush;
		}

		// The cap is applied to the sum, not to each game's count.
		count = CommonDefine.MaxBageView(count);

		return count;
	}
}
