/*
 * Shows a shop popup whose bottom area and text depend on an account flag and on the shop state.
 * Awake hides the bottom area, OnIn picks which text objects show, and SetShopText shows one of
 * six state texts.
 */
using UnityEngine;

public class PanelPopupShopBack : UIPopupPanel
{
	public GameObject m_goNoKRText;
	public GameObject m_Bottom;

   	public UILabel							m_Label = null;

    public GameObject goCash;
    public GameObject goChip;
    public GameObject goStamina;
    public GameObject goItem;
    public GameObject goTicket;
    public GameObject goDiamond;

    private void Awake()
    {
        if (m_Bottom != null)
        {
            m_Bottom.SetActive(false);
        }
    }

    protected override void OnIn(bool isFirstCall)
    {
        // This branch leaves m_Bottom as Awake or SetVisibleBottom last set it, so it stays hidden
        // unless a caller shows it.
        if (AccountManager.Instance.IsDeliberate == true)
        {
            m_goNoKRText.SetActive(false);
            m_Label.gameObject.SetActive(true);
        }
        else
        {
            // 팝업 하단 버튼 활성화
            m_Bottom.SetActive(true);
            m_goNoKRText.SetActive(true);
            m_Label.gameObject.SetActive(false);
        }
    }

	/// <summary>
	/// Callers can show or hide the bottom area after OnIn; an unassigned m_Bottom is skipped.
	/// </summary>
	public void SetVisibleBottom(bool visible)
	{
		if(m_Bottom != null)
		{
			m_Bottom.SetActive(visible);
		}
	}

    //---------------------------------------------------------------------------------------------------
    public void SetShopText(ShopUI.State eState)
    {
        // Hiding all six first leaves at most one shown; a state with no case below leaves none
        // shown.
        goCash.SetActive(false);
        goChip.SetActive(false);
        goStamina.SetActive(false);
        goItem.SetActive(false);
        goTicket.SetActive(false);
        goDiamond.SetActive(false);

        switch (eState)
        {
            case ShopUI.State.Cash:
                goCash.SetActive(true);
                break;
            case ShopUI.State.Chip:
                goChip.SetActive(true);
                break;
            case ShopUI.State.Stamina:
                goStamina.SetActive(true);
                break;
            // The Power state uses the item text object.
            case ShopUI.State.Power:
                goItem.SetActive(true);
                break;
            case ShopUI.State.Ticket:
                goTicket.SetActive(true);
                break;
            case ShopUI.State.Diamond:
                goDiamond.SetActive(true);
                break;
        }
    }
}
