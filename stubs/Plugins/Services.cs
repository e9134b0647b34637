// Stand-in for the game's wrappers of billing (InAppManager), the phone's local notifications (AlarmControl) and the cross-promotion banner.
using System.Collections.Generic;
using UnityEngine;

// Billing: nothing is paid, so there is no purchase to restore unless a test sets one.
public class InAppManager
{
	private static InAppManager s_instance;

	private string m_restoreProductID = string.Empty;

	public static InAppManager Instance
	{
		get
		{
			if (s_instance == null)
			{
				s_instance = new InAppManager();
			}
			return s_instance;
		}
	}

	public string RestoreProductID
	{
		get { return m_restoreProductID; }
		set { m_restoreProductID = value; }
	}
}

public static class AlarmControl
{
	private static readonly HashSet<int> s_ids = new HashSet<int>();

	// A notification with the same id replaces the earlier one, as on the phone.
	public static void LocalNotification(int delaySeconds, string ticker, string message, int id)
	{
		s_ids.Add(id);
		Debug.Log("Local notification " + id + " in " + delaySeconds + "s: " + ticker + ": " + message);
	}

	public static void CancelLocalNotification()
	{
		Debug.Log("Local notifications cancelled: " + s_ids.Count);
		s_ids.Clear();
	}
}

public class CrossPromotionManager
{
	private static CrossPromotionManager s_instance;

	private bool m_isBannerOpen;

	public static CrossPromotionManager Instance
	{
		get
		{
			if (s_instance == null)
			{
				s_instance = new CrossPromotionManager();
			}
			return s_instance;
		}
	}

	public void OpenBanner()
	{
		if (m_isBannerOpen)
		{
			return;
		}
		m_isBannerOpen = true;
		Debug.Log("Cross promotion: banner shown");
	}
}
