namespace BowlingKingCommon
{
	public enum EMINI_GAME_COST_TYPE
	{
		Chip = 0,
		Cash,
		ViewAD,
	}
}
