/*
 * A reward tied to the range conditionValueMin to conditionValueMax; NotifyRankingSeasonInfoAck
 * sends lists of these.
 */
namespace BKNetworkFrameworkCS
{
	public class RankingRewardInfo
	{
		public int conditionValueMin;
		public int conditionValueMax;
		public RewardType rewardType;
		public long rewardValue;
	}
}
