/*
 * Packs the outcome of one league play into a binary record and reads it back: user number, game
 * sequence, level, start time, score and combo totals, league data, pause time, per-block counts,
 * item purchases and inventory use. GetLength, Save and Load must visit the fields in exactly the
 * same order, because the format holds no field names, so a field moved in one method and not the
 * others shifts every following value. Scalars go through Serializer. Each of the three lists is
 * written as a four-byte big-endian element count followed by its elements. The ID header appears
 * only when the sub-message flag is false.
 */
using System;
using System.IO;
using System.Net;
using XDR;
using Serializer = XDR.Translator.Serializer;

public sealed class XXP_LINEPANGPANG_V20_RestoreLeaguePlayResultToS : IMessage
{
    public const int nMsgID = 124351882;
    private bool bSubMessageFlag;
    public long userNo;
    public uint gameSeq;
    public byte lv;
    public long startDate;
    public uint score;
    public uint maxCombo;
    public uint accCombo;
    public uint leagueSeq;
    public sbyte leagueCategory;
    public bool useBonusChanceRareItem;
    public uint pauseSec;
    /// <summary>
    /// Each list starts empty rather than null, so GetLength and Save can iterate it and write a
    /// zero count without checks.
    /// </summary>
    public System.Collections.Generic.List<ushort> blockCount = new System.Collections.Generic.List<ushort>();
    public ushort hyperCount;
    public byte treasureChestCount;
    public System.Collections.Generic.List<long> buyGameItemCodeList = new System.Collections.Generic.List<long>();
    public System.Collections.Generic.List<byte> useInventoryItemList = new System.Collections.Generic.List<byte>();
    public bool buyRareItem;
    public long buyRareItemCode;
    public XXP_LINEPANGPANG_V20_RestoreLeaguePlayResultToS()
    {
        bSubMessageFlag = false;
    }

    // @Override
    public override int GetID()
    {
        return nMsgID;
    }

    // @Override
    public override string GetName()
    {
        return ("XXP_LINEPANGPANG_V20_RestoreLeaguePlayResultToS");
    }

    // @Override
    public override int GetLength()
    {
        int nLength = 0;

        // When the flag is set, the ID is neither counted, written nor read, so all three methods
        // must see the same flag value for one record.
        if (bSubMessageFlag == false)
        {
            nLength += Serializer.GetIntLength(nMsgID);
        }
        nLength += Serializer.GetLongLength(userNo);
        nLength += Serializer.GetUIntLength(gameSeq);
        nLength += Serializer.GetByteLength(lv);
        nLength += Serializer.GetLongLength(startDate);
        nLength += Serializer.GetUIntLength(score);
        nLength += Serializer.GetUIntLength(maxCombo);
        nLength += Serializer.GetUIntLength(accCombo);
        nLength += Serializer.GetUIntLength(leagueSeq);
        nLength += Serializer.GetSByteLength(leagueCategory);
        nLength += Serializer.GetBooleanLength(useBonusChanceRareItem);
        nLength += Serializer.GetUIntLength(pauseSec);
        // The literal 4 pays for the Int32 count that Save writes with stream.Write before the
        // elements. For three block counts this adds 4 plus three GetUShortLength results.
        nLength += 4;
        foreach (ushort element in blockCount)
        {
            nLength += Serializer.GetUShortLength(element);
        }
        nLength += Serializer.GetUShortLength(hyperCount);
        nLength += Serializer.GetByteLength(treasureChestCount);
        // This is the same count prefix as above, for the purchased item codes, and the third list
        // below follows the same scheme.
        nLength += 4;
        foreach (long element in buyGameItemCodeList)
        {
            nLength += Serializer.GetLongLength(element);
        }
        nLength += 4;
        foreach (byte element in useInventoryItemList)
        {
            nLength += Serializer.GetByteLength(element);
        }
        nLength += Serializer.GetBooleanLength(buyRareItem);
        nLength += Serializer.GetLongLength(buyRareItemCode);

        return nLength;
    }

