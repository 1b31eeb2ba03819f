/*
 * Defines three game-result messages: one request the client builds and sends after a play, and
 * two replies it reads back, one carrying single-play results and one carrying league-play
 * results. Each class implements IMessage with three methods that must agree field for field:
 * GetLength adds up the encoded size, Save writes the fields, and Load reads them back in the same
 * fixed order. Unless SetSubMessageFlag(true) has been called, every message starts with its
 * 4-byte identifier in network byte order, and Load rejects a stream whose identifier does not
 * match. Lists and maps are written as a 4-byte count followed by their elements.
 */
using System;
using System.IO;
using System.Net;
using System.Collections.Generic;
using XDR;
using XDR.Translator;





// 게임(1P, 싱글, 리그) 결과요청 (받는패킷)
public sealed class XXP_LINEPANGPANG_V31_9_SinglePlayResultToC : IMessage
{
    // Constructor
    public XXP_LINEPANGPANG_V31_9_SinglePlayResultToC()
    {
        // Starts as a standalone message, so GetLength, Save and Load all include the identifier
        // header until SetSubMessageFlag(true) turns it off for all three together.
        bSubMessageFlag = false;
    }

    /// <summary>
    /// Returns the class constant, so every instance reports the same identifier whatever its field
    /// values.
    /// </summary>
    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "XXP_LINEPANGPANG_V31_9_SinglePlayResultToC";
    }

    /// <summary>
    /// Sums the size of each field in exactly the order Save writes them. Any field added to Save
    /// or Load needs a matching term here, or the reported length will differ from the bytes
    /// actually written.
    /// </summary>
    public override int GetLength()
    {
        int nLength = 0;

        // The identifier is counted only for a standalone message, matching the same test in Save
        // and Load.
        if (!bSubMessageFlag)
        {
            nLength += Serializer.GetIntLength(nMsgID);
        }

        nLength += Serializer.GetIntLength(errCode);
        nLength += Serializer.GetUIntLength(score);
        nLength += Serializer.GetUIntLength(bonusScore);
        nLength += Serializer.GetByteLength(bonusScoreRate);
        nLength += Serializer.GetUIntLength(itemBonusScore);
        nLength += Serializer.GetUIntLength(itemBonusScoreRate);
        nLength += Serializer.GetUIntLength(rareItemBonusScore);
        nLength += Serializer.GetUIntLength(rareItemBonusScoreRate);
        nLength += Serializer.GetUIntLength(rewardExp);
        nLength += Serializer.GetUIntLength(bestScore);
        nLength += Serializer.GetUIntLength(thisWeekBestScore);
        nLength += Serializer.GetUShortLength(plusScoreRate);
        nLength += Serializer.GetUShortLength(plusExpRate);
        nLength += Serializer.GetUShortLength(petPlusExpRate);
        nLength += Serializer.GetByteLength(treasureChestCount);
        nLength += Serializer.GetByteLength(treasureKeyCount);
        nLength += Serializer.GetUIntLength(rewardCoin);
        nLength += Serializer.GetBooleanLength(doRestart);
        // The nested myInfo block reports its own size through the serializer, so a change inside
        // that type changes this total without any edit here.
        nLength += Serializer.GetMessageLength(myInfo);
        nLength += Serializer.GetBooleanLength(isVsBrownPlay);
        nLength += Serializer.GetIntLength(brownID);
        nLength += Serializer.GetUIntLength(brownGoalScore);
        nLength += Serializer.GetUShortLength(brownWinCount);
        nLength += Serializer.GetBooleanLength(isWon);
        nLength += Serializer.GetByteLength(rewardBingoTicket);
        nLength += Serializer.GetUIntLength(bingoTicketCount);
        nLength += Serializer.GetByteLength(rewardLeagueTicket);
        nLength += Serializer.GetByteLength(leagueTicketCount);

        // Counts the 4-byte count prefix that Save writes with stream.Write(int), and counts it
        // even when the map is empty. With two entries the map adds 4 plus twice the sum of one
        // byte-key length and one ushort-value length.
        nLength += sizeof(int);
        foreach (KeyValuePair<byte, ushort> tempInfo1 in mapEventBlockInfo)
        {
            nLength += Serializer.GetByteLength(tempInfo1.Key);
            nLength += Serializer.GetUShortLength(tempInfo1.Value);
        }

        nLength += Serializer.GetByteLength(luckyPocketPlayCount);
        nLength += Serializer.GetBooleanLength(isRandomPocketReward);

        return nLength;
    }

    /// <summary>
    /// Writes the fields in a fixed order with no names or tags, so the reader depends on position
    /// alone. Moving, inserting or removing a line here needs the same change in Load and
    /// GetLength.
    /// </summary>
    public override void Save(BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
            // The identifier is written directly by BinaryWriter after HostToNetworkOrder, which
            // puts its 4 bytes in big-endian order. Load reverses this with NetworkToHostOrder
            // before it compares.
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }

        Serializer.SaveInt(stream, errCode);
        Serializer.SaveUInt(stream, score);
        Serializer.SaveUInt(stream, bonusScore);
        Serializer.SaveByte(stream, bonusScoreRate);
        Serializer.SaveUInt(stream, itemBonusScore);
        Serializer.SaveUInt(stream, itemBonusScoreRate);
        Serializer.SaveUInt(stream, rareItemBonusScore);
        Serializer.SaveUInt(stream, rareItemBonusScoreRate);
        Serializer.SaveUInt(stream, rewardExp);
        Serializer.SaveUInt(stream, bestScore);
        Serializer.SaveUInt(stream, thisWeekBestScore);
        Serializer.SaveUShort(stream, plusScoreRate);
        Serializer.SaveUShort(stream, plusExpRate);
        Serializer.SaveUShort(stream, petPlusExpRate);
        Serializer.SaveByte(stream, treasureChestCount);
        Serializer.SaveByte(stream, treasureKeyCount);
        Serializer.SaveUInt(stream, rewardCoin);
        Serializer.SaveBoolean(stream, doRestart);
        Serializer.SaveMessage(stream, myInfo);
        Serializer.SaveBoolean(stream, isVsBrownPlay);
        Serializer.SaveInt(stream, brownID);
        Serializer.SaveUInt(stream, brownGoalScore);
        Serializer.SaveUShort(stream, brownWinCount);
        Serializer.SaveBoolean(stream, isWon);
        Serializer.SaveByte(stream, rewardBingoTicket);
        Serializer.SaveUInt(stream, bingoTicketCount);
        Serializer.SaveByte(stream, rewardLeagueTicket);
        Serializer.SaveByte(stream, leagueTicketCount);

        // The entry count goes first as a big-endian 4-byte int. Pairs follow in the dictionary's
        // enumeration order, each written key then value.
        stream.Write(IPAddress.HostToNetworkOrder(mapEventBlockInfo.Count));
        foreach (KeyValuePair<byte, ushort> tempInfo1 in mapEventBlockInfo)
        {
            Serializer.SaveByte(stream, tempInfo1.Key);
            Serializer.SaveUShort(stream, tempInfo1.Value);
        }

        Serializer.SaveByte(stream, luckyPocketPlayCount);
        Serializer.SaveBoolean(stream, isRandomPocketReward);
    }

    /// <summary>
    /// Overwrites every field from the stream in the order Save wrote them. A stream that ends
    /// early makes the reader throw partway through, leaving the fields already read with their new
    /// values.
    /// </summary>
    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            // A wrong identifier throws XDRException before any field is read, so on that path the
            // instance keeps whatever values it had before.
            if (nMessageID != nMsgID)
            {
                throw new XDRException("XXP_LINEPANGPANG_V31_9_SinglePlayResultToC.Load() - Invalid message identifier");
            }
        }

        errCode = Serializer.LoadInt(stream);
        score = Serializer.LoadUInt(stream);
        bonusScore = Serializer.LoadUInt(stream);
        bonusScoreRate = Serializer.LoadByte(stream);
        itemBonusScore = Serializer.LoadUInt(stream);
        itemBonusScoreRate = Serializer.LoadUInt(stream);
        rareItemBonusScore = Serializer.LoadUInt(stream);
        rareItemBonusScoreRate = Serializer.LoadUInt(stream);
        rewardExp = Serializer.LoadUInt(stream);
        bestScore = Serializer.LoadUInt(stream);
        thisWeekBestScore = Serializer.LoadUInt(stream);
        plusScoreRate = Serializer.LoadUShort(stream);
        plusExpRate = Serializer.LoadUShort(stream);
        petPlusExpRate = Serializer.LoadUShort(stream);
        treasureChestCount = Serializer.LoadByte(stream);
        treasureKeyCount = Serializer.LoadByte(stream);
        rewardCoin = Serializer.LoadUInt(stream);
        doRestart = Serializer.LoadBoolean(stream);
        // Fills the existing myInfo instance in place rather than assigning a new one, so the
        // object created with this message is the one that gets updated.
        Serializer.LoadMessage(stream, myInfo);
        isVsBrownPlay = Serializer.LoadBoolean(stream);
        brownID = Serializer.LoadInt(stream);
        brownGoalScore = Serializer.LoadUInt(stream);
        brownWinCount = Serializer.LoadUShort(stream);
        isWon = Serializer.LoadBoolean(stream);
        rewardBingoTicket = Serializer.LoadByte(stream);
        bingoTicketCount = Serializer.LoadUInt(stream);
        rewardLeagueTicket = Serializer.LoadByte(stream);
        leagueTicketCount = Serializer.LoadByte(stream);

        // Clearing first keeps a second Load on the same instance from mixing in old entries. A
        // count of zero or below skips the loop, and a key that appears twice in the stream makes
        // Dictionary.Add throw ArgumentException.
        mapEventBlockInfo.Clear();
        int nTempMapCount1 = IPAddress.NetworkToHostOrder(stream.ReadInt32());
        for (int i = 0 ; i < nTempMapCount1 ; i++)
        {
            byte key = Serializer.LoadByte(stream);
            ushort value = Serializer.LoadUShort(stream);

            mapEventBlockInfo.Add(key, value);
        }

        luckyPocketPlayCount = Serializer.LoadByte(stream);
        isRandomPocketReward = Serializer.LoadBoolean(stream);
    }

    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag()
    {
        return bSubMessageFlag;
    }

    // Field
    public const int nMsgID = 144603066;
    /// <summary>
    /// Private, and changed only through SetSubMessageFlag; read at the start of GetLength, Save
    /// and Load.
    /// </summary>
    private bool bSubMessageFlag;

    public int errCode;
    public UInt32 score;
    public UInt32 bonusScore;
    public byte bonusScoreRate;
    public UInt32 itemBonusScore;
    public UInt32 itemBonusScoreRate;
    public UInt32 rareItemBonusScore;
    public UInt32 rareItemBonusScoreRate;
    public UInt32 rewardExp;
    public UInt32 bestScore;              // 최고점수 (이전게임과 비교하여 강제 갱신해 줌)
    public UInt32 thisWeekBestScore;      // 이번주 최고점수 (이전게임과 비교하여 강제 갱신해 줌)
    public ushort plusScoreRate;
    public ushort plusExpRate;
    public ushort petPlusExpRate;
    public byte treasureChestCount;
    public byte treasureKeyCount;
    public uint rewardCoin;
    public bool doRestart;                // 다시 시작할지 체크!! : 에러코드가 특정한 값일 때만 유효하다.
    public bool isVsBrownPlay;
    public int brownID;
    public UInt32 brownGoalScore;
    public ushort brownWinCount;
    public bool isWon;
    public byte rewardBingoTicket;
    public UInt32 bingoTicketCount;
    public byte rewardLeagueTicket;
    public byte leagueTicketCount;

    /// <summary>
    /// Created together with the message, so Save, GetLength and Load have an object to work on
    /// unless a caller assigns a different one.
    /// </summary>
    public XXP_TELRERO_V20_MyInfo myInfo = new XXP_TELRERO_V20_MyInfo();
    /// <summary>
    /// Written as a count followed by byte-key and ushort-value pairs; since keys are bytes, the
    /// map can never hold more than 256 entries.
    /// </summary>
    public Dictionary<byte, ushort> mapEventBlockInfo = new Dictionary<byte, ushort>();	

    public byte luckyPocketPlayCount;
    public bool isRandomPocketReward;
};





