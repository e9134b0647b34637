// A friend's challenge, a screen this code does not hold: it asks in a notice.
public class ChallengeUI
{
	static ChallengeUI s_instance = null;
	public static ChallengeUI Instance
	{
		get
		{
			if (s_instance == null)
				s_instance = new ChallengeUI();
			return s_instance;
		}
	}

	private PopupUI.Notice m_notice;

	public bool IsOpen { get { return PopupUI.Instance.IsOpen(m_notice); } }

	// Yes plays the friend on the stage select; no cancels the battle.
	public void Open()
	{
		PlayWithFriendManager.OpponentInfo opponent = PlayWithFriendManager.Instance.CurrentOpponentInfo;
		string name = (opponent != null) ? opponent.name : string.Empty;
		m_notice = PopupUI.Instance.Open(Localization.Get("ChallengeUI_Title"), Localization.Get("ChallengeUI_Message", name), OnAccept, PlayWithFriendManager.Instance.CancelFriendBattle, true);
	}

	void OnAccept()
	{
		GameManager.Instance.ChangeGameMode(CommonDefine.GameMode.PlayWithFriends);
		PhaseMainmenu.SetState(PhaseMainmenu.State.StageSelect);
	}
}
