namespace BowlingKingCommon
{
	// The names of the errors shown to the player are also Localization keys.
	public enum COMMON_ERROR_CODE
	{
		ERROR_SUCCESS = 0,
		ERROR_NOT_ENOUGH_CHIP,
		ERROR_NOT_ENOUGH_CASH,
		ERROR_COLLECT_COOL_TIME,
	}
}
