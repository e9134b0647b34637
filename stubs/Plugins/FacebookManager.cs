// Stand-in for the game's Facebook service wrapper: sign-in succeeds; friends, names, pictures and invites come from the data file (FACEBOOK_DATA).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class FacebookManager : MonoBehaviour
{
	private static FacebookManager s_instance;

	private bool m_isLoggedIn;
	private bool m_isFriendListLoaded;
	private List<FacebookInvitableFriend> m_invitableFriendList = new List<FacebookInvitableFriend>();
	private List<FacebookInvitableFriend> m_loadedInvitableFriends = new List<FacebookInvitableFriend>();
	private Dictionary<string, string> m_userNames = new Dictionary<string, string>();		// facebook id -> name
	private Dictionary<string, string> m_inviteTokenIds = new Dictionary<string, string>();	// invite token -> facebook id
	private HashSet<string> m_invitedIds = new HashSet<string>();
	private int m_profileLoadCount;

	public static FacebookManager Instance
	{
		get
		{
			if (s_instance == null)
			{
				GameObject go = new GameObject("FacebookManager");
				DontDestroyOnLoad(go);
				s_instance = go.AddComponent<FacebookManager>();
			}
			return s_instance;
		}
	}

	public bool IsLoggedIn { get { return m_isLoggedIn; } }
	public bool IsFriendListLoaded { get { return m_isFriendListLoaded; } }
	public List<FacebookInvitableFriend> InvitableFriendList { get { return m_invitableFriendList; } }

	// The login dialog answers on the next frame; the friend list arrives on the frame after.
	public void Login(Action<bool> callback, bool loadFriendList)
	{
		StartCoroutine(LoginDialog(callback, loadFriendList));
	}

	private IEnumerator LoginDialog(Action<bool> callback, bool loadFriendList)
	{
		yield return null;
		if (!m_isLoggedIn)
		{
			LoadData();
			m_isLoggedIn = true;
			Debug.Log("Facebook: logged in");
		}
		if (callback != null)
		{
			callback(true);
		}

		if (loadFriendList && !m_isFriendListLoaded)
		{
			yield return null;
			m_invitableFriendList.AddRange(m_loadedInvitableFriends);
			m_isFriendListLoaded = true;
			Debug.Log("Facebook: " + m_invitableFriendList.Count + " invitable friends");
		}
	}

	private void LoadData()
	{
		string path = Environment.GetEnvironmentVariable("FACEBOOK_DATA");
		if (string.IsNullOrEmpty(path))
		{
			path = Path.Combine(AppContext.BaseDirectory, "StubData", "facebook.json");
		}
		Dictionary<string, object> data = (Dictionary<string, object>)MiniJSON.Json.Deserialize(File.ReadAllText(path));

		foreach (object o in (List<object>)data["friends"])
		{
			Dictionary<string, object> friend = (Dictionary<string, object>)o;
			m_userNames[(string)friend["id"]] = (string)friend["name"];
		}
		foreach (object o in (List<object>)data["invitableFriends"])
		{
			Dictionary<string, object> friend = (Dictionary<string, object>)o;
			string id = (string)friend["id"];
			string token = (string)friend["token"];
			string name = (string)friend["name"];
			string picture = (string)friend["picture"];
			m_userNames[id] = name;
			m_inviteTokenIds[token] = id;
			// A picture without a scheme is a file of the stand-in's data folder (StubData).
			if (picture.Length != 0 && !picture.Contains("://"))
			{
				picture = new Uri(Path.Combine(AppContext.BaseDirectory, "StubData") + Path.DirectorySeparatorChar).AbsoluteUri + picture;
			}
			m_loadedInvitableFriends.Add(new FacebookInvitableFriend(token, name, (bool)friend["isDefaultPicture"], picture));
		}
		foreach (object id in (List<object>)data["invited"])
		{
			m_invitedIds.Add((string)id);
		}
	}

	// Answers on the next frame with the tokens sent and the ids of the friends who had been invited before.
	public void InviteFriend(string message, string[] inviteTokens, Action<bool, string[], List<string>> callback)
	{
		StartCoroutine(InviteDialog(message, inviteTokens, callback));
	}

	private IEnumerator InviteDialog(string message, string[] inviteTokens, Action<bool, string[], List<string>> callback)
	{
		yield return null;
		List<string> overlapIds = new List<string>();
		if (m_isLoggedIn)
		{
			foreach (string token in inviteTokens)
			{
				string id;
				if (m_inviteTokenIds.TryGetValue(token, out id) && !m_invitedIds.Add(id))
				{
					overlapIds.Add(id);
				}
			}
			Debug.Log("Facebook: invited " + inviteTokens.Length + " friends: " + message);
			// The game server counts the friends invited for the first time.
			int newCount = inviteTokens.Length - overlapIds.Count;
			if (newCount > 0)
			{
				BKNetwork.Instance.NotifyFacebookInviteFriends(newCount);
			}
		}
		callback(m_isLoggedIn, inviteTokens, overlapIds);
	}

	// The names of the known ids, on the next frame.
	public void GetListUserName(List<string> facebookIds, Action<bool, List<string>> callback)
	{
		StartCoroutine(UserNames(new List<string>(facebookIds), callback));
	}

	private IEnumerator UserNames(List<string> facebookIds, Action<bool, List<string>> callback)
	{
		yield return null;
		List<string> names = new List<string>();
		foreach (string id in facebookIds)
		{
			string name;
			if (m_userNames.TryGetValue(id, out name))
			{
				names.Add(name);
			}
		}
		callback(m_isLoggedIn, names);
	}

	// A blank placeholder picture on the next frame, unless ClearUpdateProfileLoadInfo cancels it first.
	public void GetUserProfileTexture(string facebookId, Action<bool, Texture2D> callback)
	{
		StartCoroutine(ProfileTexture(facebookId, callback, m_profileLoadCount));
	}

	private IEnumerator ProfileTexture(string facebookId, Action<bool, Texture2D> callback, int loadCount)
	{
		yield return null;
		if (loadCount != m_profileLoadCount)
		{
			yield break;
		}
		Texture2D texture = new Texture2D(50, 50);
		texture.name = "profile_" + facebookId;
		callback(true, texture);
	}

	public void ClearUpdateProfileLoadInfo()
	{
		++m_profileLoadCount;
	}
}
