/// <summary>
/// Pre-game shop items; ItemShop prices toggle i as ItemType i + 1.
/// </summary>
public enum ItemType
{
	IT_CREATE_SPBLOCK = 1,
	IT_ADD_PLAYTIME = 2,
	IT_ADD_BONUSSCORE = 3,
}
