/// <summary>
/// Kind of bingo quest popup. NONE is 0, CONFIRM is 1 and NOTICE is 2.
/// </summary>
public enum ELpBingoQuestPopupType
{
	NONE,
	CONFIRM,
	NOTICE,
}
