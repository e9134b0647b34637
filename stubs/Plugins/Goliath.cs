// Stand-in for the Goliath analytics SDK (Mit_Goliath_Native): keeps the user and session ids and writes each event as JSON to the game's log.
using System.Collections.Generic;
using UnityEngine;

namespace Mit_Goliath_Native
{
	public class GoliathManager : MonoBehaviour
	{
		private const string cstPlatform = "android";

		private string m_userId;
		private string m_sessionId;
		private bool m_isStarted;

		protected void Awake()
		{
			m_userId = string.Empty;
			m_sessionId = string.Empty;
			m_isStarted = false;
		}

		public void GoliathStart()
		{
			m_isStarted = true;
			Debug.Log("Goliath: started on " + GetPlatform());
		}

		public string GetPlatform()
		{
			return cstPlatform;
		}

		public void SetUserId(string userId)
		{
			m_userId = userId;
		}

		public void SetSessionId(string sessionId)
		{
			m_sessionId = sessionId;
		}

		public void PostClientInitEvent(string facebookId, string facebookBusinessId, string userId, string sessionId)
		{
			Dictionary<string, object> parameters = new Dictionary<string, object>()
			{
				{ "facebook_id", facebookId },
				{ "facebook_business_id", facebookBusinessId },
				{ "user_id", userId },
				{ "session_id", sessionId },
			};
			PostEvent("client_init", parameters);
		}

		public void PostEvent(string eventName, Dictionary<string, object> parameters)
		{
			if (!m_isStarted)
			{
				Debug.LogWarning("Goliath: not started, event " + eventName + " dropped");
				return;
			}
			Dictionary<string, object> body = new Dictionary<string, object>()
			{
				{ "event", eventName },
				{ "user_id", m_userId },
				{ "session_id", m_sessionId },
				{ "parameters", parameters },
			};
			Debug.Log("Goliath event: " + MiniJSON.Json.Serialize(body));
		}
	}
}

namespace Mit_Goliath_Native.Utils
{
	public static class GoliathIds
	{
		public const string Param_platform = "platform";
		public const string Param_country = "country";
		public const string Param_client_version = "client_version";
		public const string Param_login_type = "login_type";
		public const string Param_session_lenght = "session_length";
	}
}
