/*
 * Shows the friends screen as a plain notice through PopupUI and keeps it so that IsOpen and
 * CloseGameMatch can find it; the message names the current opponent when there is one.
 */
using System.Collections.Generic;

// Playing with friends, a screen this code does not hold: it opens as a notice.
public class PlayWithFriendsUI
{
	static PlayWithFriendsUI s_instance = null;
	public static PlayWithFriendsUI Instance
	{
		get
		{
			if (s_instance == null)
				s_instance = new PlayWithFriendsUI();
			return s_instance;
		}
	}

	private PopupUI.Notice m_notice;

	public bool IsOpen { get { return PopupUI.Instance.IsOpen(m_notice); } }

	public void OpenPlayWithFriends()
	{
		PlayWithFriendManager.OpponentInfo opponent = PlayWithFriendManager.Instance.CurrentOpponentInfo;
		string message = (opponent != null) ? Localization.Get("PlayWithFriendsUI_Match", opponent.name) : Localization.Get("PlayWithFriendsUI_Message");
		// PopupUI.Open returns the notice already waiting with the same text, so reopening before
		// it closes keeps a single entry.
		m_notice = PopupUI.Instance.Open(Localization.Get("PlayWithFriendsUI_Title"), message, null, null, false);
	}

	public void CloseGameMatch()
	{
		PopupUI.Instance.Close(m_notice);
		m_notice = null;
	}

	public static void GetOverlapInviteUserName(bool success, List<string> names)
	{
		// The touch guard is closed on failure too; only success lists the names.
		PopupUI.Instance.CloseTouchDefence();

		if (success)
			PopupUI.Instance.OpenAlreadyInvitedFriendsList(names);
	}
}
