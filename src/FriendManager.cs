using System.Collections.Generic;
using UnityEngine;

public class FriendManager
{
	static FriendManager s_instance = null;

	public static FriendManager Instance
	{
		get
		{
			if (s_instance == null)
			{
				s_instance = new FriendManager();
			}
			return s_instance;
		}
	}

	// Friends who left a message while the user was offline (the server's NotifyAbsentMessageFriend).
	private List<string> m_absentFriends = new List<string>();

	public void AddAbsentMessage(string friendName)
	{
		m_absentFriends.Add(friendName);
	}

	// Shows the friends who called while the user was offline; false when there were none.
	public bool OfflineFriendAlarm()
	{
		if (m_absentFriends.Count == 0)
		{
			return false;
		}

		PopupUI.Instance.OpenNotice(Localization.Get("OfflineFriendAlarm_Title"), Localization.Get("OfflineFriendAlarm_Msg", string.Join(", ", m_absentFriends)));
		m_absentFriends.Clear();
		return true;
	}
}
