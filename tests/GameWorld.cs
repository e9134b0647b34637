using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json.Nodes;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Runs the game as the host does: the server stand-ins with a copy of their data, the start, frames.
public static class GameWorld
{
	static int s_port = 34000;
	public static Servers.GameServer Server;
	static Servers.LibraServer s_libra;
	public static readonly List<string> Log = new List<string>();

	static GameWorld()
	{
		Application.logMessageReceived += (text, stack, type) => Log.Add(text);
	}

	public static string StubData(string file)
	{
		return Path.Combine(AppContext.BaseDirectory, "StubData", file);
	}

	// A fresh game and game server; editAccount changes the first account of the server's data.
	public static void Start(Action<JsonObject> editAccount = null, bool toMainMenu = true, Action<JsonObject> editData = null)
	{
		if (Server != null)
			Server.Stop();
		Player.Reset();
		// A new game: the singletons that outlive the scene start over too.
		// So do the SDKs' static events and sign-ins, which each new AdManager or panel subscribes to again.
		foreach (Type type in typeof(SceneStart).Assembly.GetTypes())
			foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public))
				if ((field.Name == "s_instance" || field.Name == "m_instance") && field.FieldType == type
					|| (type.Namespace == "Prime31" || type.Namespace == "TapjoyUnity") && !field.IsInitOnly && !field.IsLiteral)
					field.SetValue(null, null);
		Log.Clear();
		Environment.SetEnvironmentVariable("GAME_DATA_DIR", Directory.CreateTempSubdirectory("game-test").FullName);
		if (s_libra == null)
		{
			s_libra = new Servers.LibraServer(StubData("libra.json"));
			s_libra.Start();
		}
		Environment.SetEnvironmentVariable("LIBRA_URL", s_libra.Url);
		Environment.SetEnvironmentVariable("ASSET_URL", new Uri(StubData("assets") + Path.DirectorySeparatorChar).AbsoluteUri);

		JsonObject data = JsonNode.Parse(File.ReadAllText(StubData("account.json"))).AsObject();
		if (editAccount != null)
			editAccount(data["accounts"][0].AsObject());
		if (editData != null)
			editData(data);
		string dataFile = Path.Combine(Environment.GetEnvironmentVariable("GAME_DATA_DIR"), "account.json");
		File.WriteAllText(dataFile, data.ToJsonString());
		string address = "127.0.0.1:" + (++s_port);
		Environment.SetEnvironmentVariable("GAME_SERVER_ADDRESS", address);
		Server = new Servers.GameServer(address, dataFile);
		Server.Start();

		SceneStart.Load();
		if (toMainMenu)
		{
			RunUntil(() => PhaseManager.Instance.CurrentPhase == CommonDefine.Phase.Mainmenu, 20);
			CloseNotices();
		}
	}

	// The user's A/B group of a trial, as Libra would answer it.
	public static void Group(string trial, int type)
	{
		((Dictionary<string, int>)typeof(ABTestManager).GetField("m_groupTypes", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(ABTestManager.Instance))[trial] = type;
	}

	public static void RunUntil(Func<bool> done, float seconds)
	{
		for (float t = 0; !done(); t += 1f / 30)
		{
			Assert.True(t < seconds, "timed out");
			Player.Step();
			// Loads run on other threads in real time: give them some.
			System.Threading.Thread.Sleep(1);
		}
	}

	// Closes the entry popups (notices) with OK, as the player would.
	public static void CloseNotices()
	{
		Player.Run(0.5f);
		for (int i = 0; i < 10 && Find("PanelPopupNotice") != null; i++)
		{
			Click("PanelPopupNotice/btnOk");
			Player.Run(0.2f);
		}
	}

	// The active object at the hierarchy path (or whose path ends with it), as the host's click finds it.
	public static GameObject Find(string path)
	{
		var found = new List<KeyValuePair<string, GameObject>>();
		foreach (GameObject root in Player.Roots)
			Collect(root, "", found);
		GameObject go = found.FirstOrDefault(p => p.Key == path).Value;
		return go ?? found.FirstOrDefault(p => p.Key.EndsWith("/" + path)).Value;
	}

	static void Collect(GameObject go, string prefix, List<KeyValuePair<string, GameObject>> found)
	{
		if (!go.activeSelf)
			return;
		found.Add(new KeyValuePair<string, GameObject>(prefix + go.name, go));
		foreach (Transform child in go.transform)
			Collect(child.gameObject, prefix + go.name + "/", found);
	}

	public static void Click(string path)
	{
		GameObject go = Find(path);
		Assert.True(go != null, "no such object " + path);
		UIEventListener.Get(go).onClick(go);
		Player.Step();
	}

	public static string Text(string path)
	{
		GameObject go = Find(path);
		Assert.True(go != null, "no such object " + path);
		return go.GetComponent<UILabel>().text;
	}
}
