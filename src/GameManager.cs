/// <summary>
/// Holds the current game mode and UI mode, both Invalid until first changed; each change stores
/// the value as given, with no checks. IsWithFriendGame is true for either the friends game or its
/// menu mode.
/// </summary>
public class GameManager
{
	static GameManager s_instance = null;
	public static GameManager Instance
	{
		get
		{
			if (s_instance == null)
				s_instance = new GameManager();
			return s_instance;
		}
	}

	private CommonDefine.GameMode m_gameMode = CommonDefine.GameMode.Invalid;
	private CommonDefine.UIMode m_uiMode = CommonDefine.UIMode.Invalid;

	public CommonDefine.GameMode CurrentGameMode { get { return m_gameMode; } }
	public CommonDefine.UIMode CurrentUIMode { get { return m_uiMode; } }

	public void ChangeGameMode(CommonDefine.GameMode mode)
	{
		m_gameMode = mode;
	}

	public void ChangeUIMode(CommonDefine.UIMode mode)
	{
		m_uiMode = mode;
	}

	public bool IsWithFriendGame()
	{
		return m_gameMode == CommonDefine.GameMode.PlayWithFriends || m_gameMode == CommonDefine.GameMode.PlayWithFriendMenu;
	}
}
