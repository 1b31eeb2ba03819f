// Game server stand-in: a user's event state besides the values: the login rewards, which the server
// sends once the lobby shows its main screen, and the mails the login events put in the box.
using System.Collections.Generic;
using XDR;

public partial class Member
{
	public readonly List<IMessage> atMain = new List<IMessage>();

	/// <summary>
	/// The login events' rewards wait in the gift box (title 5 an event's, 13 the cross
	/// promotion's): 3 hearts and 5 rubies.
	/// </summary>
	void SeasonGifts()
	{
		gifts.Add(new Mail { id = 12, type = 5, itemType = 2, rewardParam = 3 });
		gifts.Add(new Mail { id = 13, type = 13, itemType = 1, rewardParam = 5 });
	}
}
