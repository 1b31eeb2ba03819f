/*
 * Carries a client's league play result to the server: scores, combo totals, fever and last-bonus
 * statistics, league identifiers and three lists of per-block counts. GetLength, Save and Load
 * share one field order, which is the wire order. It differs from the declaration order, because
 * useBonusChanceRareItem and pauseSec go out before blockCount. Each list is written as a
 * four-byte big-endian count followed by its ushort entries, and Load rebuilds the lists from
 * those counts. The message ID header and its check on load are skipped when the sub-message flag
 * is set.
 */
using System.Collections.Generic;
using System;
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;

public sealed class XXP_TELRERO_V29_5_LeaguePlayResultToS : IMessage
{
    public const  int    nMsgID = 176760026;

    private bool         bSubMessageFlag;

    public long          userNo;
    public uint          gameSeq;
    public uint          score;
    public uint          maxCombo;
    public uint          accCombo;
    /// <summary>
    /// feverModeCount and feverModeBlockCount are sent separately; nothing here ties the list
    /// length to this value.
    /// </summary>
    public ushort        feverModeCount;
    public uint          feverModeScore;
    /// <summary>
    /// Its entry count is sent as a prefix, so the list may be empty, and an empty list still costs
    /// the four-byte count.
    /// </summary>
    public List<ushort>  feverModeBlockCount = new List<ushort>();
    public ushort        feverModeHyperCount;
    public uint          feverModeAccCombo;
    public bool          lastBonusMode;
    public uint          lastBonusScore;
    public List<ushort>  lastBonusBlockCount = new List<ushort>();
    public ushort        lastBonusHyperCount;
    public uint          lastBonusAccCombo;
    public uint          leagueSeq;
    public sbyte         leagueCategory;
    public List<ushort>  blockCount = new List<ushort>();
    public bool          useBonusChanceRareItem;
    public uint          pauseSec;
    public ushort        hyperCount;
    public byte          treasureChestCount;
    public byte          collectCakeCount;

