/// <summary>
/// Block shown on the result panel, as the server sends it (an sbyte).
/// </summary>
public enum DisplayBlockType : sbyte
{
	DBT_NONE,
	DBT_HYPER,
	DBT_BROWN
}
