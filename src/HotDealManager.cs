/*
 * Shows the open hot deal as a notice, at most once per deal id for the life of this instance; the
 * location only appears in the log.
 */
using System.Collections.Generic;
using UnityEngine;

// Offers the hot deal open now (the "hotDeals" list of Resources/Events.json), once a session.
public class HotDealManager
{
	static HotDealManager s_instance = null;

	public static HotDealManager Instance
	{
		get
		{
			if (s_instance == null)
			{
				s_instance = new HotDealManager();
			}
			return s_instance;
		}
	}

	private HashSet<string> m_shownDeals = new HashSet<string>();

	public void Play(CommonDefine.HotDealShowLocation location)
	{
		Offer(location.ToString());
	}

	public void PlayMainmenu()
	{
		Offer("Mainmenu");
	}

	private void Offer(string location)
	{
		Dictionary<string, object> deal = PopupUI.Instance.FindOpenEvent("hotDeals");
		// HashSet.Add returns false for an id already shown, so a repeat call returns here; a new
		// deal with another id still shows.
		if (deal == null || !m_shownDeals.Add(deal["id"].ToString()))
		{
			return;
		}

		Debug.Log("HotDealManager: hot deal " + deal["id"] + " at " + location);
		PopupUI.Instance.OpenNotice(Localization.Get((string)deal["title"]), Localization.Get((string)deal["message"]));
	}
}
