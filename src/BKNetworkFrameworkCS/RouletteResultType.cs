/*
 * Roulette outcome codes: 0 is Successed and 1 is NotEnoughCash.
 */
namespace BKNetworkFrameworkCS
{
	public enum RouletteResultType
	{
		Successed = 0,
		NotEnoughCash,
	}
}
