/*
 * Parses the badge file once, when Instance is first read, and looks up a menu id by its enum
 * name.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using BowlingKingWebCommon;

// Main menu badges, from Resources/MenuBadge.json: menu id name -> 0 none, 1 NEW, 2 HOT.
public class MainMenuBadgeManager
{
	static MainMenuBadgeManager s_instance = null;

	public static MainMenuBadgeManager Instance
	{
		get
		{
			if (s_instance == null)
			{
				s_instance = new MainMenuBadgeManager();
			}
			return s_instance;
		}
	}

	private Dictionary<string, object> m_badges;

	public MainMenuBadgeManager()
	{
		m_badges = (Dictionary<string, object>)MiniJSON.Json.Deserialize(Resources.Load<TextAsset>("MenuBadge").text);
	}

	public int Get(EMAIN_MENU_ID menuId)
	{
		object value;
		// A menu id missing from the file gives 0; Convert.ToInt32 handles whatever boxed numeric
		// type the JSON parser produced.
		return m_badges.TryGetValue(menuId.ToString(), out value) ? Convert.ToInt32(value) : 0;
	}
}
