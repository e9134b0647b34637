/*
 * Ranking boards; BowlingRush, value 0, is the only one declared.
 */
namespace BKNetworkFrameworkCS
{
	public enum RankingType
	{
		BowlingRush = 0,
	}
}
