/*
 * Hands out the game's default profile textures, each created on first read as a named 2x2 texture
 * and then reused, and loads country flags from Resources.
 */
using UnityEngine;

public class AccountInfoManager
{
	static AccountInfoManager s_instance = null;

	public static AccountInfoManager Instance
	{
		get
		{
			if (s_instance == null)
			{
				s_instance = new AccountInfoManager();
			}
			return s_instance;
		}
	}

	// The game's default pictures; their art is not here, so they are blank placeholders.
	private Texture2D m_defaultFacebookProfileTexture;
	private Texture2D m_defaultProfileTexture;

	public Texture2D DefaultFacebookProfileTexture
	{
		get
		{
			// A destroyed Unity texture compares equal to null, so it would be created again here.
			if (m_defaultFacebookProfileTexture == null)
			{
				m_defaultFacebookProfileTexture = new Texture2D(2, 2);
				m_defaultFacebookProfileTexture.name = "DefaultFacebookProfile";
			}
			return m_defaultFacebookProfileTexture;
		}
	}

	public Texture2D DefaultProfileTexture
	{
		get
		{
			if (m_defaultProfileTexture == null)
			{
				m_defaultProfileTexture = new Texture2D(2, 2);
				m_defaultProfileTexture.name = "DefaultProfile";
			}
			return m_defaultProfileTexture;
		}
	}

	public static Texture2D LoadFlagTexture(string countryCode)
	{
		// Loads Flag/<code>, for example Flag/KR; Resources.Load gives null when no texture has
		// that path.
		return Resources.Load<Texture2D>("Flag/" + countryCode);
	}
}
