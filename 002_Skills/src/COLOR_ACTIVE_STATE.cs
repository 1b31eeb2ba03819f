/// <summary>
/// Picks the active colour channel. NONE is 0, and ColorR through ColorA are 1 to 4.
/// </summary>
public enum COLOR_ACTIVE_STATE
{
    NONE,
    ColorR,
    ColorG,
    ColorB,
    ColorA,
}
