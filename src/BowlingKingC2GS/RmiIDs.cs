/*
 * Fixes the numeric message IDs shared by the request proxy and the stub, as offsets from 1000.
 */
using Nettention.Proud;

namespace BowlingKingC2GS
{
	// Numbered from one base in the order of the RmiName_ constants; only the messages written are listed.
	public static class RmiIDs
	{
		/// <summary>
		/// Changing this base renumbers every ID. Both ends must agree on it, or the stub's switch
		/// matches nothing.
		/// </summary>
		private const ushort Rmi_Base = 1000;

		/// <summary>
		/// 1000 + 1 = 1001; the other IDs follow the same pattern, so NotifyOfferwallClick is 1105.
		/// </summary>
		public const RmiID RequestLogin = (RmiID)(Rmi_Base + 1);
		public const RmiID CollectChipReq = (RmiID)(Rmi_Base + 18);
		public const RmiID NotifyFacebookInviteFriends = (RmiID)(Rmi_Base + 19);
		public const RmiID NotifyTwitterLogin = (RmiID)(Rmi_Base + 35);
		public const RmiID NotifyADReward = (RmiID)(Rmi_Base + 39);
		public const RmiID RequestRankingList = (RmiID)(Rmi_Base + 40);
		public const RmiID ReqeuestRouletteStart = (RmiID)(Rmi_Base + 45);
		public const RmiID CashShopEventInfoReq = (RmiID)(Rmi_Base + 70);
		public const RmiID PeriodicRewardReq = (RmiID)(Rmi_Base + 71);
		public const RmiID JoinBowlingRushGameReq = (RmiID)(Rmi_Base + 87);
		public const RmiID NotifyOfferwallClick = (RmiID)(Rmi_Base + 105);
	}
}
