// A reward of the reward table: what it pays, and whether it is paid only once.
public class AccountRewardInfo
{
	public CommonDefine.RewardType rewardType;
	public int rewardCost;
	public bool isOnce;
}
