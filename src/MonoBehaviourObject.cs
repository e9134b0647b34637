using UnityEngine;

public class MonoBehaviourObject : MonoBehaviour
{
	private GameObject m_gameObject;
	private bool m_isSetActive = false;
	private bool m_activeSelf = false;

	public GameObject _gameObject
	{
		get
		{
			if (m_gameObject == null)
				m_gameObject = gameObject;
			return m_gameObject;
		}
	}

	// The flag SetActive tracks; before the first SetActive, the object's own state.
	public bool _activeSelf
	{
		get { return m_isSetActive ? m_activeSelf : _gameObject.activeSelf; }
	}

	public void SetActive(bool active)
	{
		m_isSetActive = true;
		m_activeSelf = active;
		_gameObject.SetActive(active);
	}
}
