/*
 * Parses the JSON object into a dictionary once, when Instance is first accessed. Each property
 * reads its key from that dictionary every time it is called and converts the stored value to int
 * or bool.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

// Server (shard) settings, from Resources/ShardConfig.json: member name -> value.
public class ShardConfigInfo
{
	static ShardConfigInfo s_instance = null;

	public static ShardConfigInfo Instance
	{
		get
		{
			if (s_instance == null)
			{
				s_instance = new ShardConfigInfo();
			}
			return s_instance;
		}
	}

	private Dictionary<string, object> m_values;

	public ShardConfigInfo()
	{
		// The parsed object is kept as-is; values are only checked and converted when a property
		// is read.
		m_values = (Dictionary<string, object>)MiniJSON.Json.Deserialize(Resources.Load<TextAsset>("ShardConfig").text);
	}

	/// <summary>
	/// A key missing from the file throws KeyNotFoundException when the property is read, not at
	/// load time. A value that cannot be converted throws as well.
	/// </summary>
	private int GetInt(string key) { return Convert.ToInt32(m_values[key]); }
	private bool GetBool(string key) { return Convert.ToBoolean(m_values[key]); }

	/// <summary>
	/// Each property name matches its JSON key exactly, including spelling, so renaming a property
	/// must keep the key string unchanged.
	/// </summary>
	public int BowlingRushOpenLevel { get { return GetInt("BowlingRushOpenLevel"); } }
	public int BowlingRush_cash_entryfee_amount { get { return GetInt("BowlingRush_cash_entryfee_amount"); } }
	public int BowlingRush_chip_entryfee_amount { get { return GetInt("BowlingRush_chip_entryfee_amount"); } }
	public int BowlingRush_freechance_amount { get { return GetInt("BowlingRush_freechance_amount"); } }
	public int BowlingRush_freechance_period { get { return GetInt("BowlingRush_freechance_period"); } }
	public int BowlingRush_adentry_amount { get { return GetInt("BowlingRush_adentry_amount"); } }
	public bool CanRecvAdReward { get { return GetBool("CanRecvAdReward"); } }
	public bool CanRecvReward { get { return GetBool("CanRecvReward"); } }
	public bool IsColletingOn { get { return GetBool("IsColletingOn"); } }
	public int CollectingReward { get { return GetInt("CollectingReward"); } }
	public int CollectingCoolTimeResetReward { get { return GetInt("CollectingCoolTimeResetReward"); } }
	public int InviteRewardChip { get { return GetInt("InviteRewardChip"); } }
	public int MaxDailyInviteCnt { get { return GetInt("MaxDailyInviteCnt"); } }
	public int MaxStamina { get { return GetInt("MaxStamina"); } }
	public int StaminaRecoveryTime { get { return GetInt("StaminaRecoveryTime"); } }
	public bool TrickShotFriendMatch { get { return GetBool("TrickShotFriendMatch"); } }
}
