/*
 * Holds an equipped ball's key and level, sent as two ints.
 */
namespace BKNetworkFrameworkCS
{
	public class CEquipBallInfo
	{
		public int Key;
		public int Level;
	}
}
