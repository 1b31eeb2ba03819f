/// <summary>
/// The raid target block; the value is the block colour (Jewel.Category) and the flag-pivot index.
/// </summary>
public enum HyperBlockType
{
	HYPER_BLOCK_4_YELLOW_DUCK,
	HYPER_BLOCK_4_BROWN,
	HYPER_BLOCK_4_GREEN_FROG,
	HYPER_BLOCK_4_PINK_CONY,
	HYPER_BLOCK_4_WHITE_MOON,
	HYPER_BLOCK_4_RED_MOON,
	HYPER_BLOCK_4_BLUE_CAT,
}