    // @Override
    public override void Save(BinaryWriter stream)
    {
        if (bSubMessageFlag == false)
        {
            // IPAddress.HostToNetworkOrder puts the ID into big-endian byte order before
            // BinaryWriter writes it, matching NetworkToHostOrder in Load.
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        Serializer.SaveLong(stream, userNo);
        Serializer.SaveUInt(stream, gameSeq);
        Serializer.SaveByte(stream, lv);
        Serializer.SaveLong(stream, startDate);
        Serializer.SaveUInt(stream, score);
        Serializer.SaveUInt(stream, maxCombo);
        Serializer.SaveUInt(stream, accCombo);
        Serializer.SaveUInt(stream, leagueSeq);
        Serializer.SaveSByte(stream, leagueCategory);
        Serializer.SaveBoolean(stream, useBonusChanceRareItem);
        Serializer.SaveUInt(stream, pauseSec);
        // The count is written directly through BinaryWriter, not via Serializer, in big-endian
        // order. An empty list yields just this count of zero and no elements.
        stream.Write(IPAddress.HostToNetworkOrder(blockCount.Count));
        foreach (ushort element in blockCount)
        {
            Serializer.SaveUShort(stream, element);
        }
        Serializer.SaveUShort(stream, hyperCount);
        Serializer.SaveByte(stream, treasureChestCount);
        stream.Write(IPAddress.HostToNetworkOrder(buyGameItemCodeList.Count));
        foreach (long element in buyGameItemCodeList)
        {
            Serializer.SaveLong(stream, element);
        }
        stream.Write(IPAddress.HostToNetworkOrder(useInventoryItemList.Count));
        foreach (byte element in useInventoryItemList)
        {
            Serializer.SaveByte(stream, element);
        }
        Serializer.SaveBoolean(stream, buyRareItem);
        Serializer.SaveLong(stream, buyRareItemCode);
    }

    // @Override
    public override void Load(BinaryReader stream)
    {
        if (bSubMessageFlag == false)
        {
            int nTemp = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nTemp != nMsgID)
            {
                throw new XDRException("XXP_LINEPANGPANG_V20_RestoreLeaguePlayResultToS.Load() - Invalid message identifier");
            }
        }

        int nArraySize;

        userNo = Serializer.LoadLong(stream);
        gameSeq = Serializer.LoadUInt(stream);
        lv = Serializer.LoadByte(stream);
        startDate = Serializer.LoadLong(stream);
        score = Serializer.LoadUInt(stream);
        maxCombo = Serializer.LoadUInt(stream);
        accCombo = Serializer.LoadUInt(stream);
        leagueSeq = Serializer.LoadUInt(stream);
        leagueCategory = Serializer.LoadSByte(stream);
        useBonusChanceRareItem = Serializer.LoadBoolean(stream);
        pauseSec = Serializer.LoadUInt(stream);
        // Clearing first keeps a reused instance from appending new elements after those of an
        // earlier Load.
        blockCount.Clear();
        // The count is taken from the stream as is. A zero or negative value leaves the loop unrun
        // and the list empty, while a large value makes the loop read that many elements from the
        // stream.
        nArraySize = IPAddress.NetworkToHostOrder(stream.ReadInt32());
        for (int i = 0; i < nArraySize; i++)
        {
            ushort element = Serializer.LoadUShort(stream);
            blockCount.Add(element);
        }
        hyperCount = Serializer.LoadUShort(stream);
        treasureChestCount = Serializer.LoadByte(stream);
        buyGameItemCodeList.Clear();
        nArraySize = IPAddress.NetworkToHostOrder(stream.ReadInt32());
        for (int i = 0; i < nArraySize; i++)
        {
            long element = Serializer.LoadLong(stream);
            buyGameItemCodeList.Add(element);
        }
        useInventoryItemList.Clear();
        nArraySize = IPAddress.NetworkToHostOrder(stream.ReadInt32());
        for (int i = 0; i < nArraySize; i++)
        {
            byte element = Serializer.LoadByte(stream);
            useInventoryItemList.Add(element);
        }
        // The two rare-item fields come last, after the third list, mirroring their position in
        // Save.
        buyRareItem = Serializer.LoadBoolean(stream);
        buyRareItemCode = Serializer.LoadLong(stream);
    }

    // @Override
    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    // @Override
    public override bool GetSubMessageFlag()
    {
        return (bSubMessageFlag);
    }

};
