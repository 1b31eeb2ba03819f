/// <summary>
/// A user known to the client: its member number and how it is related to the signed-in user.
/// </summary>
public class User
{
	public enum Mate {
		NoMate, GameMate, PlayMate, GameAndPlayMate
	}

	/// <summary>
	/// The user before login: number 0.
	/// </summary>
	public static readonly User _empty = new User(0);

	public long _number;
	public Mate _mate;

	public User(long number) {
		_number = number;
	}
}
