/*
 * Reward kinds numbered 0 to 3: Cash, Chip, Ticket, Ball.
 */
namespace BKNetworkFrameworkCS
{
	public enum RewardType
	{
		Cash = 0,
		Chip,
		Ticket,
		Ball,
	}
}