// 게임(1P, 싱글, 리그) 결과요청 (보내는패킷)
public sealed class XXP_LINEPANGPANG_V31_9_LeaguePlayResultToS : IMessage
{
    // Constructor
    public XXP_LINEPANGPANG_V31_9_LeaguePlayResultToS()
    {
        // Standalone by default, so the identifier header is written and checked until the flag is
        // changed.
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "XXP_LINEPANGPANG_V31_9_LeaguePlayResultToS";
    }

    /// <summary>
    /// Alongside the fixed fields, the total includes three ushort lists and one map, and each of
    /// them adds its own 4-byte count prefix. For example, three entries in feverModeBlockCount add
    /// 4 plus three ushort lengths, and an empty list still adds 4.
    /// </summary>
    public override int GetLength()
    {
        int nLength = 0;

        if (!bSubMessageFlag)
        {
            nLength += Serializer.GetIntLength(nMsgID);
        }

        nLength += Serializer.GetLongLength(userNo);
        nLength += Serializer.GetUIntLength(gameSeq);
        nLength += Serializer.GetUIntLength(score);
        nLength += Serializer.GetUIntLength(maxCombo);
        nLength += Serializer.GetUIntLength(accCombo);
        nLength += Serializer.GetUShortLength(feverModeCount);
        nLength += Serializer.GetUIntLength(feverModeScore);

        // Prefix for feverModeBlockCount, matching the stream.Write of its Count in Save.
        nLength += sizeof(int);
        foreach (ushort temp1 in feverModeBlockCount)
        {
            nLength += Serializer.GetUShortLength(temp1);
        }

        nLength += Serializer.GetUShortLength(feverModeHyperCount);
        nLength += Serializer.GetUIntLength(feverModeAccCombo);
        nLength += Serializer.GetBooleanLength(lastBonusMode);
        nLength += Serializer.GetUIntLength(lastBonusScore);

        // Prefix for lastBonusBlockCount; this list sits between lastBonusScore and
        // lastBonusHyperCount on the wire.
        nLength += sizeof(int);
        foreach (ushort temp2 in lastBonusBlockCount)
        {
            nLength += Serializer.GetUShortLength(temp2);
        }
        
        nLength += Serializer.GetUShortLength(lastBonusHyperCount);
        nLength += Serializer.GetUIntLength(lastBonusAccCombo);
        nLength += Serializer.GetBooleanLength(useBonusChanceRareItem);
        nLength += Serializer.GetUIntLength(pauseSec);

        // Prefix for blockCount, which follows pauseSec and comes before hyperCount.
        nLength += sizeof(int);
        foreach (ushort temp3 in blockCount)
        {
            nLength += Serializer.GetUShortLength(temp3);
        }
        
        nLength += Serializer.GetUShortLength(hyperCount);

        // Map prefix plus one key and one value per entry, in the same layout the reply classes
        // use for their mapEventBlockInfo.
        nLength += sizeof(int);
        foreach (KeyValuePair<byte, ushort> tempInfo1 in mapEventBlockInfo)
        {
            nLength += Serializer.GetByteLength(tempInfo1.Key);
            nLength += Serializer.GetUShortLength(tempInfo1.Value);
        }

        nLength += Serializer.GetBooleanLength(isSingleMode);

        return nLength;
    }