    public XXP_TELRERO_V29_5_LeaguePlayResultToS()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "XXP_TELRERO_V29_5_LeaguePlayResultToS";
    }

    public override int GetLength()
    {
        int length = 0;

        if (!bSubMessageFlag)
            length += Serializer.GetIntLength(nMsgID);

        length += Serializer.GetLongLength(userNo);
        length += Serializer.GetUIntLength(gameSeq);
        length += Serializer.GetUIntLength(score);
        length += Serializer.GetUIntLength(maxCombo);
        length += Serializer.GetUIntLength(accCombo);
        length += Serializer.GetUShortLength(feverModeCount);
        length += Serializer.GetUIntLength(feverModeScore);

        // These four bytes hold the list count that Save writes with stream.Write, which bypasses
        // Serializer, so the literal is added by hand. With three entries the list adds 4 plus
        // three times the ushort size.
        length += 4;
        foreach (ushort iter in feverModeBlockCount)
            length += Serializer.GetUShortLength(iter);

        length += Serializer.GetUShortLength(feverModeHyperCount);
        length += Serializer.GetUIntLength(feverModeAccCombo);
        length += Serializer.GetBooleanLength(lastBonusMode);
        length += Serializer.GetUIntLength(lastBonusScore);

        length += 4;
        foreach (ushort iter in lastBonusBlockCount)
            length += Serializer.GetUShortLength(iter);

        length += Serializer.GetUShortLength(lastBonusHyperCount);
        length += Serializer.GetUIntLength(lastBonusAccCombo);
        length += Serializer.GetUIntLength(leagueSeq);
        length += Serializer.GetSByteLength(leagueCategory);
        length += Serializer.GetBooleanLength(useBonusChanceRareItem);
        length += Serializer.GetUIntLength(pauseSec);

        // The count prefix for blockCount sits after pauseSec, matching where Save writes it
        // rather than where the field is declared.
        length += 4;
        foreach (ushort iter in blockCount)
            length += Serializer.GetUShortLength(iter);

        length += Serializer.GetUShortLength(hyperCount);
        length += Serializer.GetByteLength(treasureChestCount);
        length += Serializer.GetByteLength(collectCakeCount);

        return length;
    }

    /// <summary>
    /// Writes the fields in exactly the order Load reads them. There are no field tags, so position
    /// alone identifies each value.
    /// </summary>
    public override void Save(BinaryWriter stream)
    {
        if (!bSubMessageFlag)
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));

        Serializer.SaveLong(stream, userNo);
        Serializer.SaveUInt(stream, gameSeq);
        Serializer.SaveUInt(stream, score);
        Serializer.SaveUInt(stream, maxCombo);
        Serializer.SaveUInt(stream, accCombo);
        Serializer.SaveUShort(stream, feverModeCount);
        Serializer.SaveUInt(stream, feverModeScore);

        // Count is an int, so this HostToNetworkOrder overload gives exactly the four big-endian
        // bytes that GetLength reserves.
        stream.Write(IPAddress.HostToNetworkOrder(feverModeBlockCount.Count));
        foreach (ushort iter in feverModeBlockCount)
            Serializer.SaveUShort(stream, iter);

        Serializer.SaveUShort(stream, feverModeHyperCount);
        Serializer.SaveUInt(stream, feverModeAccCombo);
        Serializer.SaveBoolean(stream, lastBonusMode);
        Serializer.SaveUInt(stream, lastBonusScore);

        stream.Write(IPAddress.HostToNetworkOrder(lastBonusBlockCount.Count));
        foreach (ushort iter in lastBonusBlockCount)
            Serializer.SaveUShort(stream, iter);

        Serializer.SaveUShort(stream, lastBonusHyperCount);
        Serializer.SaveUInt(stream, lastBonusAccCombo);
        Serializer.SaveUInt(stream, leagueSeq);
        Serializer.SaveSByte(stream, leagueCategory);
        Serializer.SaveBoolean(stream, useBonusChanceRareItem);
        Serializer.SaveUInt(stream, pauseSec);

        // Written here, after pauseSec, because Load reads blockCount at this point; moving it to
        // its declaration position would break the peer's decoding.
        stream.Write(IPAddress.HostToNetworkOrder(blockCount.Count));
        foreach (ushort iter in blockCount)
            Serializer.SaveUShort(stream, iter);

        Serializer.SaveUShort(stream, hyperCount);
        Serializer.SaveByte(stream, treasureChestCount);
        Serializer.SaveByte(stream, collectCakeCount);
    }

    /// <summary>
    /// Reads the ID only when the flag is false, and throws XDRException on a mismatch before
    /// touching any field or list.
    /// </summary>
    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int check_nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (check_nMsgID != nMsgID)
                throw new XDRException("XXP_TELRERO_V29_5_LeaguePlayResultToS.Load() - Invalid message identifier");
        }

        userNo                   = Serializer.LoadLong(stream);
        gameSeq                  = Serializer.LoadUInt(stream);
        score                    = Serializer.LoadUInt(stream);
        maxCombo                 = Serializer.LoadUInt(stream);
        accCombo                 = Serializer.LoadUInt(stream);
        feverModeCount           = Serializer.LoadUShort(stream);
        feverModeScore           = Serializer.LoadUInt(stream);
        // Clearing first makes a reused object hold only the entries of this read, instead of
        // appending them to those from a previous load.
        feverModeBlockCount.Clear();
        // A zero or negative count leaves the list empty, because the loop below doesn't run. A
        // count larger than the remaining data makes the loop try to read more entries than the
        // stream holds.
        int cnt_feverModeBlockCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
        for (int i = 0; i < cnt_feverModeBlockCount; i++)
        {
            ushort iter = Serializer.LoadUShort(stream);
            feverModeBlockCount.Add(iter);
        }

        feverModeHyperCount      = Serializer.LoadUShort(stream);
        feverModeAccCombo        = Serializer.LoadUInt(stream);
        lastBonusMode            = Serializer.LoadBoolean(stream);
        lastBonusScore           = Serializer.LoadUInt(stream);
        lastBonusBlockCount.Clear();
        int cnt_lastBonusBlockCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
        for (int i = 0; i < cnt_lastBonusBlockCount; i++)
        {
            ushort iter = Serializer.LoadUShort(stream);
            lastBonusBlockCount.Add(iter);
        }

        lastBonusHyperCount      = Serializer.LoadUShort(stream);
        lastBonusAccCombo        = Serializer.LoadUInt(stream);
        leagueSeq                = Serializer.LoadUInt(stream);
        leagueCategory           = Serializer.LoadSByte(stream);
        useBonusChanceRareItem   = Serializer.LoadBoolean(stream);
        pauseSec                 = Serializer.LoadUInt(stream);
        blockCount.Clear();
        int cnt_blockCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
        for (int i = 0; i < cnt_blockCount; i++)
        {
            ushort iter = Serializer.LoadUShort(stream);
            blockCount.Add(iter);
        }

        hyperCount               = Serializer.LoadUShort(stream);
        treasureChestCount       = Serializer.LoadByte(stream);
        collectCakeCount         = Serializer.LoadByte(stream);
    }

    /// <summary>
    /// Set before GetLength, Save and Load, which all read it to decide whether the four-byte ID
    /// header is present.
    /// </summary>
    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag()
    {
        return bSubMessageFlag;
    }
}
