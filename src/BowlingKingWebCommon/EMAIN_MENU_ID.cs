/*
 * Lists main menu entries numbered from zero, so BowlingRush is 3.
 */
namespace BowlingKingWebCommon
{
	public enum EMAIN_MENU_ID
	{
		MiniGameSlotMachine = 0,
		MiniGameRoulette,
		JackpotKing,
		BowlingRush,
	}
}
