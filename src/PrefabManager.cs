/*
 * Builds every UI panel at startup and keeps each one as a property of a single instance. Awake
 * first makes each panel as an inactive root object, named after its type or an explicit name,
 * with a component of the panel's type. It then moves named children under their parents with
 * Nest, adds components to some of the moved objects, adds close buttons and sets the fixed notice
 * texts. These later steps look panels up through the properties, so they must run after every
 * Make call. Other code reaches the panels through Instance.
 */
using UnityEngine;

// Makes the panels from the prefab data; each is a root object named after its panel.
public class PrefabManager : MonoBehaviour
{
	/// <summary>
	/// Stays null until Awake runs, so Instance cannot be read before this component has been
	/// added.
	/// </summary>
	static PrefabManager s_instance = null;
	public static PrefabManager Instance { get { return s_instance; } }

	public PanelCI panelCI { get; private set; }
	public PanelTitle panelTitle { get; private set; }
	public PanelMainMenu panelMainMenu { get; private set; }
	public PanelMyInfo panelTopMenu { get; private set; }
	public PanelBtnOption panelBottomMenu { get; private set; }
	public PanelBtnBack panelBtnBack { get; private set; }
	public PanelStageSelect panelStageSelect { get; private set; }
	public PanelTrickShotStageSelect panelTrickShotStageSelect { get; private set; }
	public PanelTournamentStageSelect panelTournamentStageSelect { get; private set; }
	public PanelQuickFireStageSelect panelQuickFireStageSelect { get; private set; }
	public PanelStageSelectArrow panelStageSelectArrow { get; private set; }
	public PanelMiniGameIcon panelMiniGameIcon { get; private set; }
	public UIPopupPanel panelFacebookIcon { get; private set; }
	public UIPopupPanel panelMyRank { get; private set; }
	public UIPopupPanel panelMyRankStage { get; private set; }
	public UIPopupPanel panelEquipmentIcon { get; private set; }
	public UIPopupPanel panelNewUpdateIcon { get; private set; }
	public PanelMiniGamesMenu panelMiniGamesMenu { get; private set; }
	public PanelRoulette panelRoulette { get; private set; }
	public PanelBowlingRush panelBowlingRush { get; private set; }
	public PanelPopupNotice panelBowlingRushInfo { get; private set; }
	public PanelPopupNotice panelBowlingRushLastWeekResult { get; private set; }
	public PanelPopupRewardCenter panelPopupRewardCenter { get; private set; }
	public PanelPopupWhyWait panelPopupWhyWait { get; private set; }
	public PanelPopupShopBack panelPopupShopBack { get; private set; }
	public PanelPopupNotice panelPopupNotice { get; private set; }

	// Child, parent: the reward center's buttons in their slots and rows, the rows in the tabs.
	static readonly string[] rewardCenterLayout =
	{
		"btnCollect", "slotCollect", "labelCollectChip", "slotCollect", "labelNewCollectChip", "slotCollect", "animCollect", "slotCollect",
		"labelWatchVideo", "slotWatchVideo", "labelTwitterLogin", "slotTwitterLogin", "btnWatchVideo", "slotWatchVideo", "btnTwitterLogin", "slotTwitterLogin",
		"btnWatchVideoSizeUp", "slotWatchVideoSizeUp", "btnWatchVideoGutter", "slotWatchVideoGutter",
		"btnWatchVideoDiamond", "slotWatchVideoDiamond", "btnCashOfferwall", "rowCashOfferwall", "btnChipOfferwall", "rowChipOfferwall",
		"slotCollect", "getFreeChipsUiGrid", "slotWatchVideo", "getFreeChipsUiGrid", "slotTwitterLogin", "getFreeChipsUiGrid",
		"slotWatchVideoSizeUp", "getFreeChipsUiGrid", "slotWatchVideoGutter", "getFreeChipsUiGrid", "slotWatchVideoDiamond", "getFreeChipsUiGrid",
		"rowCashOfferwall", "getFreeChipsUiGrid", "rowChipOfferwall", "getFreeChipsUiGrid", "getFreeChipsUiGrid", "goFreeChipsBottom",
		"btnAllFriendInvite", "rowAllFriendInvite", "friendOriginalSlot", "friendUiGrid",
		"labelInviteMsg", "goInviteFriendsBottom", "btnFacebookLogin", "goInviteFriendsBottom", "rowAllFriendInvite", "goInviteFriendsBottom", "friendUiGrid", "goInviteFriendsBottom",
	};

