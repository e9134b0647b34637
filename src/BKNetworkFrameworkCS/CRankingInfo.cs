/*
 * Rank and score pair; NotifyRankingList sends one as the player's own entry.
 */
namespace BKNetworkFrameworkCS
{
	public class CRankingInfo
	{
		public int Ranking;
		public long Score;
	}
}
