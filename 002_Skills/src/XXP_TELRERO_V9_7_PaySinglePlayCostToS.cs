/*
 * Holds a payment request made of a user number, a game sequence, a list of long item codes, a
 * list of byte inventory entries, a rare-item flag and its code, and moves it through a binary
 * stream. The wire order differs from the order the fields are declared in: both lists come right
 * after gameSeq, and the two rare-item fields come last. GetLength, Save and Load all follow that
 * wire order. Each list is sent as a 4-byte big-endian count followed by its elements, and
 * bSubMessageFlag controls the leading ID in all three methods.
 */
using System.IO;
using System.Collections.Generic;
using System.Net;
using XDR;
using XDR.Translator;

public sealed class XXP_TELRERO_V9_7_PaySinglePlayCostToS : IMessage
{
    public const int nMsgID = 104871546;

    private bool bSubMessageFlag;
    public long userNo;
    public uint gameSeq;
    /// <summary>
    /// Declared before the lists but written and read after them. Moving these fields on the wire
    /// means changing all three methods together.
    /// </summary>
    public bool buyRareItem;
    public long buyRareItemCode;
    public List<long> buyGameItemCodeList = new List<long>();
    public List<byte> useInventoryItemList = new List<byte>();

    public XXP_TELRERO_V9_7_PaySinglePlayCostToS()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "XXP_TELRERO_V9_7_PaySinglePlayCostToS";
    }

    public override int GetLength()
    {
        int nLength = 0;

        if (!bSubMessageFlag)
        {
            nLength += Serializer.GetIntLength(nMsgID);
        }

        nLength += Serializer.GetLongLength(userNo);
        nLength += Serializer.GetUIntLength(gameSeq);
        // These four bytes cover the count of buyGameItemCodeList. For example, two codes add 4
        // plus the lengths of two longs.
        nLength += 4;
        foreach (long buyGameItemCodeList_elem in buyGameItemCodeList)
        {
            nLength += Serializer.GetLongLength(buyGameItemCodeList_elem);
        }

        // useInventoryItemList gets its own 4-byte count, so two empty lists still add 8 bytes.
        nLength += 4;
        foreach (byte useInventoryItemList_elem in useInventoryItemList)
        {
            nLength += Serializer.GetByteLength(useInventoryItemList_elem);
        }

        nLength += Serializer.GetBooleanLength(buyRareItem);
        nLength += Serializer.GetLongLength(buyRareItemCode);

        return nLength;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }

        Serializer.SaveLong(stream, userNo);
        Serializer.SaveUInt(stream, gameSeq);
        stream.Write(IPAddress.HostToNetworkOrder(buyGameItemCodeList.Count));
        foreach (long buyGameItemCodeList_elem in buyGameItemCodeList)
        {
            Serializer.SaveLong(stream, buyGameItemCodeList_elem);
        }
        stream.Write(IPAddress.HostToNetworkOrder(useInventoryItemList.Count));
        foreach (byte useInventoryItemList_elem in useInventoryItemList)
        {
            Serializer.SaveByte(stream, useInventoryItemList_elem);
        }
        Serializer.SaveBoolean(stream, buyRareItem);
        Serializer.SaveLong(stream, buyRareItemCode);
    }

    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int nTestMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nTestMsgID != nMsgID)
            {
                throw new XDRException("XXP_TELRERO_V9_7_PaySinglePlayCostToS.Load() - Invalid message identifier");
            }
        }

        userNo = Serializer.LoadLong(stream);
        gameSeq = Serializer.LoadUInt(stream);
        // Both lists are cleared before they are refilled, so a reused instance does not keep
        // entries from an earlier Load. A count of zero or less leaves a list empty.
        buyGameItemCodeList.Clear();
        int buyGameItemCodeList_length = IPAddress.NetworkToHostOrder(stream.ReadInt32());
        for (int buyGameItemCodeList_index = 0; buyGameItemCodeList_index < buyGameItemCodeList_length; ++buyGameItemCodeList_index)
        {
            long buyGameItemCodeList_elem = Serializer.LoadLong(stream);
            buyGameItemCodeList.Add(buyGameItemCodeList_elem);
        }
        useInventoryItemList.Clear();
        int useInventoryItemList_length = IPAddress.NetworkToHostOrder(stream.ReadInt32());
        for (int useInventoryItemList_index = 0; useInventoryItemList_index < useInventoryItemList_length; ++useInventoryItemList_index)
        {
            byte useInventoryItemList_elem = Serializer.LoadByte(stream);
            useInventoryItemList.Add(useInventoryItemList_elem);
        }
        // Read after both lists, at the same point where Save writes these fields.
        buyRareItem = Serializer.LoadBoolean(stream);
        buyRareItemCode = Serializer.LoadLong(stream);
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
