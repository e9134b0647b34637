namespace BowlingKingCommon
{
	// The names are also Localization keys of the error texts.
	public enum COMMON_ERROR_CODE
	{
		ERROR_SUCCESS = 0,
		ERROR_NOT_ENOUGH_CHIP,
		ERROR_NOT_ENOUGH_CASH,
		ERROR_COLLECT_COOL_TIME,
		ERROR_BOWLING_RUSH_NOT_FOUND_HURDLE_SET,
	}
}
