/*
 * Holds an equipped pin's key and level, sent as two ints.
 */
namespace BKNetworkFrameworkCS
{
	public class CEquipPinInfo
	{
		public int Key;
		public int Level;
	}
}
