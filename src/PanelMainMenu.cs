/*
 * All four buttons share one click handler, which picks the action by comparing the clicked
 * object; the shop event badge is refreshed each time the panel comes in.
 */
using UnityEngine;

// The main menu's entry buttons: stage select, mini-games, reward center and shop.
public class PanelMainMenu : UIPopupPanel
{
	public GameObject btnStageSelect;
	public GameObject btnMiniGame;
	public GameObject btnRewardCenter;
	public GameObject btnShop;

	public PanelMinigameBadge minigameBadge;

	public GameObject goShopEvent;
	public UILabel labelShopEvent;

	void Awake()
	{
		UIEventListener.Get(btnStageSelect).onClick = OnClickFunction;
		UIEventListener.Get(btnMiniGame).onClick = OnClickFunction;
		UIEventListener.Get(btnRewardCenter).onClick = OnClickFunction;
		UIEventListener.Get(btnShop).onClick = OnClickFunction;

		// The badge sits on the mini-games button.
		minigameBadge.transform.SetParent(btnMiniGame.transform);
	}

	protected override void OnIn(bool isFirstCall)
	{
		SetCashShopEvent();
	}

	public void SetCashShopEvent()
	{
		goShopEvent.SetActive(ShopUI.Instance.bIsEvent);
		// The localization key ends with the text of EventState, so each state needs its own
		// entry.
		labelShopEvent.text = Localization.Get("PanelMainMenu_ShopEvent_" + ShopUI.Instance.EventState);
	}

	// Playing with a friend from the menu opens the friends screen.
	public void PlayWithFriend()
	{
		PlayWithFriendsUI.Instance.OpenPlayWithFriends();
	}

	void OkCheckAge()
	{
		GameManager.Instance.ChangeGameMode(CommonDefine.GameMode.MiniGame);
		PhaseMainmenu.SetState(PhaseMainmenu.State.Minigame);
	}

	void OnClickFunction(GameObject go)
	{
		if (go == btnStageSelect)
		{
			GameManager.Instance.ChangeGameMode(CommonDefine.GameMode.Single);
			PhaseMainmenu.SetState(PhaseMainmenu.State.StageSelect);
		}
		else if (go == btnMiniGame)
		{
			// An adult user gets true and enters at once. Otherwise the age question calls
			// OkCheckAge on yes, so the mini-games open exactly once either way, and a no leaves
			// the menu as it was.
			if (PhaseManager.Instance._CheckAge.CheckAdultUser(OkCheckAge))
				OkCheckAge();
		}
		else if (go == btnRewardCenter)
		{
			UIPopupPanelManager.PlayPopup(PrefabManager.Instance.panelPopupRewardCenter);
		}
		else if (go == btnShop)
		{
			ShopUI.Instance.OpenShop();
		}
	}
}