    /// <summary>
    /// Order on the wire: the user and game fields, the fever-mode group with its list, the
    /// last-bonus group with its list, the item flag and pause time, the block list, hyperCount,
    /// the event map, and the mode flag last.
    /// </summary>
    public override void Save(BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }

        Serializer.SaveLong(stream, userNo);
        Serializer.SaveUInt(stream, gameSeq);
        Serializer.SaveUInt(stream, score);
        Serializer.SaveUInt(stream, maxCombo);
        Serializer.SaveUInt(stream, accCombo);
        Serializer.SaveUShort(stream, feverModeCount);
        Serializer.SaveUInt(stream, feverModeScore);

        // Each list is written as a big-endian count followed by its elements in list order. Load
        // appends them with List.Add, so element order survives the round trip.
        stream.Write(IPAddress.HostToNetworkOrder(feverModeBlockCount.Count));
        foreach (ushort temp1 in feverModeBlockCount)
        {
            Serializer.SaveUShort(stream, temp1);
        }

        Serializer.SaveUShort(stream, feverModeHyperCount);
        Serializer.SaveUInt(stream, feverModeAccCombo);
        Serializer.SaveBoolean(stream, lastBonusMode);
        Serializer.SaveUInt(stream, lastBonusScore);

        stream.Write(IPAddress.HostToNetworkOrder(lastBonusBlockCount.Count));
        foreach (ushort temp2 in lastBonusBlockCount)
        {
            Serializer.SaveUShort(stream, temp2);
        }

