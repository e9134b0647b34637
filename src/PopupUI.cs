/*
 * A list holds the queued notices; only its head plays on the shared panel, and the panel's close
 * callback removes the head, runs its OK or cancel action and plays the next. Event popups read
 * lists from the events file through FindOpenEvent, which picks the first entry whose time window
 * holds the server time.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Globalization;

// Opens the game's popups. The screens this code does not hold open the shared notice popup,
// one at a time, in the order asked.
public class PopupUI
{
	/// <summary>
	/// One queued popup: its text, whether Cancel shows, and the action for each button; either
	/// action may be null.
	/// </summary>
	public class Notice
	{
		public string title;
		public string message;
		public bool isQuestion;
		public Action onOk;
		public Action onCancel;
	}

	static PopupUI s_instance = null;
	public static PopupUI Instance
	{
		get
		{
			if (s_instance == null)
				s_instance = new PopupUI();
			return s_instance;
		}
	}

	// The first one is the notice showing.
	private List<Notice> m_notices = new List<Notice>();
	private Dictionary<string, object> m_events;
	private bool m_isMainEventShown = false;

	public PanelPopupNotice panelPopupNotice { get { return PrefabManager.Instance.panelPopupNotice; } }

	// A notice already waiting with the same text is not asked twice.
	public Notice Open(string title, string message, Action onOk, Action onCancel, bool isQuestion)
	{
		// Matching is on title and message only, so the same text with other callbacks keeps the
		// first notice's callbacks.
		Notice notice = m_notices.Find(n => n.title == title && n.message == message);
		if (notice != null)
			return notice;

		notice = new Notice();
		notice.title = title;
		notice.message = message;
		notice.isQuestion = isQuestion;
		notice.onOk = onOk;
		notice.onCancel = onCancel;

		m_notices.Add(notice);
		// Plays only when the queue was empty; otherwise the notice waits until those ahead of it
		// close.
		if (m_notices.Count == 1)
			ShowNext();
		return notice;
	}

	public bool IsOpen(Notice notice)
	{
		return notice != null && m_notices.Contains(notice);
	}

	public void Close(Notice notice)
	{
		int index = m_notices.IndexOf(notice);
		if (index < 0)
			return;

		m_notices.RemoveAt(index);
		// Only the head is on screen, so only closing it hides the panel and plays the next; a
		// waiting notice is just dropped.
		if (index == 0)
		{
			panelPopupNotice.Out();
			ShowNext();
		}
	}

	void ShowNext()
	{
		if (m_notices.Count == 0)
			return;

		Notice notice = m_notices[0];
		panelPopupNotice.Play(notice.title, notice.message, notice.isQuestion, OnNoticeClose);
	}

	void OnNoticeClose(bool isOk)
	{
		Notice notice = m_notices[0];
		// Removed before the callback runs, so a notice the callback opens lands in an empty queue
		// and plays at once. With [A], OK on A empties the queue, A's action opens B, B plays, the
		// panel is active, and ShowNext is skipped.
		m_notices.RemoveAt(0);

		Action callback = isOk ? notice.onOk : notice.onCancel;
		if (callback != null)
			callback();

		// A callback may have opened the next one already.
		if (!panelPopupNotice._activeSelf)
			ShowNext();
	}

	Notice OpenKey(string key, params object[] args)
	{
		// A key such as "PopupUI_Rate" reads "PopupUI_Rate_Title" and "PopupUI_Rate_Message", with
		// the arguments going to the message.
		return Open(Localization.Get(key + "_Title"), Localization.Get(key + "_Message", args), null, null, false);
	}

	public void OpenNotice(string title, string message, Action onOk = null, Action onCancel = null)
	{
		// Cancel shows only when a cancel action is given.
		Open(title, message, onOk, onCancel, onCancel != null);
	}

	public void OpenQuestion(string title, string message, Action onYes, Action onNo)
	{
		Open(title, message, onYes, onNo, true);
	}

	public void OpenQuitGame(Action onQuit)
	{
		OpenQuestion(Localization.Get("PopupUI_QuitGame_Title"), Localization.Get("PopupUI_QuitGame_Message"), onQuit, null);
	}

	public void OpenAttend()
	{
		OpenKey("PopupUI_Attend");
	}

	public void OpenFacebookLoginAd()
	{
		OpenKey("PopupUI_FacebookLoginAd");
	}

	public void OpenMaxInvite()
	{
		OpenKey("PopupUI_MaxInvite");
	}

	public void OpenAlreadyInvitedFriendsList(List<string> names)
	{
		OpenKey("PopupUI_AlreadyInvited", string.Join(", ", names));
	}

	public void OpenMyProfilePopup()
	{
		OpenKey("PopupUI_MyProfile", AccountManager.Instance.Name, AccountManager.Instance.Level, AccountManager.Instance.UID);
	}

	public void OpenRatePopup()
	{
		OpenKey("PopupUI_Rate");
	}

	public void OpenTotalRanking(int tab)
	{
		OpenKey("PopupUI_TotalRanking", tab);
	}

	public void OpenPopupPurchasesSuccessItem(CashShopInfo info, bool isRestore)
	{
		OpenKey(isRestore ? "PopupUI_PurchaseRestored" : "PopupUI_PurchaseSuccess", info.name);
	}

	// The main event shows once a session while one is open.
	public bool CanOpenMainEventPopup
	{
		get { return !m_isMainEventShown && FindOpenEvent("mainEvents") != null; }
	}

	public void OpenPopupMainEvent()
	{
		// Expects an open main event, as CanOpenMainEventPopup checks; the flag is set before
		// opening, so later checks in this session are false.
		Dictionary<string, object> mainEvent = FindOpenEvent("mainEvents");
		m_isMainEventShown = true;
		Open(Localization.Get((string)mainEvent["title"]), Localization.Get((string)mainEvent["message"]), null, null, false);
	}

	// Yes answers the survey; no asks again on a later visit.
	public void OpenPopupSurveyEvent()
	{
		// Expects a valid survey, as IsValidSurvey checks.
		Dictionary<string, object> survey = PanelPopupSurveyEvent.GetValidSurvey();
		OpenQuestion(Localization.Get((string)survey["title"]), Localization.Get((string)survey["message"]), () => PanelPopupSurveyEvent.SetAnswered(survey), null);
	}

	public void OpenTouchDefence(float time)
	{
		UIPopupPanelManager.Instance.OpenTouchDefence(time);
	}

	public void CloseTouchDefence()
	{
		UIPopupPanelManager.Instance.CloseTouchDefence();
	}

	// The first event of the list in Resources/Events.json that is open at the server time.
	public Dictionary<string, object> FindOpenEvent(string listName)
	{
		if (m_events == null)
			m_events = (Dictionary<string, object>)MiniJSON.Json.Deserialize(Resources.Load<TextAsset>("Events").text);

		object list;
		if (!m_events.TryGetValue(listName, out list))
			return null;

		DateTime now = BKNetwork.Instance.ServerTime;
		foreach (object item in (List<object>)list)
		{
			Dictionary<string, object> ev = (Dictionary<string, object>)item;
			DateTime start = DateTime.Parse((string)ev["start"], CultureInfo.InvariantCulture);
			DateTime end = DateTime.Parse((string)ev["end"], CultureInfo.InvariantCulture);
			// The window includes start and excludes end: an event from 10:00 to 12:00 is open at
			// 10:00 and closed at 12:00. Times are parsed with the invariant culture, so the
			// device locale does not matter.
			if (start <= now && now < end)
				return ev;
		}
		return null;
	}
}
