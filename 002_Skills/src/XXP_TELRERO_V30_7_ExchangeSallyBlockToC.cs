/*
 * Converts a message of two ints, three unsigned ints and one byte to and from a binary stream,
 * optionally led by a four-byte message ID. GetLength sums the field sizes, Save writes the fields
 * and Load reads them back, all in the order of the layout block. The three methods must stay in
 * step or every later field decodes from the wrong bytes. The sub-message flag switches the ID
 * header on or off for all three at once.
 */
using System.Net;
using System.IO;
using XDR;
using XDR.Translator;

/// <summary>
/// Message XXP_TELRERO_V30_7_ExchangeSallyBlockToC.
/// </summary>
public sealed class XXP_TELRERO_V30_7_ExchangeSallyBlockToC : IMessage
{
    /*
    [int][errCode]
    [int][rewardType]
    [unsigned int][rewardParam]
    [byte][curSeq]
    [unsigned int][sallyBlockCount]
    [unsigned int][cash]
    */
    public const int nMsgID = 221991786;
    /// <summary>
    /// When true, no ID is counted, written or checked, and only the six fields travel; the
    /// constructor starts it false.
    /// </summary>
    private bool bSubMessageFlag;
    public int errCode;
    public int rewardType;
    public uint rewardParam;
    public byte curSeq;
    public uint sallyBlockCount;
    public uint cash;

    public XXP_TELRERO_V30_7_ExchangeSallyBlockToC()
    {
        this.bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "XXP_TELRERO_V30_7_ExchangeSallyBlockToC";
    }

    public override int GetLength()
    {
        int size = 0;
        // Example: with the flag false the total is the ID length plus six field lengths; with it
        // true, only the six field lengths.
        if (!bSubMessageFlag) size += Serializer.GetIntLength(nMsgID);
        size += Serializer.GetIntLength(errCode); // errCode
        size += Serializer.GetIntLength(rewardType); // rewardType
        size += Serializer.GetUIntLength(rewardParam); // rewardParam
        size += Serializer.GetByteLength(curSeq); // curSeq
        size += Serializer.GetUIntLength(sallyBlockCount); // sallyBlockCount
        size += Serializer.GetUIntLength(cash); // cash
        return size;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!bSubMessageFlag) stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        Serializer.SaveInt(stream,errCode); // errCode
        Serializer.SaveInt(stream,rewardType); // rewardType
        Serializer.SaveUInt(stream,rewardParam); // rewardParam
        // curSeq is a single byte between int-sized fields, so only 0 to 255 can be carried, and
        // Load must read exactly one byte here to stay aligned.
        Serializer.SaveByte(stream,curSeq); // curSeq
        Serializer.SaveUInt(stream,sallyBlockCount); // sallyBlockCount
        Serializer.SaveUInt(stream,cash); // cash
    }

    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            // The four bytes are consumed before the check, and a mismatch throws before errCode
            // is assigned, so no field changes.
            int nMsgIDRead = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nMsgIDRead != nMsgID)
            {
                throw new XDRException("XXP_TELRERO_V30_7_ExchangeSallyBlockToC.Load() - Invalid message identifier");
            }
        }
        errCode = Serializer.LoadInt(stream); // errCode
        rewardType = Serializer.LoadInt(stream); // rewardType
        rewardParam = Serializer.LoadUInt(stream); // rewardParam
        curSeq = Serializer.LoadByte(stream); // curSeq
        sallyBlockCount = Serializer.LoadUInt(stream); // sallyBlockCount
        cash = Serializer.LoadUInt(stream); // cash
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