        Serializer.SaveUShort(stream, lastBonusHyperCount);
        Serializer.SaveUInt(stream, lastBonusAccCombo);
        Serializer.SaveBoolean(stream, useBonusChanceRareItem);
        Serializer.SaveUInt(stream, pauseSec);

        stream.Write(IPAddress.HostToNetworkOrder(blockCount.Count));
        foreach (ushort temp3 in blockCount)
        {
            Serializer.SaveUShort(stream, temp3);
        }

        Serializer.SaveUShort(stream, hyperCount);

        stream.Write(IPAddress.HostToNetworkOrder(mapEventBlockInfo.Count));
        foreach (KeyValuePair<byte, ushort> tempInfo1 in mapEventBlockInfo)
        {
            Serializer.SaveByte(stream, tempInfo1.Key);
            Serializer.SaveUShort(stream, tempInfo1.Value);
        }

        Serializer.SaveBoolean(stream, isSingleMode);
    }

    /// <summary>
    /// Reads back in Save's order. Each list and map is cleared just before it is refilled, so
    /// repeated loads into one instance replace the contents rather than adding to them.
    /// </summary>
    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nMessageID != nMsgID)
            {
                throw new XDRException("XXP_LINEPANGPANG_V31_9_LeaguePlayResultToS.Load() - Invalid message identifier");
            }
        }

        userNo = Serializer.LoadLong(stream);
        gameSeq = Serializer.LoadUInt(stream);
        score = Serializer.LoadUInt(stream);
        maxCombo = Serializer.LoadUInt(stream);
        accCombo = Serializer.LoadUInt(stream);
        feverModeCount = Serializer.LoadUShort(stream);
        feverModeScore = Serializer.LoadUInt(stream);

        feverModeBlockCount.Clear();
        // The count is converted from network order before the loop. A zero or negative value
        // leaves the list empty and reading goes straight on to the next field.
        int nTempArrSize1 = IPAddress.NetworkToHostOrder(stream.ReadInt32());
        for (int i = 0 ; i < nTempArrSize1 ; i++)
        {
            ushort temp1 = Serializer.LoadUShort(stream);
            feverModeBlockCount.Add(temp1);
        }

        feverModeHyperCount = Serializer.LoadUShort(stream);
        feverModeAccCombo = Serializer.LoadUInt(stream);
        lastBonusMode = Serializer.LoadBoolean(stream);
        lastBonusScore = Serializer.LoadUInt(stream);

        lastBonusBlockCount.Clear();
        int nTempArrSize2 = IPAddress.NetworkToHostOrder(stream.ReadInt32());
        for (int i = 0 ; i < nTempArrSize2 ; i++)
        {
            ushort temp2 = Serializer.LoadUShort(stream);
            lastBonusBlockCount.Add(temp2);
        }

        lastBonusHyperCount = Serializer.LoadUShort(stream);
        lastBonusAccCombo = Serializer.LoadUInt(stream);
        useBonusChanceRareItem = Serializer.LoadBoolean(stream);
        pauseSec = Serializer.LoadUInt(stream);

        blockCount.Clear();
        int nTempArrSize3 = IPAddress.NetworkToHostOrder(stream.ReadInt32());
        for (int i = 0 ; i < nTempArrSize3 ; i++)
        {
            ushort temp3 = Serializer.LoadUShort(stream);
            blockCount.Add(temp3);
        }

        hyperCount = Serializer.LoadUShort(stream);

        // As in the reply messages, a key repeated in the stream makes Dictionary.Add throw and
        // stops the load.
        mapEventBlockInfo.Clear();
        int nTempMapCount1 = IPAddress.NetworkToHostOrder(stream.ReadInt32());
        for (int i = 0 ; i < nTempMapCount1 ; i++)
        {
            byte key = Serializer.LoadByte(stream);
            ushort value = Serializer.LoadUShort(stream);

            mapEventBlockInfo.Add(key, value);
        }

        // Last field; Load stops here and reads none of the bytes that may follow in the stream.
        isSingleMode = Serializer.LoadBoolean(stream);
    }

    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag()
    {
        return bSubMessageFlag;
    }

    // Field
    public const int nMsgID = 233549610;
    private bool bSubMessageFlag;

    public Int64 userNo;
    public UInt32 gameSeq;
    public UInt32 score;
    public UInt32 maxCombo;
    public UInt32 accCombo;
    public ushort feverModeCount;
    public UInt32 feverModeScore;
    /// <summary>
    /// Sent with a count prefix; the count written is List.Count at the moment Save runs.
    /// </summary>
    public List<ushort> feverModeBlockCount = new List<ushort>();
    public ushort feverModeHyperCount;
    public UInt32 feverModeAccCombo;
    public bool lastBonusMode;
    public UInt32 lastBonusScore;
    public List<ushort> lastBonusBlockCount = new List<ushort>();
    public ushort lastBonusHyperCount;
    public UInt32 lastBonusAccCombo;
    public bool useBonusChanceRareItem;
    public UInt32 pauseSec;
    public List<ushort> blockCount = new List<ushort>();
    public ushort hyperCount;
    public Dictionary<byte, ushort> mapEventBlockInfo = new Dictionary<byte, ushort>();
    public bool isSingleMode;
};





