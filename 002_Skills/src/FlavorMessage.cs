/*
 * Wraps a Flavor so it can be read as a message: when top-level, Load consumes the four-byte
 * big-endian identifier, then the Flavor reads the rest. Save writes nothing and GetLength reports
 * zero.
 */
using System.IO;
using System.Net;

using XDR;
using XDR.Translator;

public sealed class FlavorMessage : IMessage
{
    public const int nMsgID = -9406842;

    /// <summary>
    /// True when this message is nested in another, so no identifier precedes the Flavor data.
    /// </summary>
    bool _sub = false;
    public Flavor _flavor = new Flavor();

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "FlavorMessage";
    }

    public override void SetSubMessageFlag(bool sub)
    {
        _sub = sub;
    }

    public override bool GetSubMessageFlag()
    {
        return _sub;
    }

    public override int GetLength()
    {
        return 0;
    }

    public override void Save(BinaryWriter stream)
    {
    }

    public override void Load(BinaryReader stream)
    {
        if (!_sub)
        {
            int msgId = IPAddress.NetworkToHostOrder(stream.ReadInt32());
        }
        _flavor.Load(stream);
    }
}
