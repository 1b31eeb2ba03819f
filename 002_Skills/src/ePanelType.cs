/// <summary>
/// Animation indexes of the reward frame back panel.
/// </summary>
public enum ePanelType
{
	currentYet = 0,
	current = 1,
	already = 2,
}
