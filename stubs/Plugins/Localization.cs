// Stand-in for NGUI's Localization: texts by key from the CSV table Resources/Localization (header KEY,English,Korean,...).
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public static class Localization
{
	private static Dictionary<string, string[]> s_table;
	private static List<string> s_languages;
	private static string s_language = "English";

	public static string language
	{
		get { return s_language; }
		set { s_language = value; }
	}

	// The text of key in the current language, formatted with args; the key itself when there is none.
	public static string Get(string key, params object[] args)
	{
		if (s_table == null)
		{
			Load();
		}

		string[] row;
		int column = s_languages.IndexOf(s_language);
		if (column < 0 || !s_table.TryGetValue(key, out row) || column >= row.Length || row[column].Length == 0)
		{
			return key;
		}

		if (args == null || args.Length == 0)
		{
			return row[column];
		}
		return string.Format(row[column], args);
	}

	private static void Load()
	{
		s_table = new Dictionary<string, string[]>();
		s_languages = new List<string>();

		List<List<string>> rows = ParseCsv(Resources.Load<TextAsset>("Localization").text);

		// Header: KEY, then one column a language.
		for (int i = 1; i < rows[0].Count; ++i)
		{
			s_languages.Add(rows[0][i].Trim());
		}

		for (int r = 1; r < rows.Count; ++r)
		{
			List<string> row = rows[r];
			if (row.Count == 0 || row[0].Length == 0)
			{
				continue;
			}
			s_table[row[0]] = row.GetRange(1, row.Count - 1).ToArray();
		}
	}

	// Comma-separated rows; a field in double quotes may hold commas, line breaks and "" for a quote.
	private static List<List<string>> ParseCsv(string text)
	{
		List<List<string>> rows = new List<List<string>>();
		List<string> row = new List<string>();
		StringBuilder field = new StringBuilder();
		bool quoted = false;

		for (int i = 0; i < text.Length; ++i)
		{
			char c = text[i];
			if (quoted)
			{
				if (c != '"')
				{
					field.Append(c);
				}
				else if (i + 1 < text.Length && text[i + 1] == '"')
				{
					field.Append('"');
					++i;
				}
				else
				{
					quoted = false;
				}
			}
			else if (c == '"')
			{
				quoted = true;
			}
			else if (c == ',')
			{
				row.Add(field.ToString());
				field.Clear();
			}
			else if (c == '\n' || c == '\r')
			{
				if (c == '\r' && i + 1 < text.Length && text[i + 1] == '\n')
				{
					++i;
				}
				row.Add(field.ToString());
				field.Clear();
				rows.Add(row);
				row = new List<string>();
			}
			else
			{
				field.Append(c);
			}
		}

		if (field.Length > 0 || row.Count > 0)
		{
			row.Add(field.ToString());
			rows.Add(row);
		}
		return rows;
	}
}
