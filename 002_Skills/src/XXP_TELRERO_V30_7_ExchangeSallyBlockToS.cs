/*
 * Converts a two-field message, a long followed by a byte, to and from a binary stream, with an
 * optional four-byte ID in front controlled by the sub-message flag. Save and Load must keep the
 * long before the byte, as GetLength and the layout block do.
 */
using System.Net;
using System.IO;
using XDR;
using XDR.Translator;

/// <summary>
/// Message XXP_TELRERO_V30_7_ExchangeSallyBlockToS.
/// </summary>
public sealed class XXP_TELRERO_V30_7_ExchangeSallyBlockToS : IMessage
{
    /*
    [long][userNo]
    [byte][seq]
    */
    public const int nMsgID = 216333482;
    private bool bSubMessageFlag;
    public long userNo;
    /// <summary>
    /// One byte on the wire, so only 0 to 255 can be sent.
    /// </summary>
    public byte seq;

    public XXP_TELRERO_V30_7_ExchangeSallyBlockToS()
    {
        this.bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "XXP_TELRERO_V30_7_ExchangeSallyBlockToS";
    }

    public override int GetLength()
    {
        int size = 0;
        if (!bSubMessageFlag) size += Serializer.GetIntLength(nMsgID);
        size += Serializer.GetLongLength(userNo); // userNo
        size += Serializer.GetByteLength(seq); // seq
        return size;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!bSubMessageFlag) stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        Serializer.SaveLong(stream,userNo); // userNo
        Serializer.SaveByte(stream,seq); // seq
    }

    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            // Undoes the byte swap Save applied; a different ID throws XDRException before userNo
            // or seq is assigned.
            int nMsgIDRead = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nMsgIDRead != nMsgID)
            {
                throw new XDRException("XXP_TELRERO_V30_7_ExchangeSallyBlockToS.Load() - Invalid message identifier");
            }
        }
        userNo = Serializer.LoadLong(stream); // userNo
        seq = Serializer.LoadByte(stream); // seq
    }

    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag()
    {
        return this.bSubMessageFlag;
    }
}
