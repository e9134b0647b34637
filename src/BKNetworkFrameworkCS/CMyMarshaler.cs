/*
 * Turns the game's network records into Message fields and back, so the C2GS proxy and GS2C stub
 * can carry them. Scalars and strings go through the library Marshaler; dates, int lists,
 * byte-to-int dictionaries and every record type go through overloads here, and the records call
 * those overloads for their nested dates and collections. Collections travel as an int count
 * followed by the items; null is written as count 0 and read back as an empty collection. Each
 * Read creates a new object and fills it.
 */
using System;
using System.Collections.Generic;
using Nettention.Proud;

namespace BKNetworkFrameworkCS
{
	// Marshals the game's own types; each Read takes the fields in the order its Write puts them.
	public static class CMyMarshaler
	{
		/// <summary>
		/// Marshaler.Read hands its value back through an out parameter, which Func cannot express,
		/// so readers are passed as this delegate.
		/// </summary>
		private delegate void Reader<T>(Message msg, out T value);

		private static void WriteList<T>(Message msg, List<T> list, Action<Message, T> write)
		{
			// Example: [4, 7] goes as 2, 4, 7, and null goes as a lone 0.
			Marshaler.Write(msg, list == null ? 0 : list.Count);
			if (list != null)
				foreach (T item in list)
					write(msg, item);
		}

		private static List<T> ReadList<T>(Message msg, Reader<T> read)
		{
			// The count comes from the message; a negative count makes the List constructor throw.
			Marshaler.Read(msg, out int count);
			List<T> list = new List<T>(count);
			for (int i = 0; i < count; ++i)
			{
				read(msg, out T item);
				list.Add(item);
			}
			return list;
		}

		/// <summary>
		/// ToBinary packs ticks and DateTimeKind into one long; a Local time comes back in the
		/// reading machine's local zone.
		/// </summary>
		public static void Write(Message msg, DateTime value) { Marshaler.Write(msg, value.ToBinary()); }
		public static void Read(Message msg, out DateTime value) { Marshaler.Read(msg, out long binary); value = DateTime.FromBinary(binary); }

		/// <summary>
		/// Marshaler.Write and Marshaler.Read convert to their int overloads because the delegate
		/// types ask for int.
		/// </summary>
		public static void Write(Message msg, List<int> value) { WriteList(msg, value, Marshaler.Write); }
		public static void Read(Message msg, out List<int> value) { value = ReadList<int>(msg, Marshaler.Read); }

		public static void Write(Message msg, Dictionary<byte, int> value)
		{
			// Same count-then-items form as the lists, written by hand because each item is two
			// values.
			Marshaler.Write(msg, value == null ? 0 : value.Count);
			if (value != null)
			{
				foreach (KeyValuePair<byte, int> pair in value)
				{
					// Each pair goes as a byte key then an int value, so {1: 3} is sent as 1, 1,
					// 3.
					Marshaler.Write(msg, pair.Key);
					Marshaler.Write(msg, pair.Value);
				}
			}
		}

		public static void Read(Message msg, out Dictionary<byte, int> value)
		{
			Marshaler.Read(msg, out int count);
			value = new Dictionary<byte, int>();
			for (int i = 0; i < count; ++i)
			{
				Marshaler.Read(msg, out byte key);
				Marshaler.Read(msg, out int item);
				// The indexer keeps the last value for a repeated key instead of throwing.
				value[key] = item;
			}
		}

		/// <summary>
		/// Inserting a field here without the matching Read shifts every later field, so the two
		/// must change together.
		/// </summary>
		public static void Write(Message msg, CActorInfo value)
		{
			Marshaler.Write(msg, value.UID);
			Marshaler.Write(msg, value.PID);
			Marshaler.Write(msg, value.Name);
			Marshaler.Write(msg, value.FacebookID);
			Marshaler.Write(msg, value.CountryCode);
			Marshaler.Write(msg, value.Level);
			Marshaler.Write(msg, value.Exp);
			Marshaler.Write(msg, value.MaxExp);
			Marshaler.Write(msg, value.Cash);
			Marshaler.Write(msg, value.Chip);
			Marshaler.Write(msg, value.Stamina);
			// Dates use this class's overload, one long each.
			Write(msg, value.StaminaChargeTime);
			Marshaler.Write(msg, value.IsFacebookAccount);
			Marshaler.Write(msg, value.GamePlayCount);
			Marshaler.Write(msg, value.AllGamePlayCount);
			Marshaler.Write(msg, value.GameWinCount);
			Marshaler.Write(msg, value.ConnectCount);
		}

