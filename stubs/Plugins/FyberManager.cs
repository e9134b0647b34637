// Stand-in for the game's Fyber service wrapper (reward videos): a video plays to the end and reports on the next frame.
using System;
using System.Collections;
using UnityEngine;

public class FyberManager : MonoBehaviour
{
	private static FyberManager s_instance;

	private bool m_rewardCenterAvailable;
	private Action<bool> m_onError;

	// (reward key, skipped)
	public event Action<string, bool> eventBrandEngageResult;

	public static FyberManager Instance
	{
		get
		{
			if (s_instance == null)
			{
				GameObject go = new GameObject("FyberManager");
				DontDestroyOnLoad(go);
				s_instance = go.AddComponent<FyberManager>();
			}
			return s_instance;
		}
	}

	// Whether a screen that takes video rewards is open; videos are refused otherwise.
	public bool RewardCenterAvailable
	{
		get { return m_rewardCenterAvailable; }
		set { m_rewardCenterAvailable = value; }
	}

	// The delegate told (skipped = true) when a video cannot play.
	public void SetEventErrorDelegate(Action<bool> onError)
	{
		m_onError = onError;
	}

	public void RequestRewardVideo(string placement, int rewardAmount, string rewardType, string rewardId, Action<bool> onError)
	{
		m_onError = onError;
		if (!m_rewardCenterAvailable)
		{
			Debug.LogWarning("Fyber: no reward screen open, video " + placement + " refused");
			if (m_onError != null)
			{
				m_onError(true);
			}
			return;
		}
		Debug.Log("Fyber: playing video " + placement + " for " + rewardAmount + " " + rewardType + " " + rewardId);
		StartCoroutine(PlayVideo(rewardType));
	}

	private IEnumerator PlayVideo(string rewardKey)
	{
		yield return null;
		Debug.Log("Fyber: video watched to the end");
		if (eventBrandEngageResult != null)
		{
			eventBrandEngageResult(rewardKey, false);
		}
	}

	// Asks for currency earned in offers: there is none to pay.
	public void VirtualCurrencyRequest()
	{
		Debug.Log("Fyber: no virtual currency to pay");
	}
}
