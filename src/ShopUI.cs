using UnityEngine;

// The shops. Each plays the shop backdrop with its state; the shop is open until it closes.
public class ShopUI
{
	public enum State
	{
		None = -1,

		Cash,
		Chip,
		Stamina,
		Power,
		Ticket,
		Diamond,
	}

	static ShopUI s_instance = null;
	public static ShopUI Instance
	{
		get
		{
			if (s_instance == null)
				s_instance = new ShopUI();
			return s_instance;
		}
	}

	// Set by the cash shop event info from the server.
	public bool bIsEvent { get; set; }

	private State m_eventState = State.Cash;
	private UILabel m_labelShop;

	// The shop the cash shop event shows on the main menu.
	public State EventState { get { return m_eventState; } }

	public PanelPopupShopBack panelPopupShopBack { get { return PrefabManager.Instance.panelPopupShopBack; } }

	public bool IsOpenShop { get { return panelPopupShopBack._activeSelf; } }

	// The event shown moves between the cash and the chip shop.
	public void NextEventType()
	{
		m_eventState = (m_eventState == State.Cash) ? State.Chip : State.Cash;
	}

	public void CloseRefreshActorData()
	{
		UIPopupPanelManager.Instance.CloseTouchDefence();
	}

	public void OpenShop()
	{
		Open(State.Cash, "Shop");
	}

	public void OpenCashShop()
	{
		Open(State.Cash, "Cash");
	}

	public void OpenChipShop()
	{
		Open(State.Chip, "Chip");
	}

	public void OpenPowerShop()
	{
		Open(State.Power, "Power");
	}

	public void OpenTicketShop()
	{
		Open(State.Ticket, "Ticket");
	}

	public void OpenSpecialShop()
	{
		Open(State.None, "Special");
	}

	public void OpenEquipmentShop(CommonDefine.EquipTitleType type, bool isMain)
	{
		Open(State.None, isMain ? type + "Main" : type.ToString());
	}

	void Open(State state, string shopName)
	{
		PanelPopupShopBack panel = panelPopupShopBack;
		if (m_labelShop == null)
		{
			GameObject go = new GameObject("labelShop");
			go.transform.SetParent(panel.transform);
			m_labelShop = go.AddComponent<UILabel>();
		}

		if (!IsOpenShop)
			UIPopupPanelManager.PlayPopup(panel);
		panel.SetShopText(state);
		m_labelShop.text = Localization.Get("ShopUI_" + shopName);
	}
}
