using UnityEngine;

// The game's start: makes what the first scene holds, shows the CI logo while the game
// initialises, then the CI hands over to the title phase.
public static class SceneStart
{
	private const string playerpref_language = "language";

	public static void Load()
	{
		new GameObject("BKNetwork").AddComponent<BKNetwork>();
		new GameObject("AudioManager").AddComponent<AudioManager>();
		new GameObject("GameGoliath").AddComponent<GameGoliath>();
		new GameObject("AdManager").AddComponent<AdManager>();
		new GameObject("PushManager").AddComponent<PushManager>();
		new GameObject("UIPopupPanelManager").AddComponent<UIPopupPanelManager>();
		new GameObject("PrefabManager").AddComponent<PrefabManager>();
		PhaseManager phaseManager = new GameObject("PhaseManager").AddComponent<PhaseManager>();

		// The scene gives the main menu phase its one main menu panel.
		PhaseMainmenu mainmenu = phaseManager.GetPhase<PhaseMainmenu>(CommonDefine.Phase.Mainmenu);
		if (mainmenu.panelMainMenu != null)
			Object.DestroyImmediate(mainmenu.panelMainMenu.gameObject);
		if (mainmenu.panelMainMenuPrev != null)
			Object.DestroyImmediate(mainmenu.panelMainMenuPrev.gameObject);
		mainmenu.panelMainMenu = PrefabManager.Instance.panelMainMenu;
		mainmenu.panelMainMenuPrev = null;

		UIPopupPanelManager.Play(PrefabManager.Instance.panelCI);
		Initialize();
		PrefabManager.Instance.panelCI.FinishedPhaseInitialize();
	}

	// The texts in the player's language, the tables, the A/B test definitions.
	static void Initialize()
	{
		Localization.language = PlayerPrefs.GetString(playerpref_language, Localization.language);

		object[] tables = { ShardConfigInfo.Instance, RouletteInfoManager.Instance, ShopInfoManager.Instance, MainMenuBadgeManager.Instance, AccountRewardManager.Instance };
		Debug.Log("SceneStart: " + tables.Length + " tables loaded");

		LibraInfoManager.Instance.Load();
	}
}
