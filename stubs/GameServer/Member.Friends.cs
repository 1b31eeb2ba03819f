// Game server stand-in: a user's friends, those who play (the senders of the member mails, with
// their scores) and those who don't yet (to invite).
using System.Collections.Generic;

public partial class Member
{
	public class Friend
	{
		public long number;
		public string nick;
		public uint score;
		// Asked for a heart, sent a heart, invited.
		public bool asked, given, invited;
	}

	List<Friend> _friends, _invitees;

	/// <summary>
	/// Friend 1 to 3 (user number less 1 to 3), best scores 30000, 20000 and 10000.
	/// </summary>
	public List<Friend> friends
	{
		get { return _friends ??= new List<Friend> { Made(1, 30000), Made(2, 20000), Made(3, 10000) }; }
	}

	/// <summary>
	/// Two friends who don't play yet (user numbers 9000001, 9000002).
	/// </summary>
	public List<Friend> invitees
	{
		get { return _invitees ??= new List<Friend> { new Friend { number = 9000001, nick = "Invitee 1" }, new Friend { number = 9000002, nick = "Invitee 2" } }; }
	}

	Friend Made(int n, uint score)
	{
		return new Friend { number = number - n, nick = "Friend " + n, score = score };
	}
}
