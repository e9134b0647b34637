using UnityEngine;
using System.Collections.Generic;

public class PhaseManager : MonoBehaviour
{
	static PhaseManager s_instance = null;
	public static PhaseManager Instance { get { return s_instance; } }

	// The out-game BGM that PlayOutGameLastBGM plays again after a screen stopped it.
	public AudioClip m_OutGameBGMClip;

	private Dictionary<CommonDefine.Phase, PhaseBase> m_phases = new Dictionary<CommonDefine.Phase, PhaseBase>();
	private CommonDefine.Phase m_currentPhase = CommonDefine.Phase.None;
	private CommonDefine.Phase m_lastPhase = CommonDefine.Phase.None;
	private bool m_isOutGameBGMStopped = false;
	private CheckAge m_checkAge = new CheckAge();

	public CommonDefine.Phase CurrentPhase { get { return m_currentPhase; } }
	public CommonDefine.Phase LastPhase { get { return m_lastPhase; } }
	public CheckAge _CheckAge { get { return m_checkAge; } }

	void Awake()
	{
		s_instance = this;

		AddPhase<PhaseTitle>(CommonDefine.Phase.Title);
		AddPhase<PhaseMainmenu>(CommonDefine.Phase.Mainmenu);
		AddPhase<PhaseMinigameRullet>(CommonDefine.Phase.MinigameRullet);
	}

	void AddPhase<T>(CommonDefine.Phase phase) where T : PhaseBase
	{
		GameObject go = new GameObject(typeof(T).Name);
		go.SetActive(false);
		go.transform.SetParent(transform);
		m_phases.Add(phase, go.AddComponent<T>());
	}

	public T GetPhase<T>(CommonDefine.Phase phase) where T : PhaseBase
	{
		return m_phases[phase] as T;
	}

	// A phase this code does not hold (slot machine, high-low, Bowling Rush game, result) is only
	// recorded as the current phase.
	public void ChangePhase(CommonDefine.Phase phase)
	{
		Debug.Log("ChangePhase " + m_currentPhase + " -> " + phase);

		PhaseBase current;
		if (m_phases.TryGetValue(m_currentPhase, out current))
			current.Leave(phase);

		m_lastPhase = m_currentPhase;
		m_currentPhase = phase;

		PhaseBase next;
		if (m_phases.TryGetValue(phase, out next))
			next.Enter();
	}

	// Whether a phase is played in a game: the mini-games, the result, the Bowling Rush game, each as asked.
	public bool IsInGamePhase(CommonDefine.Phase phase, bool isMinigame, bool isGameResult, bool isRolltheBall)
	{
		switch (phase)
		{
		case CommonDefine.Phase.Minigame:
		case CommonDefine.Phase.MinigameRullet:
		case CommonDefine.Phase.MinigameHighLow:
			return isMinigame;
		case CommonDefine.Phase.GameResult:
			return isGameResult;
		case CommonDefine.Phase.MinigameRolltheBall:
			return isRolltheBall;
		}
		return false;
	}

	public void StopOutGameLastBGM()
	{
		m_isOutGameBGMStopped = true;
		AudioManager.Instance.StopOutgameBGM();
	}

	public void PlayOutGameLastBGM()
	{
		if (!m_isOutGameBGMStopped)
			return;

		m_isOutGameBGMStopped = false;
		if (m_OutGameBGMClip != null)
			AudioManager.Instance.PlayOutgameBGMClip(m_OutGameBGMClip, true);
	}
}