		public static void Read(Message msg, out CActorInfo value)
		{
			// Fields are read straight into the new object through out arguments.
			value = new CActorInfo();
			Marshaler.Read(msg, out value.UID);
			Marshaler.Read(msg, out value.PID);
			Marshaler.Read(msg, out value.Name);
			Marshaler.Read(msg, out value.FacebookID);
			Marshaler.Read(msg, out value.CountryCode);
			Marshaler.Read(msg, out value.Level);
			Marshaler.Read(msg, out value.Exp);
			Marshaler.Read(msg, out value.MaxExp);
			Marshaler.Read(msg, out value.Cash);
			Marshaler.Read(msg, out value.Chip);
			Marshaler.Read(msg, out value.Stamina);
			Read(msg, out value.StaminaChargeTime);
			Marshaler.Read(msg, out value.IsFacebookAccount);
			Marshaler.Read(msg, out value.GamePlayCount);
			Marshaler.Read(msg, out value.AllGamePlayCount);
			Marshaler.Read(msg, out value.GameWinCount);
			Marshaler.Read(msg, out value.ConnectCount);
		}

		/// <summary>
		/// Ten bools, then the three dates, then six ints, then the two collections; Read below
		/// takes them in that order.
		/// </summary>
		public static void Write(Message msg, CActorInfo_Extra value)
		{
			Marshaler.Write(msg, value.IsNewInstaller);
			Marshaler.Write(msg, value.IsNewUser);
			Marshaler.Write(msg, value.ClearBeginnerTutorial);
			Marshaler.Write(msg, value.IsTutorialWin);
			Marshaler.Write(msg, value.IsOpenedSlotMachine);
			Marshaler.Write(msg, value.IsDeliberate);
			Marshaler.Write(msg, value.CanPlayAttendance);
			Marshaler.Write(msg, value.CanPlayFreeSlotMachine);
			Marshaler.Write(msg, value.IsViewOfferForTapjoy);
			Marshaler.Write(msg, value.IsViewOfferForSuperSonic);
			Write(msg, value.FreeSlotMachineTime);
			Write(msg, value.CollectTime);
			Write(msg, value.JackpotKingRefreshTime);
			Marshaler.Write(msg, value.InviteFriendCount);
			Marshaler.Write(msg, value.DailyInviteCnt);
			Marshaler.Write(msg, value.MinigamePlayPossibleCount);
			Marshaler.Write(msg, value.MinigameRoulettePossibleCount);
			Marshaler.Write(msg, value.MinigameJackpotKingPossibleCount);
			Marshaler.Write(msg, value.MinigameRushPossibleCount);
			// The two collections come last, each as a count and its items.
			Write(msg, value.ReceivedRewards);
			Write(msg, value.PeriodicRewardCounts);
		}

		public static void Read(Message msg, out CActorInfo_Extra value)
		{
			value = new CActorInfo_Extra();
			Marshaler.Read(msg, out value.IsNewInstaller);
			Marshaler.Read(msg, out value.IsNewUser);
			Marshaler.Read(msg, out value.ClearBeginnerTutorial);
			Marshaler.Read(msg, out value.IsTutorialWin);
			Marshaler.Read(msg, out value.IsOpenedSlotMachine);
			Marshaler.Read(msg, out value.IsDeliberate);
			Marshaler.Read(msg, out value.CanPlayAttendance);
			Marshaler.Read(msg, out value.CanPlayFreeSlotMachine);
			Marshaler.Read(msg, out value.IsViewOfferForTapjoy);
			Marshaler.Read(msg, out value.IsViewOfferForSuperSonic);
			Read(msg, out value.FreeSlotMachineTime);
			Read(msg, out value.CollectTime);
			Read(msg, out value.JackpotKingRefreshTime);
			Marshaler.Read(msg, out value.InviteFriendCount);
			Marshaler.Read(msg, out value.DailyInviteCnt);
			Marshaler.Read(msg, out value.MinigamePlayPossibleCount);
			Marshaler.Read(msg, out value.MinigameRoulettePossibleCount);
			Marshaler.Read(msg, out value.MinigameJackpotKingPossibleCount);
			Marshaler.Read(msg, out value.MinigameRushPossibleCount);
			Read(msg, out value.ReceivedRewards);
			Read(msg, out value.PeriodicRewardCounts);
		}

		/// <summary>
		/// The opponent record is a five-field subset of CActorInfo, without FacebookID or any
		/// field after CountryCode except Level.
		/// </summary>
		public static void Write(Message msg, CActorInfo_Opponent value)
		{
			Marshaler.Write(msg, value.UID);
			Marshaler.Write(msg, value.PID);
			Marshaler.Write(msg, value.Name);
			Marshaler.Write(msg, value.CountryCode);
			Marshaler.Write(msg, value.Level);
		}

		public static void Read(Message msg, out CActorInfo_Opponent value)
		{
			value = new CActorInfo_Opponent();
			Marshaler.Read(msg, out value.UID);
			Marshaler.Read(msg, out value.PID);
			Marshaler.Read(msg, out value.Name);
			Marshaler.Read(msg, out value.CountryCode);
			Marshaler.Read(msg, out value.Level);
		}

