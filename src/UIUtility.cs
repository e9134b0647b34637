using UnityEngine;
using System;
using System.Collections;

public static class UIUtility
{
	// Counts the label from start to end over time seconds after delay, written as a number
	// ("Number" text) when isNumber is set.
	public static IEnumerator ChipLabelAnim(UILabel label, float delay, float time, long start, long end, bool isNumber, Action onEnd)
	{
		if (delay > 0)
			yield return new WaitForSeconds(delay);

		float elapsed = 0.0f;
		while (elapsed < time)
		{
			label.text = NumberText(start + (long)((end - start) * (elapsed / time)), isNumber);
			yield return null;
			elapsed += Time.deltaTime;
		}

		label.text = NumberText(end, isNumber);
		if (onEnd != null)
			onEnd();
	}

	static string NumberText(long value, bool isNumber)
	{
		return isNumber ? Localization.Get("Number", value) : value.ToString();
	}

	// The name the label can show: the user id when the name is empty or has characters the
	// label's font has no glyphs for (control characters, emoji).
	public static string SetLabelTextPossible(UILabel label, string name, string uid)
	{
		if (string.IsNullOrEmpty(name))
			return uid;

		foreach (char c in name)
		{
			if (char.IsControl(c) || char.IsSurrogate(c))
				return uid;
		}
		return name;
	}

	public static void SetUserName(UILabel label, string name)
	{
		label.text = name;
	}
}
