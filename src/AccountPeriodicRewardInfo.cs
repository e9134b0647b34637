// One reward of a period; the callers only ask whether the n-th one exists.
public class AccountPeriodicRewardInfo
{
}
