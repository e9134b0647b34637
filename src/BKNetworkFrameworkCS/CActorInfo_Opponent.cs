/*
 * Holds another player's short profile: ids, name, country and level.
 */
namespace BKNetworkFrameworkCS
{
	public class CActorInfo_Opponent
	{
		public string UID;
		public int PID;
		public string Name;
		public string CountryCode;
		public int Level;
	}
}
