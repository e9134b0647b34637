/*
 * ReadyFriendBattle replaces the opponent and clears the cancelled one; CancelFriendBattle moves
 * the current opponent into the cancelled slot and clears the received flag.
 */
using UnityEngine;

// The one-on-one battle with a friend: the current opponent, and the last cancelled one for a rematch.
public class PlayWithFriendManager
{
	public class OpponentInfo
	{
		public string uid;
		public int pid;
		public string name;
		public string facebookId;
		public string countryCode;
		public bool isFacebookLogin;
	}

	static PlayWithFriendManager s_instance = null;

	public static PlayWithFriendManager Instance
	{
		get
		{
			if (s_instance == null)
			{
				s_instance = new PlayWithFriendManager();
			}
			return s_instance;
		}
	}

	private OpponentInfo m_currentOpponentInfo = null;
	private OpponentInfo m_cancelOpponentInfo = null;
	/// <summary>
	/// Set only by ReadyFriendBattle and cleared by CancelFriendBattle.
	/// </summary>
	private bool m_isRecieved = false;

	public OpponentInfo CurrentOpponentInfo { get { return m_currentOpponentInfo; } }
	public OpponentInfo CancelOpponentInfo { get { return m_cancelOpponentInfo; } }
	// True while a battle the friend asked for is waiting.
	public bool IsRecieved { get { return m_isRecieved; } }

	public void ReadyFriendBattle(string uid, int pid, string name, string facebookId, string countryCode, bool isRecieved)
	{
		m_currentOpponentInfo = new OpponentInfo();
		m_currentOpponentInfo.uid = uid;
		m_currentOpponentInfo.pid = pid;
		m_currentOpponentInfo.name = name;
		m_currentOpponentInfo.facebookId = facebookId;
		m_currentOpponentInfo.countryCode = countryCode;
		// A null or empty Facebook id counts as not logged in through Facebook.
		m_currentOpponentInfo.isFacebookLogin = !string.IsNullOrEmpty(facebookId);
		m_cancelOpponentInfo = null;
		m_isRecieved = isRecieved;
		Debug.Log("PlayWithFriendManager: ready battle with " + name);
	}

	public void CancelFriendBattle()
	{
		// With no current opponent, the earlier cancelled one is kept, but the received flag is
		// still cleared.
		if (m_currentOpponentInfo != null)
		{
			Debug.Log("PlayWithFriendManager: battle with " + m_currentOpponentInfo.name + " cancelled");
			// The same object is moved, not copied: CancelOpponentInfo now returns what
			// CurrentOpponentInfo returned, and CurrentOpponentInfo becomes null.
			m_cancelOpponentInfo = m_currentOpponentInfo;
			m_currentOpponentInfo = null;
		}
		m_isRecieved = false;
	}
}
