// Stand-in for the Tapjoy SDK (TapjoyUnity): connect, and placements whose content is the app's offer wall.
using System;
using System.Collections;
using UnityEngine;

namespace TapjoyUnity
{
	public static class Tapjoy
	{
		public delegate void OnConnectSuccessHandler();
		public delegate void OnConnectFailureHandler();

		public static event OnConnectSuccessHandler OnConnectSuccess;
		public static event OnConnectFailureHandler OnConnectFailure;

		public static bool IsConnected { get { return TapjoyComponent.Sdk.m_isConnected; } }

		// Connects on the next frame, then raises OnConnectSuccess.
		public static void Connect()
		{
			TapjoyComponent sdk = TapjoyComponent.Sdk;
			if (sdk.m_isConnected || sdk.m_isConnecting)
			{
				return;
			}
			sdk.m_isConnecting = true;
			TapjoyComponent.Later(() =>
			{
				sdk.m_isConnecting = false;
				sdk.m_isConnected = true;
				Debug.Log("Tapjoy: connected");
				if (OnConnectSuccess != null)
				{
					OnConnectSuccess();
				}
			});
		}

		public static void SetUserID(string userID)
		{
			Debug.Log("Tapjoy: user id " + userID);
		}
	}

	public class TJPlacement
	{
		public delegate void OnRequestSuccessHandler(TJPlacement placement);
		public delegate void OnRequestFailureHandler(TJPlacement placement, string error);
		public delegate void OnContentReadyHandler(TJPlacement placement);
		public delegate void OnContentShowHandler(TJPlacement placement);
		public delegate void OnContentDismissHandler(TJPlacement placement);

		public static event OnRequestSuccessHandler OnRequestSuccess;
		public static event OnRequestFailureHandler OnRequestFailure;
		public static event OnContentReadyHandler OnContentReady;
		public static event OnContentShowHandler OnContentShow;
		public static event OnContentDismissHandler OnContentDismiss;

		// The app's dashboard serves offer-wall content only.
		private const string cstContentKind = "Offerwall";

		private string m_name;
		private bool m_isContentAvailable;

		private TJPlacement(string name)
		{
			m_name = name;
		}

		public static TJPlacement CreatePlacement(string placementName)
		{
			Debug.Log("Tapjoy: new placement " + placementName);
			return new TJPlacement(placementName);
		}

		public string GetName()
		{
			return m_name;
		}

		public bool IsContentAvailable()
		{
			return m_isContentAvailable;
		}

		// Answers on the next frame: failure when not connected, else success (with content when the placement has any).
		public void RequestContent()
		{
			TapjoyComponent.Later(() =>
			{
				if (!Tapjoy.IsConnected)
				{
					if (OnRequestFailure != null)
					{
						OnRequestFailure(this, "Tapjoy is not connected");
					}
					return;
				}

				m_isContentAvailable = m_name.Contains(cstContentKind);
				Debug.Log("Tapjoy: placement " + m_name + (m_isContentAvailable ? " has content" : " has no content"));
				if (OnRequestSuccess != null)
				{
					OnRequestSuccess(this);
				}
				if (m_isContentAvailable && OnContentReady != null)
				{
					OnContentReady(this);
				}
			});
		}

		// Shows the content on the next frame; the player closes it on the frame after.
		public void ShowContent()
		{
			if (!m_isContentAvailable)
			{
				Debug.LogWarning("Tapjoy: placement " + m_name + " has no content to show");
				return;
			}
			m_isContentAvailable = false;
			TapjoyComponent.Later(() =>
			{
				Debug.Log("Tapjoy: showing " + m_name);
				if (OnContentShow != null)
				{
					OnContentShow(this);
				}
				TapjoyComponent.Later(() =>
				{
					Debug.Log("Tapjoy: closed " + m_name);
					if (OnContentDismiss != null)
					{
						OnContentDismiss(this);
					}
				});
			});
		}
	}

	// The SDK's scene object: holds the connection and runs its callbacks on the frames that follow.
	public class TapjoyComponent : MonoBehaviour
	{
		private static TapjoyComponent s_instance;

		internal bool m_isConnected;
		internal bool m_isConnecting;

		internal static TapjoyComponent Sdk
		{
			get
			{
				if (s_instance == null)
				{
					GameObject go = new GameObject("TapjoyUnity");
					DontDestroyOnLoad(go);
					s_instance = go.AddComponent<TapjoyComponent>();
				}
				return s_instance;
			}
		}

		internal static void Later(Action action)
		{
			Sdk.StartCoroutine(NextFrame(action));
		}

		private static IEnumerator NextFrame(Action action)
		{
			yield return null;
			action();
		}
	}
}
