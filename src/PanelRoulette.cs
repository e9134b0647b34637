/*
 * Runs the roulette screen in steps the caller drives: PlayReady arms the spin buttons, a tap
 * hands back 1 or 5, PlaySpin sends the request, RouletteAck stores the reward and signals the
 * caller, and PlayResult shows it for resultTime seconds. Each callback is cleared before it runs,
 * so it fires once.
 */
using UnityEngine;
using System;
using System.Collections;
using BKNetworkFrameworkCS;

public class PanelRoulette : UIPopupPanel
{
	// Seconds the reward shows before the roulette is ready again.
	public const float resultTime = 2.0f;

	public GameObject btnClose;
	public GameObject btnSpin1;
	public GameObject btnSpin5;
	public UILabel labelNeedCash;
	public UILabel labelState;
	public GameObject goResult;
	public UILabel labelResult;

	private Action<int> m_onPlaySpin;
	private Action m_onResult;
	private CReward m_reward;

	void Awake()
	{
		UIEventListener.Get(btnSpin1).onClick = OnClickFunction;
		UIEventListener.Get(btnSpin5).onClick = OnClickFunction;
	}

	public void PlayReady(Action<int> onPlaySpin)
	{
		m_onPlaySpin = onPlaySpin;

		btnSpin1.SetActive(true);
		btnSpin5.SetActive(true);
		goResult.SetActive(false);
		labelNeedCash.text = Localization.Get("PanelRoulette_NeedCash", RouletteInfoManager.Instance.NeedCash);
		labelState.text = Localization.Get("PanelRoulette_Ready");
	}

	// Sends one spin (the phase chains the rest); the server's answer comes back through RouletteAck.
	public void PlaySpin(Action onResult, int spinCount)
	{
		m_onResult = onResult;

		btnSpin1.SetActive(false);
		btnSpin5.SetActive(false);
		labelState.text = Localization.Get("PanelRoulette_Spin");

		BKNetwork.Instance.RouletteStartReq();
	}

	public void RouletteAck(RouletteResultType resultType, CReward rewardInfo)
	{
		// PlayResult reads this reward, so it must come after RouletteAck.
		m_reward = rewardInfo;

		Action onResult = m_onResult;
		// Cleared before the call, so a second answer cannot run the same callback again.
		m_onResult = null;
		if (onResult != null)
			onResult();
	}

	public void PlayResult(Action onResultEnd)
	{
		goResult.SetActive(true);
		labelState.text = string.Empty;
		labelResult.text = Localization.Get("PanelRoulette_Result", m_reward.Type, m_reward.Value);

		StartCoroutine(WaitResult(onResultEnd));
	}

	IEnumerator WaitResult(Action onResultEnd)
	{
		yield return new WaitForSeconds(resultTime);
		onResultEnd();
	}

	void OnClickFunction(GameObject go)
	{
		if (m_onPlaySpin == null)
			return;

		// One ready callback a spin: the buttons wait for the next PlayReady.
		Action<int> onPlaySpin = m_onPlaySpin;
		m_onPlaySpin = null;
		// The five-spin button gives 5; any other tap, which is the single spin, gives 1.
		onPlaySpin(go == btnSpin5 ? 5 : 1);
	}
}
