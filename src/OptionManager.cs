/*
 * Each option is read from PlayerPrefs on every access, so a value saved elsewhere takes effect at
 * once; a stored 1 means on and any other stored value means off.
 */
using UnityEngine;

// User options, kept in PlayerPrefs; on by default.
public class OptionManager
{
	static OptionManager s_instance = null;

	public static OptionManager Instance
	{
		get
		{
			if (s_instance == null)
			{
				s_instance = new OptionManager();
			}
			return s_instance;
		}
	}

	public bool IsPushOn
	{
		get { return PlayerPrefs.GetInt("Option_Push", 1) == 1; }
	}

	public bool IsVideoAD
	{
		get { return PlayerPrefs.GetInt("Option_VideoAD", 1) == 1; }
	}
}
