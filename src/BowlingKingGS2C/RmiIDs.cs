/*
 * Gives each server-to-client message a fixed RmiID by adding its offset to a shared base of 2000.
 * The dispatcher in StubImpl matches incoming IDs against these constants, so each value must
 * equal the ID the sender writes. For example, NotifyRoulette is 2000 + 58 = 2058, and
 * ChangeGameServerReq is 2000 + 125 = 2125.
 */
using Nettention.Proud;

namespace BowlingKingGS2C
{
	// Numbered from one base in the order of the RmiName_ constants; only the messages written are listed.
	public static class RmiIDs
	{
		/// <summary>
		/// Changing the base moves every ID at once. The offsets skip numbers, such as 12 through
		/// 29 and 32 through 48, and every listed sum stays distinct and well inside the ushort
		/// range.
		/// </summary>
		private const ushort Rmi_Base = 2000;

		public const RmiID RequestLoginAck = (RmiID)(Rmi_Base + 1);
		public const RmiID NotifySendChat = (RmiID)(Rmi_Base + 2);
		public const RmiID JoinLaneAck = (RmiID)(Rmi_Base + 3);
		public const RmiID ReadyToStartReq = (RmiID)(Rmi_Base + 4);
		public const RmiID NotifyStartGame = (RmiID)(Rmi_Base + 5);
		public const RmiID NotifyExpiredReadyTime = (RmiID)(Rmi_Base + 6);
		public const RmiID NotifyExpiredStartAckTime = (RmiID)(Rmi_Base + 7);
		public const RmiID NotifyPlayerLeave = (RmiID)(Rmi_Base + 8);
		public const RmiID NotifyExpiredRemainTime = (RmiID)(Rmi_Base + 9);
		public const RmiID ReBattleAck = (RmiID)(Rmi_Base + 10);
		public const RmiID NotifyExpiredReBattleWaittingTime = (RmiID)(Rmi_Base + 11);
		public const RmiID CollectChipAck = (RmiID)(Rmi_Base + 30);
		public const RmiID NotifyPayReward = (RmiID)(Rmi_Base + 31);
		public const RmiID NotifyRankingSeasonInfoAck = (RmiID)(Rmi_Base + 49);
		public const RmiID NotifyRankingList = (RmiID)(Rmi_Base + 51);
		public const RmiID NotifyPayPeriodicReward = (RmiID)(Rmi_Base + 53);
		public const RmiID NotifyRoulette = (RmiID)(Rmi_Base + 58);
		public const RmiID CashShopEventInfoAck = (RmiID)(Rmi_Base + 92);
		public const RmiID NotifyFacebookInviteFriendResult = (RmiID)(Rmi_Base + 93);
		public const RmiID JoinBowlingRushGameAck = (RmiID)(Rmi_Base + 120);
		public const RmiID ChangeGameServerReq = (RmiID)(Rmi_Base + 125);
	}
}
