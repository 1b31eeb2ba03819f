/// <summary>
/// A room of the joined lobby and its users by member number.
/// </summary>
public class Room
{
	public long _number;
	public Table<ulong, User> _users = new Table<ulong, User>();
}