	/// <summary>
	/// Makes every panel before any Nest or AddCloseButton call, because those steps use the panel
	/// properties set here.
	/// </summary>
	void Awake()
	{
		s_instance = this;

		panelCI = Make<PanelCI>(null);
		panelTitle = Make<PanelTitle>(null);
		panelMainMenu = Make<PanelMainMenu>(null);
		panelTopMenu = Make<PanelMyInfo>(null);
		panelBottomMenu = Make<PanelBtnOption>(null);
		panelBtnBack = Make<PanelBtnBack>(null);
		panelStageSelect = Make<PanelStageSelect>(null);
		panelTrickShotStageSelect = Make<PanelTrickShotStageSelect>(null);
		panelTournamentStageSelect = Make<PanelTournamentStageSelect>(null);
		panelQuickFireStageSelect = Make<PanelQuickFireStageSelect>(null);
		panelStageSelectArrow = Make<PanelStageSelectArrow>(null);
		panelMiniGameIcon = Make<PanelMiniGameIcon>(null);
		panelFacebookIcon = Make<UIPopupPanel>("PanelFacebookIcon");
		panelMyRank = Make<UIPopupPanel>("PanelMyRank");
		panelMyRankStage = Make<UIPopupPanel>("PanelMyRankStage");
		panelEquipmentIcon = Make<UIPopupPanel>("PanelEquipmentIcon");
		panelNewUpdateIcon = Make<UIPopupPanel>("PanelNewUpdateIcon");
		panelMiniGamesMenu = Make<PanelMiniGamesMenu>(null);
		panelRoulette = Make<PanelRoulette>(null);
		panelBowlingRush = Make<PanelBowlingRush>(null);
		panelBowlingRushInfo = Make<PanelPopupNotice>("PanelBowlingRushInfo");
		panelBowlingRushLastWeekResult = Make<PanelPopupNotice>("PanelBowlingRushLastWeekResult");
		panelPopupRewardCenter = Make<PanelPopupRewardCenter>(null);
		panelPopupWhyWait = Make<PanelPopupWhyWait>(null);
		panelPopupShopBack = Make<PanelPopupShopBack>(null);
		panelPopupNotice = Make<PanelPopupNotice>(null);

		// What the views hold beyond their fields: rows inside their grids and parents, the
		// components of row templates, close buttons, the texts of the fixed notices.
		Nest(panelBowlingRush, "m_obContent", "m_grid").gameObject.AddComponent<PanelBowlingRushContent>();
		// Creates goResult under the roulette panel if it is missing, then moves labelResult into
		// it.
		Nest(panelRoulette, "labelResult", "goResult");
		// The table is read in pairs, child then parent, so its length must be even.
		// Transform.Find only sees direct children of the panel, so a name must still sit directly
		// under the panel when it is looked up. For that reason the table moves a container (for
		// example getFreeChipsUiGrid) only after all of its children have been placed. Moving it
		// earlier would make a later pair create a second, empty object with the same name.
		for (int i = 0; i < rewardCenterLayout.Length; i += 2)
			Nest(panelPopupRewardCenter, rewardCenterLayout[i], rewardCenterLayout[i + 1]);
		// friendOriginalSlot has already been moved into friendUiGrid by the loop above.
		panelPopupRewardCenter.friendOriginalSlot.AddComponent<PanelPopupRewardCenterInviteFriendsSlot>();
		panelPopupRewardCenter.animationNames = new string[] { "RisingChipsCollect", "RisingChips5000", "RisingChipsTimer", "RisingChipJustTime" };
		// Clicking either close button calls Out, which hides the panel and closes any popup
		// levels opened above it.
		AddCloseButton(panelPopupRewardCenter);
		AddCloseButton(panelPopupShopBack);
		panelPopupShopBack.m_Label.text = Localization.Get("PanelPopupShopBack_Label");
		panelBowlingRushInfo.SetText(Localization.Get("PanelBowlingRushInfo_Title"), Localization.Get("PanelBowlingRushInfo_Message"), false);
		panelBowlingRushLastWeekResult.SetText(Localization.Get("PanelBowlingRushLastWeekResult_Title"), Localization.Get("PanelBowlingRushLastWeekResult_Message"), false);
	}

	/// <summary>
	/// The object is deactivated before the component is added, so the panel starts hidden. With a
	/// null name, Make&lt;PanelCI&gt;(null) names the object "PanelCI". The several plain
	/// UIPopupPanel panels take explicit names so they can be told apart.
	/// </summary>
	static T Make<T>(string name) where T : UIPopupPanel
	{
		GameObject go = new GameObject(name ?? typeof(T).Name);
		go.SetActive(false);
		return go.AddComponent<T>();
	}

	// Puts the panel's child under the named parent, made when the panel has none.
	static Transform Nest(UIPopupPanel panel, string childName, string parentName)
	{
		// Find with a plain name searches only the panel's direct children. A missing parent is
		// created directly under the panel.
		Transform parent = panel.transform.Find(parentName);
		if (parent == null)
		{
			parent = new GameObject(parentName).transform;
			parent.SetParent(panel.transform);
		}

		// The child must already be a direct child of the panel; otherwise Find returns null and
		// SetParent throws.
		Transform child = panel.transform.Find(childName);
		child.SetParent(parent);
		return child;
	}

	static void AddCloseButton(UIPopupPanel panel)
	{
		// Each call adds another "btnClose" child; nothing checks for an existing one.
		GameObject btnClose = new GameObject("btnClose");
		btnClose.transform.SetParent(panel.transform);
		// Assigning rather than adding replaces any earlier click handler on this object. The
		// lambda captures this panel.
		UIEventListener.Get(btnClose).onClick = go => panel.Out();
	}
}
