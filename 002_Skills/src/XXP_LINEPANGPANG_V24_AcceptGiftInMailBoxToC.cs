/*
 * Serializes a record of ten scalar fields followed by a variable-length list of ushort values.
 * GetLength sums the optional ID header, each scalar, a 4-byte element count and each element.
 * Save writes them in that order, and Load reads them back, rebuilding the list from the count.
 * The sub-message flag decides whether the header is present, and the writing side and the reading
 * side must agree on it.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.IO;
using XDR;
using XDR.Translator;

///
/// 메시지 XXP_LINEPANGPANG_V24_AcceptGiftInMailBoxToC  136608666
///
public sealed class XXP_LINEPANGPANG_V24_AcceptGiftInMailBoxToC : IMessage
{
    public const int nMsgID = 136608666;
    #region attribute field
    public int errCode;
    public uint mailIndex;
    public uint newMailCount;
    public int titleType;
    public int itemType;
    public int rewardCount;
    public ushort hp;
    public uint cash;
    public uint popCoin;
    public uint TreasureKey;
    /// <summary>
    /// Initialized at construction so that GetLength and Save can iterate it without a null check
    /// on a fresh instance; Load clears it and refills it.
    /// </summary>
    public List<ushort> inventory = new List<ushort>();
    #endregion

    private bool bSubMessageFlag;

    public XXP_LINEPANGPANG_V24_AcceptGiftInMailBoxToC()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "XXP_LINEPANGPANG_V24_AcceptGiftInMailBoxToC";
    }

    public override int GetLength()
    {
        int dataSize = 0;
        if (!bSubMessageFlag)
        {
            dataSize += Serializer.GetIntLength(nMsgID);
        }
        dataSize += Serializer.GetIntLength(this.errCode);
        dataSize += Serializer.GetUIntLength(this.mailIndex);
        dataSize += Serializer.GetUIntLength(this.newMailCount);
        dataSize += Serializer.GetIntLength(this.titleType);
        dataSize += Serializer.GetIntLength(this.itemType);
        dataSize += Serializer.GetIntLength(this.rewardCount);
        dataSize += Serializer.GetUShortLength(this.hp);
        dataSize += Serializer.GetUIntLength(this.cash);
        dataSize += Serializer.GetUIntLength(this.popCoin);
        dataSize += Serializer.GetUIntLength(this.TreasureKey);
        // Accounts for the int count that Save writes directly with stream.Write before the
        // elements, so an empty list still contributes 4 bytes.
        dataSize += 4;
        foreach(ushort iterInventory in this.inventory)
        {
            dataSize += Serializer.GetUShortLength(iterInventory);
        }
        return dataSize;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        Serializer.SaveInt(stream, this.errCode);
        Serializer.SaveUInt(stream, this.mailIndex);
        Serializer.SaveUInt(stream, this.newMailCount);
        Serializer.SaveInt(stream, this.titleType);
        Serializer.SaveInt(stream, this.itemType);
        Serializer.SaveInt(stream, this.rewardCount);
        Serializer.SaveUShort(stream, this.hp);
        Serializer.SaveUInt(stream, this.cash);
        Serializer.SaveUInt(stream, this.popCoin);
        Serializer.SaveUInt(stream, this.TreasureKey);
        // The count is written big-endian through HostToNetworkOrder rather than through
        // Serializer, and Load reverses it with NetworkToHostOrder on ReadInt32.
        stream.Write(IPAddress.HostToNetworkOrder(this.inventory.Count));
        foreach(ushort iterInventory in this.inventory)
        {
            Serializer.SaveUShort(stream, iterInventory);
        }
    }

    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int msgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (msgID != nMsgID)
            {
                throw new XDRException("XXP_LINEPANGPANG_V24_AcceptGiftInMailBoxToC.Load() - Invalid message identifier");
            }
        }
        this.errCode = Serializer.LoadInt(stream);
        this.mailIndex = Serializer.LoadUInt(stream);
        this.newMailCount = Serializer.LoadUInt(stream);
        this.titleType = Serializer.LoadInt(stream);
        this.itemType = Serializer.LoadInt(stream);
        this.rewardCount = Serializer.LoadInt(stream);
        this.hp = Serializer.LoadUShort(stream);
        this.cash = Serializer.LoadUInt(stream);
        this.popCoin = Serializer.LoadUInt(stream);
        this.TreasureKey = Serializer.LoadUInt(stream);
        // Clearing first keeps a reused instance from appending the new elements after the ones
        // from an earlier Load.
        this.inventory.Clear();
        // A count of zero or below skips the loop and leaves the list empty; a count larger than
        // the remaining data makes the reads run past the end of the stream.
        int inventoryLength = IPAddress.NetworkToHostOrder(stream.ReadInt32());
        for (int iterInventory = 0; iterInventory < inventoryLength; iterInventory++)
        {
            // Each element is read with LoadUShort, which pairs with the SaveUShort calls in Save.
            ushort element = Serializer.LoadUShort(stream);
            this.inventory.Add(element);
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
