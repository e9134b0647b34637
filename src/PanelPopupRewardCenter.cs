/*
 * Drives the reward-center popup with two tabs: one lists free-chip sources (timed chip collect,
 * rewarded video slots, Twitter login, offerwalls) and one lists Facebook friends to invite. OnIn
 * points the wired buttons at the single OnClickFunction dispatcher and subscribes to network,
 * Twitter and video callbacks, and OnOut removes those subscriptions again, so the two must stay
 * paired. SelectTap rebuilds whichever tab is chosen, and OnUpdate polls account state each frame
 * to update the collect button and the daily invite label. Clicks start requests whose answers
 * arrive later through the subscribed callbacks, which close touch-blocking overlays and refresh
 * the tab.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PanelPopupRewardCenter : UIPopupPanel
{
	private enum TapType
	{
		None,
		GetFreeChips,
		InviteFriends,
	}
	
	/// <summary>
	/// Values are used as indices into animationNames, so that array must list clip names in this
	/// order: entry 0 for RisingChipsCollect through entry 3 for RisingChipJustTime.
	/// </summary>
	private enum CollectButtonAnim
	{
		RisingChipsCollect,
		RisingChips5000,
		RisingChipsTimer,
		RisingChipJustTime,
	}

	/// <summary>
	/// Chip and Diamond are passed to RequestRewardVideo through ToString(), so renaming them
	/// changes the string sent. SizeUp and NoGutter are claimed as periodic rewards in
	/// OnImpactVideoCompleted.
	/// </summary>
	private enum WatchVideoType
	{
		Chip,
		Item,
		Diamond,
		SizeUp,
		NoGutter,
	}
	
	/// <summary>
	/// Caps both the number of friend slots built and the number of tokens sent by invite-all.
	/// Longer lists are cut to a randomly placed window of this size.
	/// </summary>
	private const int MaxInviteFriendSlotCount = 50;		// 최대 표시 가능 초대 친구수
	
	public GameObject btnGetFreeChips;
	public UIToggle checkboxGetFreeChips;
	
	public GameObject btnInviteFriends;
	public UIToggle checkboxInviteFriends;
	
	public UIDragScrollView getFreeChipsDragPanel;
	public UIGrid getFreeChipsUiGrid;
	
	public GameObject goFreeChipsBottom;
	
	public GameObject slotCollect;
	public GameObject slotWatchVideo;

	public GameObject slotTwitterLogin;
	
	// 추가 슬롯들
	public GameObject slotWatchVideoSizeUp;
	public GameObject slotWatchVideoGutter;

	public GameObject btnCollect;
	public Animation animCollect;
	/// <summary>
	/// Indexed by CollectButtonAnim cast to int, so it needs at least four entries.
	/// </summary>
	public string[] animationNames;
	public GameObject goParticleCollect;
	public ParticleSystem particleCollect;
	public UILabel labelCollectChip;
	public UILabel labelNewCollectChip;
	public AudioClip[] collectAudioClips;
	
	public GameObject btnWatchVideo;
	public UILabel labelWatchVideo;
	
	public GameObject btnTwitterLogin;
	public UILabel labelTwitterLogin;
	
	public GameObject btnCashOfferwall;
	public GameObject btnChipOfferwall;

	public GameObject btnWatchVideoSizeUp;
	public GameObject btnWatchVideoGutter;

	public GameObject slotWatchVideoDiamond;
	public GameObject btnWatchVideoDiamond;
	
	public GameObject goInviteFriendsBottom;
	public UILabel labelInviteMsg;
	public GameObject btnAllFriendInvite;
	
	public GameObject friendOriginalSlot;
	public UIGrid friendUiGrid;
	
	public GameObject btnFacebookLogin;

	/// <summary>
	/// Holds the instantiated friend slots. ClearFriendSlot and DeleteInviteFriendSlot destroy
	/// entries and also remove them here, so no destroyed object stays in the list.
	/// </summary>
	private List<GameObject> m_listFriendSlots = new List<GameObject>();		// slot object
	
	/// <summary>
	/// Last daily invite count written into labelInviteMsg. OnUpdate compares it with the account
	/// value so the label is rebuilt only when the count changes.
	/// </summary>
	private int m_nOldDailyInviteCnt;
	
	/// <summary>
	/// Starts as None, so the first SelectTap always rebuilds. Unforced SelectTap calls for the tab
	/// already shown return early.
	/// </summary>
	private TapType m_tapType = TapType.None;
	
	/// <summary>
	/// Cached copy of whether the collect cooldown has ended. It decides whether a collect click
	/// sends a request or opens the wait popup, and UpdateCollect updates the button when the
	/// account value differs from it.
	/// </summary>
	private bool m_isInCollect = false;

	// 광고 아이템 획득 종류 (WatchVideoType)
	private WatchVideoType m_watchVideoRewardType = WatchVideoType.Chip;

	// 초대친구수
	private int m_invitedCount;

	private bool m_bGoliathShare;
	
	public PanelPopupWhyWait panelPopupWhyWait
	{
		get
		{
			return PrefabManager.Instance.panelPopupWhyWait;
		}
	}
	
	/// <summary>
	/// Runs each time the popup opens. isFirstCall guards the one-time setup: hiding the template
	/// slot, and hiding the video slots when video ads are off. Each += subscription made here is
	/// removed in OnOut; adding one without the other would leave a handler attached after the
	/// panel closes, or attach it twice on reopen.
	/// </summary>
	protected override void OnIn(bool isFirstCall)
	{
		// 퓨언 가상화폐 확인
		AdManager.Instance.Fyber.VirtualCurrencyRequest();
		
		// event set
		UIEventListener.Get(btnGetFreeChips).onClick = OnClickFunction;
		UIEventListener.Get(btnInviteFriends).onClick = OnClickFunction;
		
		UIEventListener.Get(btnCollect).onClick = OnClickFunction;
		UIEventListener.Get(btnWatchVideo).onClick = OnClickFunction;
		// The Twitter slot is destroyed and set to null after login, so its button is only wired
		// while the slot still exists.
		if (null != slotTwitterLogin)
		{
			UIEventListener.Get(btnTwitterLogin).onClick = OnClickFunction;	
		}

		UIEventListener.Get(btnWatchVideoDiamond).onClick = OnClickFunction;

		// 추가 리워드 버튼 OnClick
		UIEventListener.Get(btnWatchVideoSizeUp).onClick = OnClickFunction;
		UIEventListener.Get(btnWatchVideoGutter).onClick = OnClickFunction;

        UIEventListener.Get(btnFacebookLogin).onClick = OnClickFunction;
        UIEventListener.Get(btnAllFriendInvite).onClick = OnClickFunction;

        UIEventListener.Get(btnCashOfferwall).onClick = OnClickFunction;
        UIEventListener.Get(btnChipOfferwall).onClick = OnClickFunction;
        
        // Offerwall buttons are shown or hidden through their parent slot, driven by account
        // flags.
        if(btnCashOfferwall != null && btnCashOfferwall.transform.parent != null)
			btnCashOfferwall.transform.parent.gameObject.SetActive(AccountManager.Instance.IsViewOfferForTapjoy);
		// 칩 오퍼월 임시 비활성화 
		if(btnChipOfferwall != null && btnChipOfferwall.transform.parent != null)
			btnChipOfferwall.transform.parent.gameObject.SetActive(AccountManager.Instance.IsViewOfferForSuperSonic);

		// Runs after the flag check above, so the chip offerwall slot is hidden on every open.
		if(btnChipOfferwall != null && btnChipOfferwall.transform.parent != null)
			btnChipOfferwall.transform.parent.gameObject.SetActive(false);


        if (isFirstCall)
        {
			// Hidden so that only its clones appear. MakeFriendSlot activates each clone.
			friendOriginalSlot.SetActive(false);

			if (!OptionManager.Instance.IsVideoAD)
			{
				slotWatchVideo.SetActive(false);
				slotWatchVideoSizeUp.SetActive(false);
				slotWatchVideoGutter.SetActive(false);
				slotWatchVideoDiamond.SetActive(false);
				
				// Re-sorting by name and repositioning closes the gaps left by the hidden video
				// slots.
				getFreeChipsUiGrid.sorting = UIGrid.Sorting.Alphabetic;
				getFreeChipsUiGrid.Reposition();
			}
			else
			{
			}
        }

		BKNetwork.Instance.AddCollectChipAck(OnCollectChipAck);
		
		Prime31.TwitterManager.loginSucceededEvent += OnTwitterLoginSucceeded;
		Prime31.TwitterManager.requestDidFinishEvent += OnTwitterRequestSucceeded;
		Prime31.TwitterManager.requestDidFailEvent += OnTwitterRequestFailed;

		// Impact Video Complete Event
		AdManager.Instance.Fyber.eventBrandEngageResult += OnImpactVideoCompleted;
		
		// True while the popup is open and cleared in OnOut. Each video button sets it again
		// before requesting a video.
		AdManager.Instance.Fyber.RewardCenterAvailable = true;
		
		// Forced so the free-chips tab is rebuilt on every open, even though m_tapType still holds
		// the tab from the previous visit.
		SelectTap(TapType.GetFreeChips, true);
		
		getFreeChipsUiGrid.Reposition();

    }
	
	protected override void OnOut()
	{
		BKNetwork.Instance.DeleteCollectChipAck(OnCollectChipAck);
		
		Prime31.TwitterManager.loginSucceededEvent -= OnTwitterLoginSucceeded;
		Prime31.TwitterManager.requestDidFinishEvent -= OnTwitterRequestSucceeded;
		Prime31.TwitterManager.requestDidFailEvent -= OnTwitterRequestFailed;

		// Impact Video Complete Event
		AdManager.Instance.Fyber.eventBrandEngageResult -= OnImpactVideoCompleted;
		
		AdManager.Instance.Fyber.RewardCenterAvailable = false;
	}

	/// <summary>
	/// Payment-reward notifications follow the component's enabled state rather than OnIn and
	/// OnOut. The touch defence opened for an ad reward is closed whenever such a notification
	/// arrives while the component is enabled.
	/// </summary>
	void OnEnable()
	{
		BKNetwork.Instance.AddNotifyPayReward(NotifyPayReward);
	}

	void OnDisable()
	{
		BKNetwork.Instance.DeleteNotifyPayReward(NotifyPayReward);
	}

	/// <summary>
	/// Polls each frame instead of subscribing. Collect readiness and the daily invite count come
	/// from AccountManager, and the UI refreshes only when they differ from the cached values.
	/// </summary>
	protected override void OnUpdate()
	{
		UpdateCollect();

		if(m_nOldDailyInviteCnt != AccountManager.Instance.DailyInviteCnt)
			UpdateDailyInviteCnt();
	}

	/// <summary>
	/// One handler for all the buttons wired in OnIn. The sender object is compared with each field
	/// to pick the action.
	/// </summary>
	private void OnClickFunction(GameObject go)
	{
		if (go == btnGetFreeChips)
		{
			SelectTap(TapType.GetFreeChips);
		}
		else if (go == btnInviteFriends)
		{
			SelectTap(TapType.InviteFriends);
		}
		else if (go == btnCollect)
		{
			// During the cooldown a click opens the wait popup instead of sending a request. The
			// server's acknowledgement arrives in OnCollectChipAck.
			if (m_isInCollect)
			{
				BKNetwork.Instance.CollectChipReq(CommonDefine.CollectType.After_CoolTime);
			}
			else
			{
				UIPopupPanelManager.PlayPopup(panelPopupWhyWait);
			}
		}
		else if (go == btnWatchVideo)
		{
			// Blocks input behind a dark backdrop while the video is requested. Each video button
			// follows this pattern and records m_watchVideoRewardType, so that
			// OnImpactVideoCompleted knows which reward to claim.
			UIPopupPanelManager.Instance.SetInputDefenceBlackBack(true, 10);

			// Stays 0 when no advertisement reward info exists.
			int rewardCost = 0;
			AccountRewardInfo rewardInfo = AccountRewardManager.Instance.GetRewardInfo(CommonDefine.RewardType.Advertisement);
			if(rewardInfo != null)
				rewardCost = rewardInfo.rewardCost;
			
			AdManager.Instance.Fyber.RewardCenterAvailable = true;
			AdManager.Instance.Fyber.RequestRewardVideo("reward_center", rewardCost, WatchVideoType.Chip.ToString(), string.Empty, null);
			m_watchVideoRewardType = WatchVideoType.Chip;
		}
		else if (go == btnTwitterLogin)
		{
			Prime31.TwitterAndroid.showLoginDialog(false);
		}
		else if(go == btnWatchVideoDiamond)
		{
			UIPopupPanelManager.Instance.SetInputDefenceBlackBack(true, 10);

			int rewardCost = 0;
			AccountRewardInfo rewardInfo = AccountRewardManager.Instance.GetRewardInfo(CommonDefine.RewardType.Advertisement_Diamond);
			if(rewardInfo != null)
				rewardCost = rewardInfo.rewardCost;

			AdManager.Instance.Fyber.RewardCenterAvailable = true;
			AdManager.Instance.Fyber.RequestRewardVideo("reward_center", rewardCost, WatchVideoType.Diamond.ToString(), string.Empty, null);
			m_watchVideoRewardType = WatchVideoType.Diamond;
		}
		else if (go == btnWatchVideoSizeUp)
		{
			UIPopupPanelManager.Instance.SetInputDefenceBlackBack(true, 10);
			
			// For the periodic video offers, the current claim count is passed in the cost
			// argument instead of a reward cost.
			int rewardCost = AccountRewardManager.Instance.GetPeriodicRewardCount(CommonDefine.PeriodicRewardType.VideoAD_Offer1);

			AdManager.Instance.Fyber.RewardCenterAvailable = true;
			AdManager.Instance.Fyber.RequestRewardVideo("reward_center", rewardCost, "Item", "4", null);
			m_watchVideoRewardType = WatchVideoType.SizeUp;
		}
		else if (go == btnWatchVideoGutter)
		{
			UIPopupPanelManager.Instance.SetInputDefenceBlackBack(true, 10);

            int rewardCost = AccountRewardManager.Instance.GetPeriodicRewardCount(CommonDefine.PeriodicRewardType.VideoAD_Offer2);

			AdManager.Instance.Fyber.RewardCenterAvailable = true;
			AdManager.Instance.Fyber.RequestRewardVideo("reward_center", rewardCost, "Item", "5", null);
			m_watchVideoRewardType = WatchVideoType.NoGutter;
		}
		else if (go == btnFacebookLogin)
		{
			FacebookManager.Instance.Login(OnFacebookLoginComplete, true);
		}
        else if (go == btnAllFriendInvite)
        {
			InviteAllFriend();
        }
        else if (go == btnCashOfferwall)
        {
            // Reports the click to the server before opening the cash offerwall.
            BKNetwork.Instance.NotifyOfferwallClick(2);
            AdManager.Instance.TapjoyOfferWall(true);
        }
        else if (go == btnChipOfferwall)
        {
        }
	}
    
    /// <summary>
    /// Sends one invite request for up to MaxInviteFriendSlotCount friends. With 120 invitable
    /// friends, Random.Range(0, 71) gives start 0 to 70, because the integer upper bound is
    /// exclusive, and end = start + 50. At start 70 the indices used are 70 to 119, the last valid
    /// one. With 30 friends the whole list is sent; with none, no request is made.
    /// </summary>
    private void InviteAllFriend()
    {
		// GetRange over the full count returns a separate list, so the loop reads that list and
		// not the manager's.
		List<FacebookInvitableFriend> listFriend = FacebookManager.Instance.InvitableFriendList.GetRange(0, FacebookManager.Instance.InvitableFriendList.Count);

		int start = 0;
		int end = listFriend.Count;
		if (listFriend.Count > MaxInviteFriendSlotCount)
		{
			start = Random.Range(0, listFriend.Count - MaxInviteFriendSlotCount + 1);
			end = MaxInviteFriendSlotCount + start;
		}

		List<string> invitableFriendIds = new List<string>();
		for (int i = start; i < end; ++i)
		{
			invitableFriendIds.Add(listFriend[i].inviteToken);
		}

		if (invitableFriendIds.Count != 0)
		{
			FacebookManager.Instance.InviteFriend(Localization.Get("FacebookInvite_Message1"), invitableFriendIds.ToArray(), OnInviteFriendComplete);
		}
    }
	
	/// <summary>
	/// Plays the collect feedback once the server acknowledges. Because m_isInCollect is read here,
	/// the cooldown-ended case shows the normal reward with one animation; otherwise it shows the
	/// cooldown-reset reward with the timer animation.
	/// </summary>
	private void OnCollectChipAck()
	{
		if (m_isInCollect)
		{
			labelCollectChip.text = Localization.Get("BtnOption_CollectChip", ShardConfigInfo.Instance.CollectingReward);
			animCollect.Play(animationNames[(int)CollectButtonAnim.RisingChips5000]);
		}
		else
		{
			labelCollectChip.text = Localization.Get("BtnOption_CollectChip", ShardConfigInfo.Instance.CollectingCoolTimeResetReward);
			animCollect.Play(animationNames[(int)CollectButtonAnim.RisingChipsTimer]);
		}
		
		goParticleCollect.SetActive(true);
		particleCollect.Play();
		
		// Every clip is started in the same call, so they play together.
		foreach (AudioClip clip in collectAudioClips)
		{
			AudioManager.Instance.PlayAudioClip (clip, AudioType.Effect);
		}
	}

	/// <summary>
	/// The Twitter slot is destroyed and set to null here, which is why later uses of
	/// slotTwitterLogin check for null. The grid is then re-sorted to close the gap, the reward is
	/// claimed if it is still possible, and a status post is sent.
	/// </summary>
	private void OnTwitterLoginSucceeded(string username)
	{
		// 슬롯 제거
		DestroyImmediate(slotTwitterLogin);
		slotTwitterLogin = null;
		
		getFreeChipsUiGrid.sorting = UIGrid.Sorting.Alphabetic;
		getFreeChipsUiGrid.Reposition();
		
		// 보상 받을 수 있는지 확인
		if (AccountRewardManager.Instance.IsRewardPossible(CommonDefine.RewardType.TwitterLogin))
		{
			BKNetwork.Instance.NotifyTwitterLogin();
		}
		
		PostTwitterLogin();
	}
	
	/// <summary>
	/// Called when a Twitter request, such as the post sent after login, finishes. It hides the
	/// slot if it still exists and claims the login reward if the account can still receive it.
	/// </summary>
	private void OnTwitterRequestSucceeded(object results)
	{
		// 성공 했을 경우
		if (null != slotTwitterLogin)
		{
			slotTwitterLogin.SetActive(false);	
		}
		
		// 보상 받을 수 있는지 확인
		if (AccountRewardManager.Instance.IsRewardPossible(CommonDefine.RewardType.TwitterLogin))
		{
			BKNetwork.Instance.NotifyTwitterLogin();
		}

		m_bGoliathShare = true;
		GameGoliath.Instance.EventShare(true, "twitter", "reward_center");
	}

	void HandleOnTwitterPostResult (ISN_Result res)
	{
		if(res.IsSucceeded)
		{
			// 슬롯 제거
			DestroyImmediate(slotTwitterLogin);
			slotTwitterLogin = null;
			
			getFreeChipsUiGrid.sorting = UIGrid.Sorting.Alphabetic;
			getFreeChipsUiGrid.Reposition();

			// 보상 받을 수 있는지 확인
			if (AccountRewardManager.Instance.IsRewardPossible(CommonDefine.RewardType.TwitterLogin))
			{
				BKNetwork.Instance.NotifyTwitterLogin();
			}

			// 성공 했을 경우
			if (null != slotTwitterLogin)
			{
				slotTwitterLogin.SetActive(false);	
			}

			m_bGoliathShare = true;
			GameGoliath.Instance.EventShare(true, "twitter", "reward_center");
		}

	}

	private void OnTwitterRequestFailed(string error)
	{
	}
	
	/// <summary>
	/// A failed login changes nothing, and the login button stays visible.
	/// </summary>
	private void OnFacebookLoginComplete(bool success)
	{
		if (success)
		{
			// The invite tab is rebuilt only after the friend list has loaded. The touch defence
			// opened here is closed by the coroutine once loading finishes.
			PopupUI.Instance.OpenTouchDefence(60);

			StartCoroutine(WaitFacebookFriendLoaded());

			btnFacebookLogin.SetActive(false);
		}
	}

	/// <summary>
	/// Claims the reward for the video recorded in m_watchVideoRewardType; a skipped video claims
	/// nothing. Periodic offers send PeriodicRewardReq, whose callback closes the overlay and
	/// rebuilds the tab. Other types report the ad reward and rely on NotifyPayReward to close the
	/// touch defence.
	/// </summary>
	private void OnImpactVideoCompleted(string rewardItemKey, bool skipped)
	{
		if (skipped == false)
		{
			// 추가 리워드는 따로 처리
			if (m_watchVideoRewardType == WatchVideoType.SizeUp)
			{
				UIPopupPanelManager.Instance.OpenTouchDefence(7);
                
                BKNetwork.Instance.PeriodicRewardReq(CommonDefine.PeriodicRewardType.VideoAD_Offer1, "reward_center",
                                                     NotifyPayPeriodicReward);
			}
			else if (m_watchVideoRewardType == WatchVideoType.NoGutter)
			{
				UIPopupPanelManager.Instance.OpenTouchDefence(7);
                
                BKNetwork.Instance.PeriodicRewardReq(CommonDefine.PeriodicRewardType.VideoAD_Offer2, "reward_center",
                                                     NotifyPayPeriodicReward);
			}
			else
			{
				// 비디오 광고 보상 받기
                CommonDefine.RewardType rewardKey = CommonDefine.RewardType.Advertisement;
                switch (m_watchVideoRewardType)
				{
				case WatchVideoType.Chip: rewardKey = CommonDefine.RewardType.Advertisement; break;
				case WatchVideoType.Item: rewardKey = CommonDefine.RewardType.Advertisement_CSItem; break;
				case WatchVideoType.Diamond: rewardKey = CommonDefine.RewardType.Advertisement_Diamond; break;
				}
				
				UIPopupPanelManager.Instance.OpenTouchDefence(7);
				BKNetwork.Instance.NotifyADReward((int)rewardKey, "reward_center");
			}
            
			// Not forced, so when the free-chips tab is already current this call does not rebuild
			// it. For periodic offers, NotifyPayPeriodicReward rebuilds it.
			SelectTap(TapType.GetFreeChips);
		}
	}
	
	/// <summary>
	/// After a bulk invite the friend slots are rebuilt. If some ids were already invited, their
	/// names are fetched and listed; otherwise the max-invite popup opens once the account's invite
	/// count reaches 21.
	/// </summary>
	private void OnInviteFriendComplete(bool success, string[] inviteIds, List<string> listOverlapFacebookIDs)
	{
		if (success)
		{
			UpdateFriendList();

			if (listOverlapFacebookIDs.Count > 0)
			{
				PopupUI.Instance.OpenTouchDefence(7);
				FacebookManager.Instance.GetListUserName(listOverlapFacebookIDs, GetOverlapInviteUserName);
			}
			else if (AccountManager.Instance.InviteFriendCount >= 21)
			{
				PopupUI.Instance.OpenMaxInvite();
			}
		}
	}

	/// <summary>
	/// Closes the touch defence opened before the name lookup, whether or not the lookup succeeded.
	/// </summary>
	private void GetOverlapInviteUserName(bool success, List<string> strNames)
	{
        PopupUI.Instance.CloseTouchDefence();
        
		if (success)
		{
			PopupUI.Instance.OpenAlreadyInvitedFriendsList(strNames);
		}
	}

	/// <summary>
	/// Each periodic video slot is shown only when the shard allows ad rewards and a reward exists
	/// for the current claim count. A null lookup, or ad rewards being off, hides the slot.
	/// </summary>
	private void UpdateAdReward()
	{
		int rewardCountSizeUp = AccountRewardManager.Instance.GetPeriodicRewardCount(CommonDefine.PeriodicRewardType.VideoAD_Offer1);
		AccountPeriodicRewardInfo rewardSizeUp = ShardConfigInfo.Instance.CanRecvAdReward ? AccountRewardManager.Instance.GetPeriodicReward(CommonDefine.PeriodicRewardType.VideoAD_Offer1, rewardCountSizeUp) : null;
		slotWatchVideoSizeUp.SetActive((rewardSizeUp != null) ? true : false);

		int rewardCountGutter = AccountRewardManager.Instance.GetPeriodicRewardCount(CommonDefine.PeriodicRewardType.VideoAD_Offer2);
		AccountPeriodicRewardInfo rewardGutter = ShardConfigInfo.Instance.CanRecvAdReward ? AccountRewardManager.Instance.GetPeriodicReward(CommonDefine.PeriodicRewardType.VideoAD_Offer2, rewardCountGutter) : null;
		slotWatchVideoGutter.SetActive((rewardGutter != null) ? true : false);
	}

	/// <summary>
	/// Only closes the touch defence; the reward details passed in are not used.
	/// </summary>
	private void NotifyPayReward(CommonDefine.RewardType rewardType, CommonDefine.RewardCostType rewardCostType, int itemId, int count)
	{
		UIPopupPanelManager.Instance.CloseTouchDefence();
    }

	private void NotifyPayPeriodicReward(CommonDefine.PeriodicRewardType rewardType)
	{
		UIPopupPanelManager.Instance.CloseTouchDefence();
		UpdateGetFreeChipsTap();
	}
	
	/// <summary>
	/// Rebuilds the free-chips tab. It sets the tab checkboxes, shows the collect slot per shard
	/// setting, shows the Twitter slot only when rewards are allowed and the login reward is still
	/// claimable, refreshes the video label and slots when ad rewards are on, then updates the
	/// collect animation and resets the scroll position.
	/// </summary>
	private void UpdateGetFreeChipsTap()
	{
		checkboxGetFreeChips.isChecked = true;
		checkboxInviteFriends.isChecked = false;
		
		
		goFreeChipsBottom.SetActive(true);
		
		slotCollect.SetActive(ShardConfigInfo.Instance.IsColletingOn);
		
        bool adRewardActive = ShardConfigInfo.Instance.CanRecvAdReward && OptionManager.Instance.IsVideoAD;
        
		bool isLoggedIn = false;
		
		isLoggedIn = Prime31.TwitterAndroid.isLoggedIn();

		if (null != slotTwitterLogin)
		{
			if (ShardConfigInfo.Instance.CanRecvReward)
			{
				if (AccountRewardManager.Instance.IsRewardPossible(CommonDefine.RewardType.TwitterLogin))
				{
					slotTwitterLogin.SetActive(true);
					
					AccountRewardInfo rewardInfoTwitterLogin = AccountRewardManager.Instance.GetRewardInfo(CommonDefine.RewardType.TwitterLogin);
					if(rewardInfoTwitterLogin != null)
						labelTwitterLogin.text = Localization.Get("PopupRewardCenter_TwitterLogin", rewardInfoTwitterLogin.rewardCost);
				}
				else
				{
					slotTwitterLogin.SetActive(false);
				}
			}
			else
			{
				slotTwitterLogin.SetActive(false);
			}
		}

		goInviteFriendsBottom.SetActive(false);
		goParticleCollect.SetActive(false);
		
		// When ad rewards are off, this tab leaves the video label and the periodic video slots as
		// they were.
		if (adRewardActive)
		{
			AccountRewardInfo rewardInfoAd = AccountRewardManager.Instance.GetRewardInfo(CommonDefine.RewardType.Advertisement);
			if(rewardInfoAd != null)
				labelWatchVideo.text = Localization.Get("PopupRewardCenter_WatchVideo", rewardInfoAd.rewardCost);
			
			UpdateAdReward();
		}
		
		// Passing true for isChangeTap makes the cooldown animation play immediately instead of
		// being queued.
		UpdateCollectButton(AccountManager.Instance.IsInCollectTime, true);
		getFreeChipsUiGrid.Reposition();

		getFreeChipsDragPanel.scrollView.ResetPosition();
	}
	
	/// <summary>
	/// Shows the Facebook login button only when logged out and the invite-all slot only when
	/// logged in, then rebuilds the friend slots.
	/// </summary>
	private void UpdateInviteFriendsTap()
	{
        bool isLoggedIn = true;
        btnFacebookLogin.SetActive(!FacebookManager.Instance.IsLoggedIn);
        // Comparing with true leaves the invite-all slot active exactly when IsLoggedIn is true.
        btnAllFriendInvite.transform.parent.gameObject.SetActive(isLoggedIn == FacebookManager.Instance.IsLoggedIn);
        
		UpdateDailyInviteCnt();
		
		checkboxGetFreeChips.value = false;
		checkboxInviteFriends.value = true;
		
		goFreeChipsBottom.SetActive(false);
		goInviteFriendsBottom.SetActive(true);
		goParticleCollect.SetActive(false);
		
		m_invitedCount = AccountManager.Instance.InviteFriendCount;
		UpdateFriendList();
	}
	
	private void SelectTap(TapType type)
	{
		SelectTap(type, false);
	}
	
	/// <summary>
	/// isForceUpdate rebuilds even when the tab is unchanged. It is used on open and after the
	/// friend list loads.
	/// </summary>
	private void SelectTap(TapType type, bool isForceUpdate)
	{
		if (isForceUpdate == false && m_tapType == type)
		{
			return;
		}
		
		m_tapType = type;

		switch (m_tapType)
		{
		case TapType.GetFreeChips:
			UpdateGetFreeChipsTap();
			break;
			
		case TapType.InviteFriends:
			UpdateInviteFriendsTap();
			break;
		}
	}

	private void UpdateDailyInviteCnt()
	{
		m_nOldDailyInviteCnt = AccountManager.Instance.DailyInviteCnt;
		// Arguments in order: reward chips per invite, invites today, daily maximum.
		labelInviteMsg.text = Localization.Get("PanelPlaywithFriends_RewardChip", new object[]{ShardConfigInfo.Instance.InviteRewardChip, m_nOldDailyInviteCnt, ShardConfigInfo.Instance.MaxDailyInviteCnt});
	}
	
	private void UpdateCollect()
	{
		if (m_isInCollect != AccountManager.Instance.IsInCollectTime)
		{
			UpdateCollectButton(AccountManager.Instance.IsInCollectTime, false);
		}
	}
	
	/// <summary>
	/// Animation.Play stops the running clip and starts at once. PlayQueued waits for the current
	/// clip to finish, so state changes seen by the per-frame poll do not cut the running
	/// animation.
	/// </summary>
	private void UpdateCollectButton(bool isInCollect, bool isChangeTap)
	{
		m_isInCollect = isInCollect;
		
		if (m_isInCollect)
		{
			labelNewCollectChip.text = Localization.Get("BtnOption_CollectChip", ShardConfigInfo.Instance.CollectingReward);
			
			animCollect.PlayQueued(animationNames[(int)CollectButtonAnim.RisingChipsCollect]);
		}
		else
		{
			if (isChangeTap)
			{
				animCollect.Play(animationNames[(int)CollectButtonAnim.RisingChipJustTime]);
			}
			else
			{
				animCollect.PlayQueued(animationNames[(int)CollectButtonAnim.RisingChipJustTime]);
			}
		}
	}
	
	private void PostTwitterLogin()
	{
		Prime31.TwitterAndroid.postStatusUpdate(Localization.Get("PopupRewardCenter_TwitterLoginPost"));
	}

	/// <summary>
	/// Uses the same windowing as InviteAllFriend but draws its own random start, so the friends
	/// shown and the friends sent by invite-all can be different windows.
	/// </summary>
	private void UpdateFriendList()
	{
		ClearFriendSlot();
		
		List<FacebookInvitableFriend> listFriend = FacebookManager.Instance.InvitableFriendList.GetRange(0, FacebookManager.Instance.InvitableFriendList.Count);
		
		int end = listFriend.Count;
		int start = 0;
		if (listFriend.Count > MaxInviteFriendSlotCount)
		{
			start = Random.Range(0, listFriend.Count - MaxInviteFriendSlotCount + 1);
			end = MaxInviteFriendSlotCount + start;
		}

		for (int i = start; i < end; ++i)
		{
			MakeFriendSlot(listFriend[i]);
		}

		// Alphabetic sorting goes by object name. Play renames each slot to its invite token, so
		// slots are ordered by token.
		friendUiGrid.sorting = UIGrid.Sorting.Alphabetic;
		friendUiGrid.Reposition();
	}

	
	/// <summary>
	/// DestroyImmediate removes the slots within the same frame, before the grid is repositioned.
	/// </summary>
	private void ClearFriendSlot()
	{
		foreach (GameObject slot in m_listFriendSlots)
		{
			DestroyImmediate(slot);
		}
		m_listFriendSlots.Clear();
	}

	/// <summary>
	/// Called by a slot after its single invite succeeds. slotName is the invite token that Play
	/// assigned as the slot's object name; a name that matches no slot is ignored.
	/// </summary>
	public void DeleteInviteFriendSlot(string slotName)
	{
		GameObject removeSlot = null;
		
		foreach(GameObject slot in m_listFriendSlots)
		{
			if(slot.name == slotName)
			{
				removeSlot = slot;
				break;
			}
		}
		
		if(removeSlot != null)
		{
			m_listFriendSlots.Remove(removeSlot);
			DestroyImmediate(removeSlot);
			friendUiGrid.Reposition();
		}
	}

	/// <summary>
	/// Clones the hidden template and activates the clone. It then parents the clone under the
	/// friend grid, keeping its local transform, fills it through Play and records it so it can be
	/// destroyed later.
	/// </summary>
	private void MakeFriendSlot(FacebookInvitableFriend info)
	{
		GameObject slot = Instantiate(friendOriginalSlot) as GameObject;
		slot.SetActive(true);
		PanelPopupRewardCenterInviteFriendsSlot slotScript = slot.GetComponent<PanelPopupRewardCenterInviteFriendsSlot>();

		Utility.SetParentSaveChildLocalTranform(friendUiGrid.transform, slot.transform);
		slotScript.Play(info, this);
		m_listFriendSlots.Add(slot);
	}
	
	/// <summary>
	/// Checks every half second until the friend list is loaded, with no timeout. It then forces a
	/// rebuild of the invite tab and closes the touch defence opened in OnFacebookLoginComplete.
	/// </summary>
	IEnumerator WaitFacebookFriendLoaded()
	{
		while (!FacebookManager.Instance.IsFriendListLoaded)
		{
			yield return new WaitForSeconds(0.5f);
		}
		
		SelectTap(TapType.InviteFriends, true);
		PopupUI.Instance.CloseTouchDefence();
	}
}
