// The weekly challenge, a screen this code does not hold: it opens as a notice.
public class WeeklyChallengeUI
{
	static WeeklyChallengeUI s_instance = null;
	public static WeeklyChallengeUI Instance
	{
		get
		{
			if (s_instance == null)
				s_instance = new WeeklyChallengeUI();
			return s_instance;
		}
	}

	// True once the challenge has been opened, which ends the tutorial's wait for it.
	public static bool _OpenTutorialChallenge = false;

	private PopupUI.Notice m_notice;

	public bool IsOpen { get { return PopupUI.Instance.IsOpen(m_notice); } }

	public void OpenWeeklyChallenge()
	{
		_OpenTutorialChallenge = true;
		m_notice = PopupUI.Instance.Open(Localization.Get("WeeklyChallengeUI_Title"), Localization.Get("WeeklyChallengeUI_Message"), null, null, false);
	}
}