// 게임(1P, 싱글, 리그) 결과요청 (받는패킷)
public sealed class XXP_LINEPANGPANG_V31_9_LeaguePlayResultToC : IMessage
{
    // Constructor
    public XXP_LINEPANGPANG_V31_9_LeaguePlayResultToC()
    {
        // Standalone by default, like the other two messages.
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "XXP_LINEPANGPANG_V31_9_LeaguePlayResultToC";
    }

    /// <summary>
    /// Follows the same layout as the single-play reply up to thisWeekBestScore. After that it has
    /// displayBlockType and lacks the treasure, brown, bingo and reward-league-ticket fields, so
    /// the two replies cannot be read with each other's class.
    /// </summary>
    public override int GetLength()
    {
        int nLength = 0;

        if (!bSubMessageFlag)
        {
            nLength += Serializer.GetIntLength(nMsgID);
        }

        nLength += Serializer.GetIntLength(errCode);
        nLength += Serializer.GetUIntLength(score);
        nLength += Serializer.GetUIntLength(bonusScore);
        nLength += Serializer.GetByteLength(bonusScoreRate);
        nLength += Serializer.GetUIntLength(itemBonusScore);
        nLength += Serializer.GetUIntLength(itemBonusScoreRate);
        nLength += Serializer.GetUIntLength(rareItemBonusScore);
        nLength += Serializer.GetUIntLength(rareItemBonusScoreRate);
        nLength += Serializer.GetUIntLength(rewardExp);
        nLength += Serializer.GetUIntLength(bestScore);
        nLength += Serializer.GetUIntLength(thisWeekBestScore);
        // A signed byte, so it is measured and written with the SByte helpers rather than the Byte
        // helpers used for the other small fields.
        nLength += Serializer.GetSByteLength(displayBlockType);
        nLength += Serializer.GetUShortLength(plusScoreRate);
        nLength += Serializer.GetUShortLength(plusExpRate);
        nLength += Serializer.GetUShortLength(petPlusExpRate);
        nLength += Serializer.GetUIntLength(rewardCoin);
        nLength += Serializer.GetBooleanLength(doRestart);
        nLength += Serializer.GetMessageLength(myInfo);
        nLength += Serializer.GetByteLength(leagueTicketCount);

        nLength += sizeof(int);
        foreach (KeyValuePair<byte, ushort> tempInfo1 in mapEventBlockInfo)
        {
            nLength += Serializer.GetByteLength(tempInfo1.Key);
            nLength += Serializer.GetUShortLength(tempInfo1.Value);
        }

        nLength += Serializer.GetByteLength(luckyPocketPlayCount);
        nLength += Serializer.GetBooleanLength(isRandomPocketReward);

        return nLength;
    }

