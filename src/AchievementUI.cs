// Achievement banners and popups, held back while a screen asks.
public class AchievementUI
{
	static AchievementUI s_instance = null;
	public static AchievementUI Instance
	{
		get
		{
			if (s_instance == null)
				s_instance = new AchievementUI();
			return s_instance;
		}
	}

	private bool m_canShowBanner = true;
	private bool m_canShowPopup = true;

	public void CanShowBanner(bool canShow)
	{
		m_canShowBanner = canShow;
	}

	public void CanShowPopup(bool canShow)
	{
		m_canShowPopup = canShow;
	}
}
