namespace XLO.Client
{
	/// <summary>
	/// What the lobby list tells of one lobby.
	/// </summary>
	public interface ILobbyInfo
	{
		uint GetLobbyID();
		string GetLobbyName();
		long GetChannelGroupId();
		string GetChannelGroupName();
		uint GetCurUserCount();
		uint GetMaxUserCount();
		string GetIp();
		uint GetPort();
		void SetData(object data);
		object GetData();
	}
}
