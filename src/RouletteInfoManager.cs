/*
 * Reads the roulette spin cost once, the first time Instance is accessed.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

// Roulette settings, from Resources/Roulette.json.
public class RouletteInfoManager
{
	static RouletteInfoManager s_instance = null;

	public static RouletteInfoManager Instance
	{
		get
		{
			if (s_instance == null)
			{
				s_instance = new RouletteInfoManager();
			}
			return s_instance;
		}
	}

	private long m_needCash;

	// Cash one spin costs.
	public long NeedCash { get { return m_needCash; } }

	public RouletteInfoManager()
	{
		Dictionary<string, object> table = (Dictionary<string, object>)MiniJSON.Json.Deserialize(Resources.Load<TextAsset>("Roulette").text);
		// Convert.ToInt64 accepts whatever numeric type the parser produced. A missing "NeedCash"
		// key throws KeyNotFoundException.
		m_needCash = Convert.ToInt64(table["NeedCash"]);
	}
}
