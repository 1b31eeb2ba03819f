/// <summary>
/// Inventory slots in the order of MaterialType's items (MAT_TP_LASTSPURT = 100 is slot 0).
/// </summary>
public enum INVENTORY_INDEX
{
	INVEN_LASTSPURT = 0,
	INVEN_MULTIPLE_SCORE,
	INVEN_EASYCOMBO,
	INVEN_COLOR_SPLASH,
	INVEN_TIME_PLUS,
	INVEN_COMBINATION,
	INVEN_SPECIAL_CANDY,
}
