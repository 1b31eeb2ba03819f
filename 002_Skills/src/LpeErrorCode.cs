/// <summary>
/// The server's error codes as the treasure chest panel names them.
/// </summary>
enum LpeErrorCode
{
	SUCCESS = (int)TELRERO_ERROR_CODE.ERR_SUCCESS,
	ERR_NO_LACK_TREASURE = (int)TELRERO_ERROR_CODE.ERR_NOT_ENOUGH_TREASURE_CHESTCOUNT,
	ERR_NO_LACK_TREASURE_KEY = (int)TELRERO_ERROR_CODE.ERR_NOT_ENOUGH_TREASURE_KEYCOUNT
}
