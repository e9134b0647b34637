/*
 * Title-screen popup that shows snow particles in winter, displays a version label and plays a
 * looping animation when it opens. PlayState stores the current title state and switches the
 * loading and connecting indicators. The stored state is also read by the connecting coroutine,
 * which animates dots until PlayState receives Connected.
 */
using System.Collections;
using UnityEngine;
using System;

public class PanelTitle : UIPopupPanel
{
	const string strConnecting = "...";

	protected override void OnIn(bool isFirstCall)
	{
		int month = DateTime.Now.Month;
		// Months 12, 1 and 2 enable snow; nothing here turns it off again.
		if (month < 3 || month > 11)
		{
			goSnowParticle.SetActive(true);
		}

		if (null != LabelTest)
		{
			LabelTest.gameObject.SetActive(false);
		}

		PlayVersionText();
		PlayLoop();
	}

	protected override void OnOut()
	{
		inloopAnimationObject.Stop();
	}

	PhaseTitle.State m_state = PhaseTitle.State.None;

	public void PlayState(PhaseTitle.State state)
	{
		m_state = state;

		switch (state)
		{
		case PhaseTitle.State.None:
		case PhaseTitle.State.TitleIntro:
		case PhaseTitle.State.Connected:
			{
				loadingObject.SetActive(false);
				ConnectingObject.SetActive(false);
			}
			break;

		case PhaseTitle.State.Login:
			{
				ConnectingObject.SetActive(true);

				// Each Login call starts a separate coroutine.
				StartCoroutine(StartConnecting());
			}
			break;

		default:
			{
				loadingObject.SetActive(true);
			}
			break;
		}
	}

	IEnumerator StartConnecting()
	{
		int nCount = 1;

		// Only Connected ends the loop; any other state keeps it running.
		while (m_state != PhaseTitle.State.Connected)
		{
			// nCount cycles 1, 2, 3, staying within the three-character string.
			LabelConnecting.text = strConnecting.Substring(0, nCount);

			yield return new WaitForSeconds(0.5f);

			++nCount;

			if (nCount > 3)
			{
				nCount = 1;
			}
		}

	}

	public UILabel LabelTest;
	public GameObject loadingObject;
	public GameObject ConnectingObject;
	public UILabel LabelConnecting;
	public GameObject goSnowParticle;
	public UILabel labelVersion;
	public Animation inloopAnimationObject;
	public string loopAnimation;

	public void PlayLoop()
	{
		inloopAnimationObject.Play(loopAnimation);
	}

	void PlayVersionText()
	{
		string strText = Localization.Get("Title_Version", ClientVersion.ClientVersionText, "v1.40.26");

		labelVersion.text = strText;
	}
}
