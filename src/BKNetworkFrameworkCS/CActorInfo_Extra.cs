/*
 * Holds the login answer's extra account state: flags, times in server time, counters, and the
 * reward state that AccountRewardManager takes over. The two collections start empty, so a new
 * object has no received rewards. CMyMarshaler sends the fields in declaration order, with the
 * collections last.
 */
using System;
using System.Collections.Generic;

namespace BKNetworkFrameworkCS
{
	public class CActorInfo_Extra
	{
		public bool IsNewInstaller;
		public bool IsNewUser;
		public bool ClearBeginnerTutorial;
		public bool IsTutorialWin;
		public bool IsOpenedSlotMachine;
		public bool IsDeliberate;
		public bool CanPlayAttendance;
		public bool CanPlayFreeSlotMachine;
		public bool IsViewOfferForTapjoy;
		public bool IsViewOfferForSuperSonic;
		public DateTime FreeSlotMachineTime;
		public DateTime CollectTime;
		public DateTime JackpotKingRefreshTime;
		public int InviteFriendCount;
		public int DailyInviteCnt;
		public int MinigamePlayPossibleCount;
		public int MinigameRoulettePossibleCount;
		public int MinigameJackpotKingPossibleCount;
		public int MinigameRushPossibleCount;
		// CommonDefine.RewardType values of the one-time rewards already received.
		public List<int> ReceivedRewards = new List<int>();
		// CommonDefine.PeriodicRewardType -> rewards received in the current period.
		public Dictionary<byte, int> PeriodicRewardCounts = new Dictionary<byte, int>();
	}
}
