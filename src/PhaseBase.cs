using UnityEngine;

// A phase's object is active only while it is the current phase.
public class PhaseBase : MonoBehaviour
{
	private bool m_isInit = false;
	private int m_phaseCount = 0;

	// Times this phase has been entered.
	public int PhaseCount { get { return m_phaseCount; } }

	public void Enter()
	{
		gameObject.SetActive(true);
		if (!m_isInit)
		{
			m_isInit = true;
			OnInit();
		}

		++m_phaseCount;
		OnEnter();
	}

	public void Leave(CommonDefine.Phase nextPhase)
	{
		OnLeave(nextPhase);
		gameObject.SetActive(false);
	}

	protected virtual void OnInit()
	{
	}

	protected virtual void OnEnter()
	{
	}

	protected virtual void OnLeave(CommonDefine.Phase phase)
	{
	}
}
