// Game server stand-in: what a user's state makes the server send on its own (a star-point exchange).
using System.Collections.Generic;
using XDR;

public partial class Member
{
	/// <summary>
	/// Messages the server sends on its own, after the reply to the request that brought them about.
	/// </summary>
	public readonly List<IMessage> outbox = new List<IMessage>();
}
