// Example that does the Unity player's part: starts the server stand-ins, loads the game's start, then runs commands from stdin.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using UnityEngine;

public static class Program
{
	/// <summary>
	/// Order matters here: each setting is placed in the environment before SceneStart.Load, since
	/// game code such as BKNetwork.Login reads GAME_SERVER_ADDRESS from there when it connects.
	/// </summary>
	public static void Main()
	{
		string stubData = Path.Combine(AppContext.BaseDirectory, "StubData");
		// A local Libra server is started only when LIBRA_URL is unset or empty, and its Url is
		// then published under that name.
		if (string.IsNullOrEmpty(Environment.GetEnvironmentVariable("LIBRA_URL")))
		{
			var libra = new Servers.LibraServer(Setting("LIBRA_DATA", Path.Combine(stubData, "libra.json")));
			libra.Start();
			Environment.SetEnvironmentVariable("LIBRA_URL", libra.Url);
		}
		// Setting also writes the chosen address into the environment, so the game connects to the
		// same address this server listens on.
		var server = new Servers.GameServer(Setting("GAME_SERVER_ADDRESS", "127.0.0.1:33000"), Setting("GAME_SERVER_DATA", Path.Combine(stubData, "account.json")));
		server.Start();
		// Only the side effect is wanted. The trailing separator makes the file URI end in a
		// slash, so relative paths resolved against it stay inside the assets folder.
		Setting("ASSET_URL", new Uri(Path.Combine(stubData, "assets") + Path.DirectorySeparatorChar).AbsoluteUri);

		SceneStart.Load();
		string line;
		// Runs until input ends or Run returns false for quit; each line is trimmed first, so a
		// blank line reaches the empty command.
		while ((line = Console.ReadLine()) != null && Run(line.Trim()))
		{
		}
		// Exits with code 0 whether input ended or quit was typed.
		Environment.Exit(0);
	}

	// A setting already in the environment wins over the default.
	static string Setting(string name, string defaultValue)
	{
		// An empty value counts as unset: with the variable set to an empty string, the default is
		// stored and returned.
		string value = Environment.GetEnvironmentVariable(name);
		if (string.IsNullOrEmpty(value))
			Environment.SetEnvironmentVariable(name, value = defaultValue);
		return value;
	}

	static bool Run(string line)
	{
		// Splits at the first space, so "click Root/Button" gives command "click" and arg
		// "Root/Button"; a line with no space has an empty arg. Returns false only for quit.
		int space = line.IndexOf(' ');
		string command = space < 0 ? line : line.Substring(0, space);
		string arg = space < 0 ? "" : line.Substring(space + 1).Trim();
		float seconds;
		KeyCode key;
		switch (command)
		{
			case "":
				break;
			case "wait":
				// Invariant culture, so "0.5" parses as half a second whatever the machine's
				// locale.
				if (float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
					Player.Run(seconds);
				else
					Console.WriteLine("bad seconds " + arg);
				break;
			case "click":
				Click(arg);
				break;
			case "key":
				// Key names match case-insensitively, so "space" finds KeyCode.Space; one
				// Player.Step follows the press.
				if (Enum.TryParse(arg, true, out key))
				{
					Player.PressKey(key);
					Player.Step();
				}
				else
					Console.WriteLine("no such key " + arg);
				break;
			case "pause":
				Player.Pause(true);
				break;
			case "resume":
				Player.Pause(false);
				break;
			case "quit":
				Player.Quit();
				return false;
			case "screen":
				Screen();
				break;
			default:
				Console.WriteLine("unknown command " + line);
				break;
		}
		return true;
	}

	static void Click(string path)
	{
		var paths = new List<KeyValuePair<string, GameObject>>();
		foreach (GameObject root in Player.Roots)
			Collect(root, "", paths);
		// An exact path wins; otherwise the first path ending in "/" plus the given path, in
		// depth-first order, so "Button" matches "Root/Panel/Button".
		GameObject target = paths.Find(p => p.Key == path).Value ?? paths.Find(p => p.Key.EndsWith("/" + path)).Value;
		if (target == null)
		{
			Console.WriteLine("no such object " + path);
			return;
		}
		Console.WriteLine("clicked " + path);
		UIEventListener listener = target.GetComponent<UIEventListener>();
		// A found object is reported as clicked even when it has no listener or no onClick.
		if (listener != null && listener.onClick != null)
			listener.onClick(target);
	}

	// Active objects with their hierarchy paths.
	static void Collect(GameObject go, string prefix, List<KeyValuePair<string, GameObject>> paths)
	{
		// Skipping an inactive object also skips its whole subtree; paths join names with "/", as
		// in Root/Panel/Button.
		if (!go.activeSelf)
			return;
		string path = prefix + go.name;
		paths.Add(new KeyValuePair<string, GameObject>(path, go));
		foreach (Transform child in go.transform)
			Collect(child.gameObject, path + "/", paths);
	}

	static void Screen()
	{
		Console.WriteLine("phase: " + (PhaseManager.Instance != null ? PhaseManager.Instance.CurrentPhase.ToString() : ""));
		foreach (GameObject root in Player.Roots)
			ShowPanels(root);
	}

	static void ShowPanels(GameObject go)
	{
		if (!go.activeSelf)
			return;
		// Descent stops at the first popup panel, so a panel nested inside another is printed as
		// part of the outer one's tree.
		if (go.GetComponent<UIPopupPanel>() != null)
		{
			Show(go, 0);
			return;
		}
		foreach (Transform child in go.transform)
			ShowPanels(child.gameObject);
	}

	static void Show(GameObject go, int depth)
	{
		if (!go.activeSelf)
			return;
		// Two spaces of indent per depth; fill uses "0.##", so 0.5 prints "0.5" and 1 prints "1".
		var text = new StringBuilder(new string(' ', depth * 2)).Append(go.name);
		UILabel label = go.GetComponent<UILabel>();
		if (label != null)
			text.Append(" \"").Append(label.text).Append('"');
		UISprite sprite = go.GetComponent<UISprite>();
		if (sprite != null)
			text.Append(" sprite ").Append(sprite.spriteName).Append(" fill ").Append(sprite.fillAmount.ToString("0.##", CultureInfo.InvariantCulture));
		UIToggle toggle = go.GetComponent<UIToggle>();
		if (toggle != null)
			text.Append(" toggle ").Append(toggle.value ? "on" : "off");
		UITexture texture = go.GetComponent<UITexture>();
		if (texture != null)
			text.Append(" texture ").Append(texture.mainTexture != null ? texture.mainTexture.name : "none");
		Console.WriteLine(text);
		foreach (Transform child in go.transform)
			Show(child.gameObject, depth + 1);
	}
}
