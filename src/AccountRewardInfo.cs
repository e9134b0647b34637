// A reward of the reward table: what it pays, and whether it is paid only once.
public class AccountRewardInfo
{
	public int rewardCost;
	public bool isOnce;
}
