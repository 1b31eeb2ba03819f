namespace XLO.Client
{
	/// <summary>
	/// A joined lobby.
	/// </summary>
	public interface ILobby
	{
	}
}
