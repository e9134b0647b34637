/*
 * Holds the player's account as the login answer carries it; CMyMarshaler reads and writes these
 * fields in exactly this order.
 */
using System;

namespace BKNetworkFrameworkCS
{
	public class CActorInfo
	{
		public string UID;
		public int PID;
		public string Name;
		public string FacebookID;
		public string CountryCode;
		public int Level;
		public int Exp;
		public int MaxExp;
		public long Cash;
		public long Chip;
		public int Stamina;
		public DateTime StaminaChargeTime;
		public bool IsFacebookAccount;
		public int GamePlayCount;
		public int AllGamePlayCount;
		public int GameWinCount;
		public int ConnectCount;
	}
}
