using UnityEngine;
using System;

// Jackpot King, a mini-game this code does not hold: it opens as a notice.
public class JackpotKingUI
{
	static JackpotKingUI s_instance = null;
	public static JackpotKingUI Instance
	{
		get
		{
			if (s_instance == null)
				s_instance = new JackpotKingUI();
			return s_instance;
		}
	}

	// Set from the server at login: a replay can be bought with an ad view.
	public static bool _bIsViewADForJackpotKing;

	// Server time when the plays are refilled; set from the server at login.
	public DateTime RefreshJackpotKingPlayTime { get; set; }

	public AudioClip m_BgmAudioClip;

	public void OpenJackpotKing()
	{
		GameManager.Instance.ChangeGameMode(CommonDefine.GameMode.MinigameJackpotKing);
		PopupUI.Instance.OpenNotice(Localization.Get("JackpotKingUI_Title"), Localization.Get("JackpotKingUI_Message", AccountManager.Instance.MinigameJackpotKingPossibleCount), BackBtnClick, null);
	}

	// Back to the mini-games menu.
	void BackBtnClick()
	{
		GameManager.Instance.ChangeGameMode(CommonDefine.GameMode.MiniGame);
		PhaseMainmenu.SetState(PhaseMainmenu.State.Minigame);
	}
}
