/// <summary>
/// Popup kind. NONE is 0 and BINGO_QUEST is 1.
/// </summary>
public enum ELpPopupType
{
	NONE,
	BINGO_QUEST,
}
