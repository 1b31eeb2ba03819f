// Game server stand-in: the messages a server sends on its own (a mission done, a reward due),
// queued by the request whose result reached that point and sent after its reply.
using System.Collections.Generic;
using XDR;

public partial class Member
{
	public readonly List<IMessage> sent = new List<IMessage>();

	public IMessage[] TakeSent()
	{
		IMessage[] taken = sent.ToArray();
		sent.Clear();
		return taken;
	}
}
