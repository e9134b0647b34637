/*
 * Shows the player's info bar: name, profile picture, flag, level, experience bar, cash and chips,
 * and starts or stops the versus-friend panel. OnIn snapshots the current values and draws them
 * directly. OnUpdate then compares each value with the last one shown and redraws only what
 * changed. Cash and chip changes play an up or down animation, queue the idle one, and run a label
 * count coroutine from the old value to the new one. StopUpdateMoney pauses money tracking until
 * StartUpdateMoney is called.
 */
using UnityEngine;
using System.Collections;

public class PanelMyInfo : UIPopupPanel
{
	public UILabel labelName;
	public UITexture texProfile;
	public UILabel labelLevel;

	public UISprite spriteExp;
	public UITexture texFlag;

	public UILabel labelCash;
	public UILabel labelChip;

	public GameObject btnCash;
	public GameObject btnChip;
	public GameObject btnProfile;

	public GameObject PlusCashObject;
	public GameObject PlusChipObject;

	public Animation cashAnimationObject;
	public Animation chipAnimationObject;

	public string upAnimationName;
	public string downAnimationName;
	public string idleAnimationName;

	/// <summary>
	/// Duration, in seconds, passed to the cash and chip count coroutine.
	/// </summary>
	public const float chipAnimTime = 1.616f;
	public const int MaxStamina = 5;

	public GameObject nationalPlayer;

	public PanelMyInfoVSFriend panelMyInfoVSFriend;

	private void Awake()
	{
		UIEventListener.Get(btnCash).onClick = OnClickFunction;
		UIEventListener.Get(btnChip).onClick = OnClickFunction;
		UIEventListener.Get(btnProfile).onClick = OnClickFunction;
	}

	private void OnDisable()
	{
		// The handles are cleared alongside StopAllCoroutines, so StartNumberAnim does not try to
		// stop an already ended coroutine.
		m_pIEnumeratorChip = null;
		m_pIEnumeratorCash = null;
		StopAllCoroutines();
	}

	protected override void OnIn(bool isFirstCall)
	{
		StartUpdateMoney();

		// Taking the snapshot here means the next OnUpdate sees no difference, so opening the
		// panel sets the money labels without animation.
		m_lastChip=AccountManager.Instance.Chip;
		m_lastCash=AccountManager.Instance.Cash;

		SetLabel( m_lastChip, labelChip );
		SetLabel( m_lastCash, labelCash );

		chipAnimationObject.Play(idleAnimationName);
		cashAnimationObject.Play(idleAnimationName);

		UpdateProfile();
		UpdateLevel();

		// Reset after UpdateProfile set it, so OnUpdate redraws the profile once more when the
		// Facebook profile finishes loading.
		m_isFacebookProfileLoadComplete = false;

		nationalPlayer.SetActive(false);
	}

	/// <summary>
	/// The -1 values differ from any real level or experience, so the first UpdateLevel always
	/// draws.
	/// </summary>
	int m_lastLevel = -1;
	int m_lastExp = -1;

	long m_lastCash = -1;
	long m_lastChip = -1;
	int m_lastStamina = -1;

	int m_lastStaminaTime = 0;

	protected override void OnUpdate()
	{
		UpdateMoney();
		UpdateLevel();
		UpdateVSFriend();

		if (AccountManager.Instance.IsFacebookLogin && !m_isFacebookProfileLoadComplete && AccountManager.Instance.IsFacebookProfileLoadComplete)
			UpdateProfile();
	}

	protected override void OnFocus()
	{
		texProfile.mainTexture = AccountManager.Instance.ProfileTexture;
	}

	bool m_isFacebookProfileLoadComplete;
	void UpdateProfile() {
		labelName.text = UIUtility.SetLabelTextPossible(labelName, AccountManager.Instance.Name, AccountManager.Instance.UID);
		texProfile.mainTexture = AccountManager.Instance.ProfileTexture;

		texFlag.mainTexture = AccountInfoManager.LoadFlagTexture(AccountManager.Instance.CountryCode);

		m_isFacebookProfileLoadComplete = true;
	}

