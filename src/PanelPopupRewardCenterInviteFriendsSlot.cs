/*
 * Shows one invitable friend in the reward center's invite list and sends a single invite for that
 * friend. Play must run first, because it stores the friend info and owning panel that the
 * handlers use. It also loads the profile picture asynchronously and renames the object to the
 * invite token, so the panel can find and delete the slot after a successful invite.
 */
using UnityEngine;
using System.Collections.Generic;

public class PanelPopupRewardCenterInviteFriendsSlot : MonoBehaviour
{
	public GameObject btnInvite;

	public UILabel labelRewardChip;

	public UITexture texPicture;
	public UILabel lblUsername;

	private PanelPopupRewardCenter m_panelRewardCenter;
	private FacebookInvitableFriend m_info;
	
	/// <summary>
	/// Stops this friend's pending picture download, using the key made from the same URL that Play
	/// requested.
	/// </summary>
	void OnDisable()
	{
		if (m_info != null)
		{
			WWWManager.Instance.StopWWW(WWWManager.MakePrivateKey(m_info.pictureUrl));
		}
	}

	public void Play(FacebookInvitableFriend info, PanelPopupRewardCenter panelRewardCenter)
	{
		UIEventListener.Get(btnInvite).onClick = OnClickFunction;

		m_panelRewardCenter = panelRewardCenter;
		m_info = info;
		
		if (info.isDefaultPicture)
		{
			texPicture.mainTexture = AccountInfoManager.Instance.DefaultFacebookProfileTexture;
		}
		else
		{
			WWWManager.Instance.LoadWWWAsync(info.pictureUrl, OnUserProfileTextureDelegate);
		}
        
		lblUsername.text = info.name;

		labelRewardChip.text = string.Format("{0:n0}", ShardConfigInfo.Instance.InviteRewardChip);
		// DeleteInviteFriendSlot in the panel matches slots on this name.
		gameObject.name = info.inviteToken;
    }

	private void OnClickFunction(GameObject go)
	{
		if (go == btnInvite)
		{
			FacebookManager.Instance.InviteFriend(Localization.Get("FacebookInvite_Message1"), new string[]{m_info.inviteToken}, OnInviteFriendComplete);
		}
	}

	private void OnUserProfileTextureDelegate(WWWManager.WWWObject wwwObject)
	{
		if (WWWManager.IsSuccessWWWObject(wwwObject))
		{
			texPicture.mainTexture = wwwObject.Texture;
		}
	}

	/// <summary>
	/// inviteIds[0] is the token sent from OnClickFunction, so it names this slot and the panel
	/// destroys it.
	/// </summary>
	private void OnInviteFriendComplete(bool success, string[] inviteIds, List<string> listOverlapFacebookIDs)
	{
		if (success)
		{
			if(inviteIds.Length != 0)
			{
				m_panelRewardCenter.DeleteInviteFriendSlot(inviteIds[0]);
			}
	        
			if(listOverlapFacebookIDs.Count > 0)
			{
				PopupUI.Instance.OpenTouchDefence(7);
				FacebookManager.Instance.GetListUserName(listOverlapFacebookIDs, PlayWithFriendsUI.GetOverlapInviteUserName);
			}
			else if (AccountManager.Instance.InviteFriendCount >= 21)
			{
				PopupUI.Instance.OpenMaxInvite();
			}
		}
	}

	public string InviteToken
	{
		get
		{
			return m_info.inviteToken;
		}
	}
}
