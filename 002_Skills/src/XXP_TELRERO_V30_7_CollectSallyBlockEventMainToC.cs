/*
 * Converts a message made of one int, seven single-value fields and a fixed array of three nested
 * reward messages to and from a binary stream. GetLength, Save and Load visit the fields in the
 * same order as the layout block. A field added or moved in only one of them shifts every later
 * value when the message is read back. The private flag, set through SetSubMessageFlag, decides
 * whether a four-byte message ID comes before the body, and all three methods check it the same
 * way.
 */
using System.Net;
using System.IO;
using XDR;
using XDR.Translator;

/// <summary>
/// Message XXP_TELRERO_V30_7_CollectSallyBlockEventMainToC.
/// </summary>
public sealed class XXP_TELRERO_V30_7_CollectSallyBlockEventMainToC : IMessage
{
    /*
    [int][errCode]
    [byte][startMon]
    [byte][startDay]
    [byte][endMon]
    [byte][endDay]
    [boolean][isExchangeDay]
    [unsigned int][sallyBlockCount]
    [byte][curSeq]
    [Message][3][XXL_TELRERO_V30_7_CollectSallyBlockEventRewardInfo][rewardInfo]
    */
    public const int nMsgID = 22084362;
    /// <summary>
    /// When true, GetLength, Save and Load all skip the four-byte ID header, so whatever reads the
    /// body must already know its type; the constructor starts it false.
    /// </summary>
    private bool bSubMessageFlag;
    public int errCode;
    public byte startMon;
    public byte startDay;
    public byte endMon;
    public byte endDay;
    public bool isExchangeDay;
    public uint sallyBlockCount;
    public byte curSeq;
    /// <summary>
    /// The array is created with exactly three slots and is handed whole to the serializer, so its
    /// length is part of the wire layout.
    /// </summary>
    public XXL_TELRERO_V30_7_CollectSallyBlockEventRewardInfo[] rewardInfo = new XXL_TELRERO_V30_7_CollectSallyBlockEventRewardInfo[3];

    /// <summary>
    /// Fills all three reward slots, so at construction the array holds no null element when it is
    /// passed to GetLength, Save or Load.
    /// </summary>
    public XXP_TELRERO_V30_7_CollectSallyBlockEventMainToC()
    {
        this.bSubMessageFlag = false;
        this.rewardInfo[0] = new XXL_TELRERO_V30_7_CollectSallyBlockEventRewardInfo();
        this.rewardInfo[1] = new XXL_TELRERO_V30_7_CollectSallyBlockEventRewardInfo();
        this.rewardInfo[2] = new XXL_TELRERO_V30_7_CollectSallyBlockEventRewardInfo();
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "XXP_TELRERO_V30_7_CollectSallyBlockEventMainToC";
    }

    public override int GetLength()
    {
        int size = 0;
        // The ID is counted only when the flag is false, matching the same test in Save and Load,
        // so the size agrees with what is actually written.
        if (!bSubMessageFlag) size += Serializer.GetIntLength(nMsgID);
        size += Serializer.GetIntLength(errCode); // errCode
        size += Serializer.GetByteLength(startMon); // startMon
        size += Serializer.GetByteLength(startDay); // startDay
        size += Serializer.GetByteLength(endMon); // endMon
        size += Serializer.GetByteLength(endDay); // endDay
        size += Serializer.GetBooleanLength(isExchangeDay); // isExchangeDay
        size += Serializer.GetUIntLength(sallyBlockCount); // sallyBlockCount
        size += Serializer.GetByteLength(curSeq); // curSeq
        size += Serializer.GetMessageLength(rewardInfo); // rewardInfo
        return size;
    }

    public override void Save(BinaryWriter stream)
    {
        // HostToNetworkOrder byte-swaps the ID before BinaryWriter writes its four bytes; Load
        // undoes the swap with NetworkToHostOrder, so both ends agree on the value.
        if (!bSubMessageFlag) stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        Serializer.SaveInt(stream,errCode); // errCode
        Serializer.SaveByte(stream,startMon); // startMon
        Serializer.SaveByte(stream,startDay); // startDay
        Serializer.SaveByte(stream,endMon); // endMon
        Serializer.SaveByte(stream,endDay); // endDay
        Serializer.SaveBoolean(stream,isExchangeDay); // isExchangeDay
        Serializer.SaveUInt(stream,sallyBlockCount); // sallyBlockCount
        Serializer.SaveByte(stream,curSeq); // curSeq
        Serializer.SaveMessage(stream,rewardInfo); // rewardInfo
    }

    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            // Reads exactly four bytes; on a mismatch the XDRException is thrown before any field
            // is assigned, so a reused instance keeps its previous values.
            int nMsgIDRead = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nMsgIDRead != nMsgID)
            {
                throw new XDRException("XXP_TELRERO_V30_7_CollectSallyBlockEventMainToC.Load() - Invalid message identifier");
            }
        }
        errCode = Serializer.LoadInt(stream); // errCode
        startMon = Serializer.LoadByte(stream); // startMon
        startDay = Serializer.LoadByte(stream); // startDay
        endMon = Serializer.LoadByte(stream); // endMon
        endDay = Serializer.LoadByte(stream); // endDay
        isExchangeDay = Serializer.LoadBoolean(stream); // isExchangeDay
        sallyBlockCount = Serializer.LoadUInt(stream); // sallyBlockCount
        curSeq = Serializer.LoadByte(stream); // curSeq
        // The field is not reassigned here, so after Load it still refers to the same three-slot
        // array the constructor created.
        Serializer.LoadMessage(stream,rewardInfo); // rewardInfo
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
