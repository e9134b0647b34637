/*
 * The selected index is kept across openings, so the panel comes back on the last stage seen; each
 * move redraws which stage object is active, the counter and both arrows.
 */
using UnityEngine;

// The stage select: one stage shows at a time; the arrows move between them.
public class PanelStageSelect : UIPopupPanel
{
	public GameObject btnLeft;
	public GameObject btnRight;
	public UILabel labelStage;
	public GameObject[] stages;

	private int m_stageIndex = 0;

	void Awake()
	{
		UIEventListener.Get(btnLeft).onClick = OnClickFunction;
		UIEventListener.Get(btnRight).onClick = OnClickFunction;
	}

	protected override void OnIn(bool isFirstCall)
	{
		ShowStage();
	}

	public void Move(bool isLeft)
	{
		// Clamped at the ends: with 3 stages, moving right from index 2 stays at 2, and the right
		// arrow is hidden there anyway.
		m_stageIndex = Mathf.Clamp(m_stageIndex + (isLeft ? -1 : 1), 0, stages.Length - 1);
		ShowStage();
	}

	void ShowStage()
	{
		for (int i = 0; i < stages.Length; ++i)
			stages[i].SetActive(i == m_stageIndex);

		labelStage.text = Localization.Get("PanelStageSelect_Stage", m_stageIndex + 1, stages.Length);
		btnLeft.SetActive(m_stageIndex > 0);
		btnRight.SetActive(m_stageIndex < stages.Length - 1);
	}

	void OnClickFunction(GameObject go)
	{
		Move(go == btnLeft);
	}
}
