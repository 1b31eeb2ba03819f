/*
 * Defines a message with no fields, so its whole content is the four-byte big-endian message ID.
 * With the sub-message flag set, GetLength returns zero, Save writes nothing and Load reads
 * nothing, so the message then takes no bytes at all.
 */
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;

public sealed class XXP_TELRERO_V29_5_RewardSecondAnniversaryLoginEventToC : IMessage
{
    public const  int    nMsgID = 234234650;

    private bool         bSubMessageFlag;



    public XXP_TELRERO_V29_5_RewardSecondAnniversaryLoginEventToC()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "XXP_TELRERO_V29_5_RewardSecondAnniversaryLoginEventToC";
    }

    /// <summary>
    /// Returns only the header size, or zero when the flag is set.
    /// </summary>
    public override int GetLength()
    {
        int length = 0;

        if (!bSubMessageFlag)
            length += Serializer.GetIntLength(nMsgID);


        return length;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!bSubMessageFlag)
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));

    }

    /// <summary>
    /// Only the ID is checked: a mismatch throws XDRException, and a match consumes exactly four
    /// bytes.
    /// </summary>
    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int check_nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (check_nMsgID != nMsgID)
                throw new XDRException("XXP_TELRERO_V29_5_RewardSecondAnniversaryLoginEventToC.Load() - Invalid message identifier");
        }

    }

    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag()
    {
        return bSubMessageFlag;
    }
}