		public static void Write(Message msg, CAchievementInProgress value) { Marshaler.Write(msg, value.ID); Marshaler.Write(msg, value.Count); }
		public static void Read(Message msg, out CAchievementInProgress value) { value = new CAchievementInProgress(); Marshaler.Read(msg, out value.ID); Marshaler.Read(msg, out value.Count); }
		/// <summary>
		/// The Write and Read method groups resolve to the record overloads by the delegate's item
		/// type.
		/// </summary>
		public static void Write(Message msg, List<CAchievementInProgress> value) { WriteList(msg, value, Write); }
		public static void Read(Message msg, out List<CAchievementInProgress> value) { value = ReadList<CAchievementInProgress>(msg, Read); }

		public static void Write(Message msg, CEquipBallInfo value) { Marshaler.Write(msg, value.Key); Marshaler.Write(msg, value.Level); }
		/// <summary>
		/// Ball, pin and lane records share one layout, key then level, yet each needs its own
		/// overload for its type.
		/// </summary>
		public static void Read(Message msg, out CEquipBallInfo value) { value = new CEquipBallInfo(); Marshaler.Read(msg, out value.Key); Marshaler.Read(msg, out value.Level); }
		public static void Write(Message msg, CEquipPinInfo value) { Marshaler.Write(msg, value.Key); Marshaler.Write(msg, value.Level); }
		public static void Read(Message msg, out CEquipPinInfo value) { value = new CEquipPinInfo(); Marshaler.Read(msg, out value.Key); Marshaler.Read(msg, out value.Level); }
		public static void Write(Message msg, CEquipLaneInfo value) { Marshaler.Write(msg, value.Key); Marshaler.Write(msg, value.Level); }
		public static void Read(Message msg, out CEquipLaneInfo value) { value = new CEquipLaneInfo(); Marshaler.Read(msg, out value.Key); Marshaler.Read(msg, out value.Level); }

		public static void Write(Message msg, CReward value)
		{
			// The enum travels as its int.
			Marshaler.Write(msg, (int)value.Type);
			Marshaler.Write(msg, value.Key);
			Marshaler.Write(msg, value.Value);
		}

		public static void Read(Message msg, out CReward value)
		{
			value = new CReward();
			Marshaler.Read(msg, out int type);
			// The cast accepts any int, so a number outside RewardType still gives a value.
			value.Type = (RewardType)type;
			Marshaler.Read(msg, out value.Key);
			Marshaler.Read(msg, out value.Value);
		}

		public static void Write(Message msg, CRankingInfo value) { Marshaler.Write(msg, value.Ranking); Marshaler.Write(msg, value.Score); }
		public static void Read(Message msg, out CRankingInfo value) { value = new CRankingInfo(); Marshaler.Read(msg, out value.Ranking); Marshaler.Read(msg, out value.Score); }

		/// <summary>
		/// Ranking, player id, name, country, score; the ranking list repeats this per entry after
		/// its count.
		/// </summary>
		public static void Write(Message msg, CRankingUserData value)
		{
			Marshaler.Write(msg, value.Ranking);
			Marshaler.Write(msg, value.UserPID);
			Marshaler.Write(msg, value.Name);
			Marshaler.Write(msg, value.CountryCode);
			Marshaler.Write(msg, value.Score);
		}

		public static void Read(Message msg, out CRankingUserData value)
		{
			value = new CRankingUserData();
			Marshaler.Read(msg, out value.Ranking);
			Marshaler.Read(msg, out value.UserPID);
			Marshaler.Read(msg, out value.Name);
			Marshaler.Read(msg, out value.CountryCode);
			Marshaler.Read(msg, out value.Score);
		}

		public static void Write(Message msg, List<CRankingUserData> value) { WriteList(msg, value, Write); }
		public static void Read(Message msg, out List<CRankingUserData> value) { value = ReadList<CRankingUserData>(msg, Read); }

		public static void Write(Message msg, RankingRewardInfo value)
		{
			Marshaler.Write(msg, value.conditionValueMin);
			Marshaler.Write(msg, value.conditionValueMax);
			// rewardType goes as an int between the two bounds and the value, and Read takes it in
			// the same place.
			Marshaler.Write(msg, (int)value.rewardType);
			Marshaler.Write(msg, value.rewardValue);
		}

		public static void Read(Message msg, out RankingRewardInfo value)
		{
			value = new RankingRewardInfo();
			Marshaler.Read(msg, out value.conditionValueMin);
			Marshaler.Read(msg, out value.conditionValueMax);
			Marshaler.Read(msg, out int type);
			value.rewardType = (RewardType)type;
			Marshaler.Read(msg, out value.rewardValue);
		}

		public static void Write(Message msg, List<RankingRewardInfo> value) { WriteList(msg, value, Write); }
		public static void Read(Message msg, out List<RankingRewardInfo> value) { value = ReadList<RankingRewardInfo>(msg, Read); }
	}
}
