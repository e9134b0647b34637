using UnityEngine;
using System;
using System.Text;

public static class Utility
{
	// Days since 1970-01-01 of the local date.
	public static int DayCount()
	{
		return (int)(DateTime.Now.Date - new DateTime(1970, 1, 1)).TotalDays;
	}

	// Moves the child under the parent, keeping its local position and scale.
	public static void SetParentSaveChildLocalTranform(Transform parent, Transform child)
	{
		Vector3 localPosition = child.localPosition;
		Vector3 localScale = child.localScale;

		child.SetParent(parent);

		child.localPosition = localPosition;
		child.localScale = localScale;
	}

	public static string ToString(byte[] data)
	{
		return Encoding.UTF8.GetString(data);
	}
}
