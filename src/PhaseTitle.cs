/*
 * The title phase shows the title panel, waits introTime, logs in, and on success starts the
 * session and moves to the main menu; the state and its timer drive the one timed step in Update.
 */
using UnityEngine;

public class PhaseTitle : PhaseBase
{
	public enum State
	{
		None,
		TitleIntro,
		Login,
		Connected,
	}

	// Seconds the title shows before the login starts.
	public const float introTime = 1.0f;

	private State m_state = State.None;
	private float m_stateTime = 0.0f;

	public PanelTitle panelTitle { get { return PrefabManager.Instance.panelTitle; } }

	protected override void OnEnter()
	{
		UIPopupPanelManager.Play(panelTitle);
		SetState(State.TitleIntro);
	}

	protected override void OnLeave(CommonDefine.Phase phase)
	{
		panelTitle.Out();
		m_state = State.None;
	}

	void Update()
	{
		m_stateTime += Time.deltaTime;
		// Only TitleIntro is timed; once the state is Login this no longer fires, so after a
		// failed login the phase waits for OK on the retry notice.
		if (m_state == State.TitleIntro && m_stateTime >= introTime)
			Login();
	}

	void SetState(State state)
	{
		m_state = state;
		m_stateTime = 0.0f;
		panelTitle.PlayState(state);
	}

	void Login()
	{
		SetState(State.Login);
		BKNetwork.Instance.Login(OnLogin);
	}

	void OnLogin(bool success)
	{
		// A failed connection asks again; OK tries once more.
		if (!success)
		{
			PopupUI.Instance.OpenNotice(Localization.Get("PanelPopupFail_Notice"), Localization.Get("Title_ConnectFail"), Login, null);
			return;
		}

		GameGoliath.user_id = AccountManager.Instance.UID;
		GameGoliath.Instance._OnSessionBegin();
		ABTestManager.Instance.Load();

		SetState(State.Connected);

		// The main menu's state is set before ChangePhase enters that phase.
		PhaseMainmenu.SetState(PhaseMainmenu.State.Menu);
		PhaseManager.Instance.ChangePhase(CommonDefine.Phase.Mainmenu);
	}
}
