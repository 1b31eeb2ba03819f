/*
 * Converts a message with two variable-length lists to and from a binary stream, optionally led by
 * a four-byte ID. Each list is sent as a four-byte count, byte-swapped by IPAddress like the ID,
 * followed by that many elements. GetLength, Save and Load follow the layout-block order, which
 * puts the lists between gameSeq and buyRareItem. The order in which the fields are declared has
 * no effect; only the order inside the three methods matters.
 */
using System;
using System.Net;
using System.IO;
using System.Collections.Generic;
using XDR;
using XDR.Translator;

/// <summary>
/// Message XXP_TELRERO_V30_9_PayLeaguePlayCostToS.
/// </summary>
public sealed class XXP_TELRERO_V30_9_PayLeaguePlayCostToS : IMessage
{
    /*
    [long][userNo]
    [unsigned int][gameSeq]
    [List:long][buyGameItemCodeList]
    [List:byte][useInventoryItemList]
    [boolean][buyRareItem]
    [long][buyRareItemCode]
    */
    public const int nMsgID = 157607594;
    /// <summary>
    /// When true, the ID header is left out of the size, the write and the read; the constructor
    /// starts it false.
    /// </summary>
    private bool bSubMessageFlag;
    public long userNo;
    public uint gameSeq;
    public bool buyRareItem;
    public long buyRareItemCode;
    /// <summary>
    /// Both lists start empty, so Save of a fresh instance writes a count of zero for each list and
    /// no elements.
    /// </summary>
    public List<long> buyGameItemCodeList = new List<long>();
    public List<byte> useInventoryItemList = new List<byte>();

    public XXP_TELRERO_V30_9_PayLeaguePlayCostToS()
    {
        this.bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "XXP_TELRERO_V30_9_PayLeaguePlayCostToS";
    }

    public override int GetLength()
    {
        int size = 0;
        if (!bSubMessageFlag) size += Serializer.GetIntLength(nMsgID);
        size += Serializer.GetLongLength(userNo); // userNo
        size += Serializer.GetUIntLength(gameSeq); // gameSeq
        // The count is always four bytes, because Save writes it as a raw int. Example: two item
        // codes and one inventory byte give 4 + 2 long lengths + 4 + 1 byte length for the two
        // lists.
        size += sizeof(int); // buyGameItemCodeList [size]
        foreach (var buyGameItemCodeInst in buyGameItemCodeList)
        {
            size += Serializer.GetLongLength(buyGameItemCodeInst); // buyGameItemCode
        }
        size += sizeof(int); // useInventoryItemList [size]
        foreach (var useInventoryItemInst in useInventoryItemList)
        {
            size += Serializer.GetByteLength(useInventoryItemInst); // useInventoryItem
        }
        size += Serializer.GetBooleanLength(buyRareItem); // buyRareItem
        size += Serializer.GetLongLength(buyRareItemCode); // buyRareItemCode
        return size;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!bSubMessageFlag) stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        Serializer.SaveLong(stream,userNo); // userNo
        Serializer.SaveUInt(stream,gameSeq); // gameSeq
        // The count is written directly, not through Serializer, so Load must read it back with
        // ReadInt32 and NetworkToHostOrder to get the same number.
        stream.Write(IPAddress.HostToNetworkOrder(buyGameItemCodeList.Count)); // buyGameItemCodeList [size]
        foreach (var buyGameItemCodeInst in buyGameItemCodeList)
        {
            Serializer.SaveLong(stream,buyGameItemCodeInst); // buyGameItemCode
        }
        stream.Write(IPAddress.HostToNetworkOrder(useInventoryItemList.Count)); // useInventoryItemList [size]
        foreach (var useInventoryItemInst in useInventoryItemList)
        {
            Serializer.SaveByte(stream,useInventoryItemInst); // useInventoryItem
        }
        Serializer.SaveBoolean(stream,buyRareItem); // buyRareItem
        Serializer.SaveLong(stream,buyRareItemCode); // buyRareItemCode
    }

    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int nMsgIDRead = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nMsgIDRead != nMsgID)
            {
                throw new XDRException("XXP_TELRERO_V30_9_PayLeaguePlayCostToS.Load() - Invalid message identifier");
            }
        }
        userNo = Serializer.LoadLong(stream); // userNo
        gameSeq = Serializer.LoadUInt(stream); // gameSeq
        // Clearing first means a reused instance holds only what this stream carries rather than
        // appending to earlier contents.
        buyGameItemCodeList.Clear();
        int buyGameItemCodeListCount = IPAddress.NetworkToHostOrder(stream.ReadInt32()); // buyGameItemCodeList [size]
        // A count of zero or less adds nothing; otherwise exactly that many longs are read before
        // the next list's count.
        for (int i = 0;i < buyGameItemCodeListCount; i++)
        {
            long buyGameItemCodeInst = Serializer.LoadLong(stream); // buyGameItemCode
            buyGameItemCodeList.Add(buyGameItemCodeInst);
        }
        // The second list is cleared and read the same way, and its elements are single bytes.
        useInventoryItemList.Clear();
        int useInventoryItemListCount = IPAddress.NetworkToHostOrder(stream.ReadInt32()); // useInventoryItemList [size]
        for (int i = 0;i < useInventoryItemListCount; i++)
        {
            byte useInventoryItemInst = Serializer.LoadByte(stream); // useInventoryItem
            useInventoryItemList.Add(useInventoryItemInst);
        }
        // These two fields come after both lists on the wire, so they decode correctly only if
        // both list counts were read correctly.
        buyRareItem = Serializer.LoadBoolean(stream); // buyRareItem
        buyRareItemCode = Serializer.LoadLong(stream); // buyRareItemCode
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
