/*
 * Shows a minigame button, hidden during friend games, which switches to minigame mode and the
 * minigame menu state once the adult-age check passes.
 */
using UnityEngine;
using Nettention.Proud;
 
public class PanelMiniGameIcon : UIPopupPanel
{
	public GameObject btnMinigame;
	public GameObject m_MiniGameIcon01;
	
    void Awake()
	{
		UIEventListener.Get(btnMinigame).onClick = OnClickFunction;
	}	
	
	void OnEnable()
	{
		// Runs on every enable, so visibility follows the current friend-game state.
		btnMinigame.SetActive(!GameManager.Instance.IsWithFriendGame());
	}
	
	void OkCheckAge()
	{
		GameManager.Instance.ChangeGameMode(CommonDefine.GameMode.MiniGame);	
		PhaseMainmenu.SetState( PhaseMainmenu.State.Minigame );
	}

    void OnClickFunction(GameObject go)
	{
		if (go == btnMinigame)
		{
			// OkCheckAge repeats this switch and is handed to the check, so the switch can also
			// happen through that callback when the result is false.
			if (PhaseManager.Instance._CheckAge.CheckAdultUser(OkCheckAge))
            {
				GameManager.Instance.ChangeGameMode(CommonDefine.GameMode.MiniGame);	
            	PhaseMainmenu.SetState( PhaseMainmenu.State.Minigame );
            }
		}
	}
}
