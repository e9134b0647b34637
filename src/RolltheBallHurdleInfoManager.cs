using System.Collections.Generic;
using System.IO;
using UnityEngine;

// Bowling Rush hurdle table, from the downloaded "Hurdle" asset: { "hurdles": [ { "id", "name", "lane", "distance" } ] }.
public class RolltheBallHurdleInfoManager
{
	static RolltheBallHurdleInfoManager s_instance = null;

	public static RolltheBallHurdleInfoManager Instance
	{
		get
		{
			if (s_instance == null)
			{
				s_instance = new RolltheBallHurdleInfoManager();
			}
			return s_instance;
		}
	}

	private List<object> m_hurdles = new List<object>();

	// Reads the table again each time, so a newer download replaces the old one.
	public void Load()
	{
		string path = Path.Combine(Application.persistentDataPath, "Download", "Hurdle");
		Dictionary<string, object> table = (Dictionary<string, object>)MiniJSON.Json.Deserialize(File.ReadAllText(path));
		m_hurdles = (List<object>)table["hurdles"];
		Debug.Log("RolltheBallHurdleInfoManager: " + m_hurdles.Count + " hurdles");
	}
}
