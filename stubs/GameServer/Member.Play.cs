// Game server stand-in: what the server sends a user on its own right after a reply (the play's
// result reports), in the order it was queued.
using System.Collections.Generic;
using XDR;

public partial class Member
{
	public readonly List<IMessage> outbox = new List<IMessage>();
}
