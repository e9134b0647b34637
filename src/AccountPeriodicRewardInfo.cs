// One step of a periodic reward: the item and how many the n-th reward of the period pays.
public class AccountPeriodicRewardInfo
{
	public int itemId;
	public int count;
}
