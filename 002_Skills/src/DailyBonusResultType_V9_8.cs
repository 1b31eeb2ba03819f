/// <summary>
/// Daily bonus slot result as the server sends it.
/// </summary>
public enum DailyBonusResultType_V9_8
{
	DBRT_V9_8_NONE,
	DBRT_V9_8_TIME_PLUS_1,
	DBRT_V9_8_COLOR_SPLASH_1,
	DBRT_V9_8_COMBINATION_1,
	DBRT_V9_8_SPECIAL_CANDY_1
}
