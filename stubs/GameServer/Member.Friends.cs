// Game server stand-in: a user's friends, those who play (the senders of the member mails, with
// their scores; one dormant), those who don't yet (to invite), and the ranking's event friend.
using System.Collections.Generic;

public partial class Member
{
	public class Friend
	{
		public long number;
		public string nick;
		public uint score;
		// Asked for a heart, sent a heart, invited; away for two weeks (no score this week), sent a
		// wake-up gift.
		public bool asked, given, invited, dormant, woken;
	}

	List<Friend> _friends, _invitees;

	/// <summary>
	/// The ranking's event friend (a character, user number 10000001), whose score is the one to
	/// beat for its reward: rubies (NPCRankingEventRewardType 1), told by an image.
	/// </summary>
	public readonly Friend eventFriend = new Friend { number = 10000001, nick = "Event Friend", score = 15000 };

	/// <summary>
	/// Friend 1 to 3 (user number less 1 to 3), best scores 30000, 20000 and 10000; friend 3 dormant.
	/// </summary>
	public List<Friend> friends
	{
		get { return _friends ??= new List<Friend> { Made(1, 30000), Made(2, 20000), new Friend { number = number - 3, nick = "Friend 3", score = 10000, dormant = true } }; }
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
