/*
 * One ranking row (rank, UserPID, name, country, score); NotifyRankingList sends lists of these.
 */
namespace BKNetworkFrameworkCS
{
	public class CRankingUserData
	{
		public int Ranking;
		public int UserPID;
		public string Name;
		public string CountryCode;
		public long Score;
	}
}
