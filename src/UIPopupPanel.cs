using UnityEngine;

public class UIPopupPanel : MonoBehaviourObject
{
	private bool m_isCalled = false;

	// The popup level the panel was shown at (0: the screen).
	public int PopupLevel { get; set; }

	public void In()
	{
		bool isFirstCall = !m_isCalled;
		m_isCalled = true;

		SetActive(true);
		OnIn(isFirstCall);
	}

	// The plain views have no out animation, so Out hides at once like OutNow.
	public void Out()
	{
		OutNow();
	}

	public void OutNow()
	{
		if (!_activeSelf)
			return;

		OnOut();
		SetActive(false);
		UIPopupPanelManager.OnPanelOut(this);
	}

	public void Focus()
	{
		OnFocus();
	}

	void Update()
	{
		OnUpdate();
	}

	protected virtual void OnIn(bool isFirstCall)
	{
	}

	protected virtual void OnOut()
	{
	}

	protected virtual void OnUpdate()
	{
	}

	protected virtual void OnFocus()
	{
	}
}
