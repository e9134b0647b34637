/*
 * Exposes the logged-in player's account from two records held by one shared instance. BKNetwork
 * swaps both in at login and writes chips, cash, invite counts and collect time from later
 * answers, while screens read the getters. Before the first SetAccountInfo the records are empty
 * objects, so strings read null and numbers zero. The Facebook picture is fetched lazily, and
 * ProfileTexture falls back to the default picture until it arrives.
 */
using System;
using UnityEngine;
using BKNetworkFrameworkCS;

// The player's account as the game server sent it at login, kept current by later answers and by
// the game's own changes. Times are server times; remaining seconds count from
// BKNetwork.ServerTime.
public class AccountManager
{
	static AccountManager s_instance = null;

	public static AccountManager Instance
	{
		get
		{
			if (s_instance == null)
			{
				s_instance = new AccountManager();
			}
			return s_instance;
		}
	}

	/// <summary>
	/// SetAccountInfo keeps the objects it is given, and the setters below write straight into
	/// them.
	/// </summary>
	private CActorInfo m_info = new CActorInfo();
	private CActorInfo_Extra m_extra = new CActorInfo_Extra();
	/// <summary>
	/// Set before the request and never cleared, so the picture is asked for at most once per
	/// instance, even when that request fails.
	/// </summary>
	private bool m_isProfileRequested = false;
	private Texture2D m_facebookProfileTexture = null;

	public void SetAccountInfo(CActorInfo info, CActorInfo_Extra extra)
	{
		m_info = info;
		m_extra = extra;
	}

	public void SetCollectTime(DateTime collectTime)
	{
		// Only the collect time changes; BKNetwork sets the chip count separately from the same
		// answer.
		m_extra.CollectTime = collectTime;
	}

	public string UID { get { return m_info.UID; } }
	public int PID { get { return m_info.PID; } }
	public string Name { get { return m_info.Name; } }
	public string CountryCode { get { return m_info.CountryCode; } }
	public int Level { get { return m_info.Level; } }
	public int Exp { get { return m_info.Exp; } }
	public int MaxExp { get { return m_info.MaxExp; } }
	public long Cash { get { return m_info.Cash; } set { m_info.Cash = value; } }
	public long Chip { get { return m_info.Chip; } set { m_info.Chip = value; } }
	public int Stamina { get { return m_info.Stamina; } }
	public bool IsFacebookAccount { get { return m_info.IsFacebookAccount; } }
	public int GamePlayCount { get { return m_info.GamePlayCount; } }
	public int AllGamePlayCount { get { return m_info.AllGamePlayCount; } }
	public int GameWinCount { get { return m_info.GameWinCount; } }
	public int ConnectCount { get { return m_info.ConnectCount; } }

	public bool IsNewInstaller { get { return m_extra.IsNewInstaller; } }
	public bool IsNewUser { get { return m_extra.IsNewUser; } }
	public bool ClearBeginnerTutorial { get { return m_extra.ClearBeginnerTutorial; } }
	public bool IsTutorialWin { get { return m_extra.IsTutorialWin; } }
	public bool IsOpenedSlotMachine { get { return m_extra.IsOpenedSlotMachine; } }
	public bool IsDeliberate { get { return m_extra.IsDeliberate; } }
	public bool CanPlayAttendance { get { return m_extra.CanPlayAttendance; } }
	public bool CanPlayFreeSlotMachine { get { return m_extra.CanPlayFreeSlotMachine; } set { m_extra.CanPlayFreeSlotMachine = value; } }
	public bool IsViewOfferForTapjoy { get { return m_extra.IsViewOfferForTapjoy; } }
	public bool IsViewOfferForSuperSonic { get { return m_extra.IsViewOfferForSuperSonic; } }
	public int InviteFriendCount { get { return m_extra.InviteFriendCount; } set { m_extra.InviteFriendCount = value; } }
	public int DailyInviteCnt { get { return m_extra.DailyInviteCnt; } set { m_extra.DailyInviteCnt = value; } }
	public int MinigamePlayPossibleCount { get { return m_extra.MinigamePlayPossibleCount; } }
	public int MinigameRoulettePossibleCount { get { return m_extra.MinigameRoulettePossibleCount; } }
	public int MinigameJackpotKingPossibleCount { get { return m_extra.MinigameJackpotKingPossibleCount; } }
	public int MinigameRushPossibleCount { get { return m_extra.MinigameRushPossibleCount; } }

	// The server time at which the next free slot machine play opens.
	public DateTime RemainFreeSlotMachineTime { get { return m_extra.FreeSlotMachineTime; } }

	// Chips can be collected once the collect cool time has passed.
	public bool IsInCollectTime { get { return BKNetwork.Instance.ServerTime >= m_extra.CollectTime; } }
	/// <summary>
	/// Example: collect time 12:00:30 at server time 12:00:00 gives 30 seconds. Once that time has
	/// passed the value turns negative while IsInCollectTime reads true; the stamina timer below
	/// counts the same way.
	/// </summary>
	public float RemainCollectTime { get { return (float)(m_extra.CollectTime - BKNetwork.Instance.ServerTime).TotalSeconds; } }

	// Seconds until the next stamina point.
	public float RemainStaminaChargeTime { get { return (float)(m_info.StaminaChargeTime - BKNetwork.Instance.ServerTime).TotalSeconds; } }

	public bool IsFacebookLogin { get { return FacebookManager.Instance.IsLoggedIn; } }

	// The Facebook picture is asked for the first time this is read after the Facebook login.
	public bool IsFacebookProfileLoadComplete
	{
		get
		{
			// Reading this property sends the request as a side effect once the Facebook login is
			// up; it reads false until OnProfileTexture stores a texture.
			if (!m_isProfileRequested && IsFacebookLogin)
			{
				m_isProfileRequested = true;
				FacebookManager.Instance.GetUserProfileTexture(m_info.FacebookID, OnProfileTexture);
			}
			return m_facebookProfileTexture != null;
		}
	}

	public Texture ProfileTexture
	{
		get { return m_facebookProfileTexture != null ? m_facebookProfileTexture : AccountInfoManager.Instance.DefaultProfileTexture; }
	}

	private void OnProfileTexture(bool success, Texture2D texture)
	{
		// A failed load leaves the texture null, and because the request flag stays set, no second
		// request follows.
		if (success)
			m_facebookProfileTexture = texture;
	}
}
