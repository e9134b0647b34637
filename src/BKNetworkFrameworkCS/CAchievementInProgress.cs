/*
 * Carries one achievement's progress as an ID and its count.
 */
namespace BKNetworkFrameworkCS
{
	public class CAchievementInProgress
	{
		public int ID;
		public int Count;
	}
}
