/// <summary>
/// What fires a jewel command: Bang and Touch index the jewel's command lists; None is never fired.
/// </summary>
public enum ELpJewelTrigger
{
	Bang,
	Touch,
	None
}
