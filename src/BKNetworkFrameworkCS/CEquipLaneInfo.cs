/*
 * Holds an equipped lane's key and level, sent as two ints.
 */
namespace BKNetworkFrameworkCS
{
	public class CEquipLaneInfo
	{
		public int Key;
		public int Level;
	}
}
