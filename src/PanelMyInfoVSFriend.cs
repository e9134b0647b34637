/*
 * Shows the current friend-match opponent's profile picture and name on a panel. Play reads the
 * opponent from PlayWithFriendManager, fills the texture and label, then activates the panel; Stop
 * hides it.
 */
using UnityEngine;

public class PanelMyInfoVSFriend : MonoBehaviourObject
{
    // UI
    public UITexture texProfile;
    public UILabel labelName;
    // Methods

    public void Play()
    {
        PlayWithFriendManager.OpponentInfo opponentInfo = PlayWithFriendManager.Instance.CurrentOpponentInfo;
        // With no current opponent, nothing is loaded and the panel is not activated.
        if (opponentInfo == null)
        {
            // 잘못된 경우 
            return;
        }

        LoadProfile(opponentInfo);

        SetActive(true);
    }

    public void Stop()
    {
        SetActive(false);
    }

    void LoadProfile(PlayWithFriendManager.OpponentInfo info)
    {
        // 프로필
        if (info.isFacebookLogin)
        {
            // The picture is set later in the callback, which checks texProfile against null
            // because it may be gone by then.
            FacebookManager.Instance.GetUserProfileTexture(info.facebookId, GetUserProfileTextureCallback);
        }
        else
        {
            texProfile.mainTexture = AccountInfoManager.Instance.DefaultProfileTexture;
        }

        string visibleName = UIUtility.SetLabelTextPossible(labelName, info.name, info.uid);
        UIUtility.SetUserName(labelName, visibleName);
    }	

    void GetUserProfileTextureCallback(bool success, Texture2D texture)
    {
        if (success == true && texProfile != null)
        {
            texProfile.mainTexture = texture;
        }
    }
	
    // Properties

    public bool IsPlaying
    {
        get
        {
            return _activeSelf;
        }
    }
}