    /// <summary>
    /// Same framing as the other messages: an optional identifier, fixed fields, a myInfo block, a
    /// count-prefixed map, and two trailing fields.
    /// </summary>
    public override void Save(BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }

        Serializer.SaveInt(stream, errCode);
        Serializer.SaveUInt(stream, score);
        Serializer.SaveUInt(stream, bonusScore);
        Serializer.SaveByte(stream, bonusScoreRate);
        Serializer.SaveUInt(stream, itemBonusScore);
        Serializer.SaveUInt(stream, itemBonusScoreRate);
        Serializer.SaveUInt(stream, rareItemBonusScore);
        Serializer.SaveUInt(stream, rareItemBonusScoreRate);
        Serializer.SaveUInt(stream, rewardExp);
        Serializer.SaveUInt(stream, bestScore);
        Serializer.SaveUInt(stream, thisWeekBestScore);
        // Placed between thisWeekBestScore and plusScoreRate; Load reads it at the same position.
        Serializer.SaveSByte(stream, displayBlockType);
        Serializer.SaveUShort(stream, plusScoreRate);
        Serializer.SaveUShort(stream, plusExpRate);
        Serializer.SaveUShort(stream, petPlusExpRate);
        Serializer.SaveUInt(stream, rewardCoin);
        Serializer.SaveBoolean(stream, doRestart);
        Serializer.SaveMessage(stream, myInfo);
        Serializer.SaveByte(stream, leagueTicketCount);

