// Stand-in for the Prime31 Twitter plugin and its JsonArray: the player signs in at once and posts succeed.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Prime31
{
	public class JsonArray : List<object>
	{
	}

	public static class TwitterManager
	{
		public static event Action<string> loginSucceededEvent;
		public static event Action<string> requestDidFailEvent;
		public static event Action<object> requestDidFinishEvent;

		internal static void OnLoginSucceeded(string username)
		{
			if (loginSucceededEvent != null)
			{
				loginSucceededEvent(username);
			}
		}

		internal static void OnRequestFailed(string error)
		{
			if (requestDidFailEvent != null)
			{
				requestDidFailEvent(error);
			}
		}

		internal static void OnRequestFinished(object result)
		{
			if (requestDidFinishEvent != null)
			{
				requestDidFinishEvent(result);
			}
		}
	}

	public static class TwitterAndroid
	{
		private const string cstUsername = "player";

		private static bool s_isLoggedIn;

		public static bool isLoggedIn()
		{
			return s_isLoggedIn;
		}

		public static void showLoginDialog(bool useExternalBrowserForAuthentication)
		{
			s_isLoggedIn = true;
			Debug.Log("Twitter: logged in as " + cstUsername);
			// Events fire within the call here, while the Prime31 plugin raises them later from
			// native callbacks.
			TwitterManager.OnLoginSucceeded(cstUsername);
		}

		public static void postStatusUpdate(string status)
		{
			if (!s_isLoggedIn)
			{
				TwitterManager.OnRequestFailed("not logged in");
				return;
			}
			Debug.Log("Twitter: posted \"" + status + "\"");
			TwitterManager.OnRequestFinished(new Dictionary<string, object> { { "text", status }, { "user", cstUsername } });
		}
	}
}
