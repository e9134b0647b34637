/*
 * Holds one persistent AudioManager, created on first use. It logs each clip request by name
 * ("none" for null) and tracks whether outgame music plays, so a stop logs only once.
 */
using UnityEngine;

// Plays the game's sounds: remembers what plays and logs it.
public class AudioManager : MonoBehaviour
{
	static AudioManager m_instance = null;

	public static AudioManager Instance
	{
		get
		{
			if (m_instance == null)
			{
				// AddComponent runs Awake at once on the new active object, which sets m_instance
				// before the return.
				new GameObject("AudioManager").AddComponent<AudioManager>();
			}
			return m_instance;
		}
	}

	private AudioClip m_outgameBGM = null;
	private bool m_isPlayingOutgameBGM = false;

	void Awake()
	{
		m_instance = this;
		DontDestroyOnLoad(gameObject);
	}

	private static string ClipName(AudioClip clip)
	{
		return clip != null ? clip.name : "none";
	}

	public void PlayAudioClip(AudioClip clip, AudioType type)
	{
		Debug.Log("AudioManager: play " + type + " " + ClipName(clip));
	}

	public void PlayOutgameBGMClip(AudioClip clip, bool loop)
	{
		m_outgameBGM = clip;
		m_isPlayingOutgameBGM = true;
		Debug.Log("AudioManager: play BGM " + ClipName(clip) + (loop ? ", loop" : ""));
	}

	public void StopOutgameBGM()
	{
		if (m_isPlayingOutgameBGM)
		{
			m_isPlayingOutgameBGM = false;
			Debug.Log("AudioManager: stop BGM " + ClipName(m_outgameBGM));
		}
	}
}