        stream.Write(IPAddress.HostToNetworkOrder(mapEventBlockInfo.Count));
        foreach (KeyValuePair<byte, ushort> tempInfo1 in mapEventBlockInfo)
        {
            Serializer.SaveByte(stream, tempInfo1.Key);
            Serializer.SaveUShort(stream, tempInfo1.Value);
        }

        Serializer.SaveByte(stream, luckyPocketPlayCount);
        Serializer.SaveBoolean(stream, isRandomPocketReward);
    }

    /// <summary>
    /// The identifier check is the only guard against reading the wrong reply type. With the
    /// sub-message flag set it is skipped, and single-play bytes would be read here with the fields
    /// out of position.
    /// </summary>
    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nMessageID != nMsgID)
            {
                throw new XDRException("XXP_LINEPANGPANG_V31_9_LeaguePlayResultToC.Load() - Invalid message identifier");
            }
        }

        errCode = Serializer.LoadInt(stream);
        score = Serializer.LoadUInt(stream);
        bonusScore = Serializer.LoadUInt(stream);
        bonusScoreRate = Serializer.LoadByte(stream);
        itemBonusScore = Serializer.LoadUInt(stream);
        itemBonusScoreRate = Serializer.LoadUInt(stream);
        rareItemBonusScore = Serializer.LoadUInt(stream);
        rareItemBonusScoreRate = Serializer.LoadUInt(stream);
        rewardExp = Serializer.LoadUInt(stream);
        bestScore = Serializer.LoadUInt(stream);
        thisWeekBestScore = Serializer.LoadUInt(stream);
        displayBlockType = Serializer.LoadSByte(stream);
        plusScoreRate = Serializer.LoadUShort(stream);
        plusExpRate = Serializer.LoadUShort(stream);
        petPlusExpRate = Serializer.LoadUShort(stream);
        rewardCoin = Serializer.LoadUInt(stream);
        doRestart = Serializer.LoadBoolean(stream);
        // Refills the existing myInfo object; its own Load decides how many bytes it takes before
        // leagueTicketCount is read.
        Serializer.LoadMessage(stream, myInfo);
        leagueTicketCount = Serializer.LoadByte(stream);

        // Cleared first so an earlier load's entries do not survive; the count is read as a
        // big-endian int before the pairs.
        mapEventBlockInfo.Clear();
        int nTempMapCount1 = IPAddress.NetworkToHostOrder(stream.ReadInt32());
        for (int i = 0 ; i < nTempMapCount1 ; i++)
        {
            byte key = Serializer.LoadByte(stream);
            ushort value = Serializer.LoadUShort(stream);

            mapEventBlockInfo.Add(key, value);
        }

        luckyPocketPlayCount = Serializer.LoadByte(stream);
        isRandomPocketReward = Serializer.LoadBoolean(stream);
    }

    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag()
    {
        return bSubMessageFlag;
    }

    // Field
    public const int nMsgID = 28100554;
    private bool bSubMessageFlag;

    public int errCode;
    public UInt32 score;
    public UInt32 bonusScore;
    public byte bonusScoreRate;
    public UInt32 itemBonusScore;
    public UInt32 itemBonusScoreRate;
    public UInt32 rareItemBonusScore;
    public UInt32 rareItemBonusScoreRate;
    public UInt32 rewardExp;
    public UInt32 bestScore;              // 최고점수 (이전게임과 비교하여 강제 갱신해 줌)
    public UInt32 thisWeekBestScore;      // 이번주 최고점수 (이전게임과 비교하여 강제 갱신해 줌)
    /// <summary>
    /// Signed, unlike the byte-sized fields around it; values above 127 cannot be stored here.
    /// </summary>
    public sbyte displayBlockType;
    public ushort plusScoreRate;
    public ushort plusExpRate;
    public ushort petPlusExpRate;
    public uint rewardCoin;
    public bool doRestart;                // 다시 시작할지 체크!! : 에러코드가 특정한 값일 때만 유효하다.
    public byte leagueTicketCount;

    public XXP_TELRERO_V20_MyInfo myInfo = new XXP_TELRERO_V20_MyInfo();
    public Dictionary<byte, ushort> mapEventBlockInfo = new Dictionary<byte, ushort>();

    public byte luckyPocketPlayCount;
    public bool isRandomPocketReward;
};