	bool m_isUpdateMoney;

	void UpdateMoney()
	{
		if( m_isUpdateMoney == false ) return;
		UpdateCashNow();
		UpdateChipNow();
	}

	void UpdateLevel()
	{
		if( AccountManager.Instance.Level != m_lastLevel ) {
			labelLevel.text = AccountManager.Instance.Level.ToString();
			m_lastLevel = AccountManager.Instance.Level;
		}
		if( m_lastExp != AccountManager.Instance.Exp ) {
			// The bar fills to Exp / MaxExp, clamped to 0–1. For example, 150 / 200 gives 0.75.
			spriteExp.fillAmount = Mathf.Clamp01((float)AccountManager.Instance.Exp / (float)AccountManager.Instance.MaxExp);
			m_lastExp = AccountManager.Instance.Exp;
		}
	}

	void UpdateVSFriend()
	{
		// The versus panel plays during a with-friend game, outside the friend menu mode, when an
		// opponent is known. Otherwise it is stopped; both calls happen only on a state change.
		if( GameManager.Instance.IsWithFriendGame() && (GameManager.Instance.CurrentGameMode != CommonDefine.GameMode.PlayWithFriendMenu) && PlayWithFriendManager.Instance.CurrentOpponentInfo != null )
		{
			if( panelMyInfoVSFriend.IsPlaying == false )
			{
				panelMyInfoVSFriend.Play();
			}
		}
		else
		{
			if( panelMyInfoVSFriend.IsPlaying == true )
			{
				panelMyInfoVSFriend.Stop();
			}
		}
	}

	void StartNumberAnim(long start, long end, Animation AnimationObject, UILabel label, ref IEnumerator _IEnumerator)
	{ 
		// The up animation plays when the value grows or stays the same, the down animation when
		// it shrinks, and idle is queued after either.
		AnimationObject.Play( (start <= end) ? upAnimationName : downAnimationName );
		AnimationObject.PlayQueued(idleAnimationName);
		// The earlier count coroutine is stopped so that two coroutines never write the same
		// label. Through ref, the caller's field keeps the new handle.
		if( _IEnumerator != null )
			StopCoroutine( _IEnumerator );

		_IEnumerator = UIUtility.ChipLabelAnim(label,0,chipAnimTime,start,end,true, null);
		StartCoroutine( _IEnumerator );
	}


	void SetLabel(long nValue, UILabel label)
	{
		label.text=Localization.Get("Number",nValue);
	}

	IEnumerator m_pIEnumeratorChip;
	IEnumerator m_pIEnumeratorCash;

	/// <summary>
	/// While paused, the labels and m_lastCash/m_lastChip stay as they were. After restarting, the
	/// next change animates from the last shown value to the current one.
	/// </summary>
	public void StartUpdateMoney()
	{
		m_isUpdateMoney=true;
	}

	public void StopUpdateMoney()
	{
		m_isUpdateMoney=false;
	}

	public void UpdateCashNow()
	{
		if( AccountManager.Instance.Cash != m_lastCash ) {
			// m_lastCash is updated after the animation starts, so the next change animates from
			// this value.
			StartNumberAnim(m_lastCash,AccountManager.Instance.Cash,cashAnimationObject,labelCash,ref m_pIEnumeratorCash);
			m_lastCash = AccountManager.Instance.Cash;
		}
	}

	public void UpdateChipNow()
	{
		if (AccountManager.Instance.Chip != m_lastChip) {
			StartNumberAnim(m_lastChip, AccountManager.Instance.Chip, chipAnimationObject, labelChip, ref m_pIEnumeratorChip);
			m_lastChip = AccountManager.Instance.Chip;
		}
	}

	void OnClickFunction(GameObject go)
	{
		if( go == btnCash )
		{
			ShopUI.Instance.OpenCashShop();
		}
		else if( go == btnChip )
		{
			ShopUI.Instance.OpenChipShop();
		}
		else if( go == btnProfile )
		{
			PopupUI.Instance.OpenMyProfilePopup();
		}
	}
}
