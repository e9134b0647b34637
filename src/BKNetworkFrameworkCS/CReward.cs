/*
 * A reward of a RewardType with a Key and amount; NotifyRoulette sends one.
 */
namespace BKNetworkFrameworkCS
{
	public class CReward
	{
		public RewardType Type;
		public int Key;
		public long Value;
	}
}
