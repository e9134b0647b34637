/*
 * Keeps in memory the keys of the balls the user owns; AddBall ignores a key that is already
 * there, so each key appears once and only real additions are logged.
 */
using System.Collections.Generic;
using UnityEngine;

public class EquipmentManager
{
	static EquipmentManager s_instance = null;

	public static EquipmentManager Instance
	{
		get
		{
			if (s_instance == null)
			{
				s_instance = new EquipmentManager();
			}
			return s_instance;
		}
	}

	// Keys of the balls the user owns.
	private List<int> m_ownedBalls = new List<int>();

	public void AddBall(int ballKey)
	{
		if (!m_ownedBalls.Contains(ballKey))
		{
			m_ownedBalls.Add(ballKey);
			Debug.Log("EquipmentManager: ball " + ballKey + " added, " + m_ownedBalls.Count + " owned");
		}
	}
}
