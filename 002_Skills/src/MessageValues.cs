/// <summary>
/// Groups constant key strings under one class per stage: initiating, connecting and relaying.
/// </summary>
public class Initiating
{
    public const string Peer = "Initiating.Peer";
	public const string Reservers = "Reservers";
}

public class Connecting
{
    public const string Peer = "Connecting.Peer";
    public const string SuperGUID = "Super";
    public const string SuperIP = "SuperIP";
	public const string Started = "Started";
}

public class Relaying
{
    public const string Sender = "Sender";
}
