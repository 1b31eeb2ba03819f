/*
 * Encodes and decodes three fixed-layout binary messages: a single-play result reply, a
 * league-play result request carrying play statistics, and the league-play result reply. Each
 * class holds its data in public fields and implements the same contract: GetLength totals the
 * encoded size, Save writes a 4-byte identifier in network byte order and then every field in a
 * fixed order, and Load reads the identifier back, rejects a mismatch and refills the fields in
 * that same order. A private sub-message flag, read by all three methods, drops the identifier
 * header. The order of calls in Save and Load, not the order of declarations, sets the wire
 * layout, so the two must change together.
 */
using System.Collections.Generic;
using System.IO;
using System.Net;
using XDR;
using Translator = XDR.Translator;

/// <summary>
/// LINE Pang Pang TV - 일반 게임 종료요청 응답
/// (Message ID: 189851834)
/// </summary>
public sealed class XXP_LINEPANGPANG_V29_9_SinglePlayResultToC : IMessage
{
    /// <summary>
    /// Load compares the first int read from the stream against this value, so the writer and the
    /// reader must use exactly the same constant.
    /// </summary>
    public const int nMsgID = 189851834;

    /// <summary>
    /// When true, GetLength, Save and Load all skip the identifier header. The constructor sets it
    /// false, so a new instance encodes as a standalone message. Set it before calling any of the
    /// three, and the same way on both ends, or sizes and read offsets shift by the header.
    /// </summary>
    private bool bSubMessageFlag;

    /// <summary>
    /// Written first after the header, ahead of all payload fields. Save has no branch on its
    /// value, so the full payload follows even when it is nonzero.
    /// </summary>
    public int errCode = 0; // int Int32
    public uint score = 0; // score uint UInt32
    public uint bonusScore = 0; // bonusScore uint UInt32
    public byte bonusScoreRate = 0; // bonusScoreRate byte Byte
    public uint itemBonusScore = 0; // itemBonusScore uint UInt32
    public uint itemBonusScoreRate = 0; // itemBonusScoreRate uint UInt32
    public uint rareItemBonusScore = 0; // rareItemBonusScore uint UInt32
    public uint rareItemBonusScoreRate = 0; // rareItemBonusScoreRate uint UInt32
    public uint rewardExp = 0; // rewardExp uint UInt32
    public uint bestScore = 0; // bestScore uint UInt32
    public uint thisWeekBestScore = 0; // thisWeekBestScore uint UInt32
    public ushort plusScoreRate = 0; // plusScoreRate ushort UInt16
    public ushort plusExpRate = 0; // plusExpRate ushort UInt16
    public ushort petPlusExpRate = 0; // petPlusExpRate ushort UInt16
    /// <summary>
    /// Created with the object so GetLength and Save always have an instance to encode, and Load
    /// can fill this same object. On the wire it comes after doRestart, not after petPlusExpRate
    /// where it is declared.
    /// </summary>
    public XXP_TELRERO_V20_MyInfo myInfo = new XXP_TELRERO_V20_MyInfo(); // myInfo XXP_TELRERO_V20_MyInfo Message
    public byte treasureChestCount = 0; // treasureChestCount byte Byte
    public byte treasureKeyCount = 0; // treasureKeyCount byte Byte
    public uint rewardCoin = 0; // rewardCoin uint UInt32
    public bool doRestart = false; // doRestart bool Boolean
    /// <summary>
    /// The fields from here to isRarePocketReward are encoded after myInfo, in declaration order.
    /// </summary>
    public bool isVsBrownPlay = false; // 브라운곰과의 대결 플레이 여부
    public int brownID = 0; // 등장한 적 캐릭터
    public uint brownGoalScore = 0; // 적 캐릭터 목표 점수
    public ushort brownWinCount = 0; // 적 캐릭터 승리한 횟수
    public bool isWon = false; // 승리한 경기인지 여부
    public byte bingoTicket = 0; // 빙고 티켓 획득 개수
    public uint ticketCount = 0; // 소유 빙고 티켓 수
    public byte luckyPocketPlayCount = 0; // Byte 플레이
    public bool isRarePocketReward = false; // Boolean 미스테리박스 보상

    /// <summary>
    /// Starts as a standalone message, with the identifier header included.
    /// </summary>
    public XXP_LINEPANGPANG_V29_9_SinglePlayResultToC()
    {
        bSubMessageFlag = false;
    }

    /// <summary>
    /// Returns the constant rather than any field, so every instance reports the same identifier.
    /// </summary>
    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "XXP_LINEPANGPANG_V29_9_SinglePlayResultToC";
    }

    /// <summary>
    /// Adds the serializer's size for each field, plus the header only when the flag is off. The
    /// nested myInfo adds whatever GetMessageLength reports for it. The total is right only while
    /// the terms here cover exactly the fields Save writes.
    /// </summary>
    public override int GetLength()
    {
        int nMessage_length = 0;

        if (!bSubMessageFlag)
        {
            // Counted only for a standalone message, to match the conditional header write in
            // Save.
            nMessage_length += Translator.Serializer.GetIntLength(nMsgID);
        }

        nMessage_length += Translator.Serializer.GetIntLength(errCode);
        nMessage_length += Translator.Serializer.GetUIntLength(score);
        nMessage_length += Translator.Serializer.GetUIntLength(bonusScore);
        nMessage_length += Translator.Serializer.GetByteLength(bonusScoreRate);
        nMessage_length += Translator.Serializer.GetUIntLength(itemBonusScore);
        nMessage_length += Translator.Serializer.GetUIntLength(itemBonusScoreRate);
        nMessage_length += Translator.Serializer.GetUIntLength(rareItemBonusScore);
        nMessage_length += Translator.Serializer.GetUIntLength(rareItemBonusScoreRate);
        nMessage_length += Translator.Serializer.GetUIntLength(rewardExp);
        nMessage_length += Translator.Serializer.GetUIntLength(bestScore);
        nMessage_length += Translator.Serializer.GetUIntLength(thisWeekBestScore);
        nMessage_length += Translator.Serializer.GetUShortLength(plusScoreRate);
        nMessage_length += Translator.Serializer.GetUShortLength(plusExpRate);
        nMessage_length += Translator.Serializer.GetUShortLength(petPlusExpRate);
        nMessage_length += Translator.Serializer.GetByteLength(treasureChestCount);
        nMessage_length += Translator.Serializer.GetByteLength(treasureKeyCount);
        nMessage_length += Translator.Serializer.GetUIntLength(rewardCoin);
        nMessage_length += Translator.Serializer.GetBooleanLength(doRestart);
        // Placed after doRestart, as in Save and Load. For this sum only the set of terms matters,
        // but in Save and Load the position decides every later offset.
        nMessage_length += Translator.Serializer.GetMessageLength(this.myInfo);
        nMessage_length += Translator.Serializer.GetBooleanLength(isVsBrownPlay);
        nMessage_length += Translator.Serializer.GetIntLength(brownID);
        nMessage_length += Translator.Serializer.GetUIntLength(brownGoalScore);
        nMessage_length += Translator.Serializer.GetUShortLength(brownWinCount);
        nMessage_length += Translator.Serializer.GetBooleanLength(isWon);
        nMessage_length += Translator.Serializer.GetByteLength(bingoTicket);
        nMessage_length += Translator.Serializer.GetUIntLength(ticketCount);
        nMessage_length += Translator.Serializer.GetByteLength(luckyPocketPlayCount);
        nMessage_length += Translator.Serializer.GetBooleanLength(isRarePocketReward);

        return nMessage_length;
    }

    /// <summary>
    /// Writes the header if needed, then each field through the serializer, in the order Load reads
    /// them back. The stream belongs to the caller, and this method neither flushes nor closes it.
    /// </summary>
    public override void Save(BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
            // BinaryWriter.Write(int) emits four bytes in little-endian order. On a little-endian
            // host, HostToNetworkOrder swaps them first, so the identifier goes out big-endian.
            // NetworkToHostOrder in Load undoes the swap.
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }

        Translator.Serializer.SaveInt(stream, this.errCode);
        Translator.Serializer.SaveUInt(stream, this.score);
        Translator.Serializer.SaveUInt(stream, this.bonusScore);
        Translator.Serializer.SaveByte(stream, this.bonusScoreRate);
        Translator.Serializer.SaveUInt(stream, this.itemBonusScore);
        Translator.Serializer.SaveUInt(stream, this.itemBonusScoreRate);
        Translator.Serializer.SaveUInt(stream, this.rareItemBonusScore);
        Translator.Serializer.SaveUInt(stream, this.rareItemBonusScoreRate);
        Translator.Serializer.SaveUInt(stream, this.rewardExp);
        Translator.Serializer.SaveUInt(stream, this.bestScore);
        Translator.Serializer.SaveUInt(stream, this.thisWeekBestScore);
        Translator.Serializer.SaveUShort(stream, this.plusScoreRate);
        Translator.Serializer.SaveUShort(stream, this.plusExpRate);
        Translator.Serializer.SaveUShort(stream, this.petPlusExpRate);
        Translator.Serializer.SaveByte(stream, this.treasureChestCount);
        Translator.Serializer.SaveByte(stream, this.treasureKeyCount);
        Translator.Serializer.SaveUInt(stream, this.rewardCoin);
        Translator.Serializer.SaveBoolean(stream, this.doRestart);
        // Nested myInfo is written mid-stream, after doRestart. Moving this call without moving
        // the matching LoadMessage shifts every field after it.
        Translator.Serializer.SaveMessage(stream, this.myInfo);
        Translator.Serializer.SaveBoolean(stream, this.isVsBrownPlay);
        Translator.Serializer.SaveInt(stream, this.brownID);
        Translator.Serializer.SaveUInt(stream, this.brownGoalScore);
        Translator.Serializer.SaveUShort(stream, this.brownWinCount);
        Translator.Serializer.SaveBoolean(stream, this.isWon);
        Translator.Serializer.SaveByte(stream, this.bingoTicket);
        Translator.Serializer.SaveUInt(stream, this.ticketCount);
        Translator.Serializer.SaveByte(stream, this.luckyPocketPlayCount);
        Translator.Serializer.SaveBoolean(stream, this.isRarePocketReward);
    }

    /// <summary>
    /// Overwrites every field from the stream in Save's order. A wrong identifier throws
    /// XDRException before any field changes. Any exception raised later leaves the fields read so
    /// far already overwritten and the rest unchanged.
    /// </summary>
    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            // Consumes the 4-byte header and converts it from network order. The bytes are
            // consumed even when the comparison below fails.
            int nMessageIdentifier = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nMessageIdentifier != nMsgID)
            {
                throw new XDR.XDRException("XXP_LINEPANGPANG_V29_9_SinglePlayResultToC.Load() - Invalid message identifier");
            }
        }

        this.errCode = Translator.Serializer.LoadInt(stream);
        this.score = Translator.Serializer.LoadUInt(stream);
        this.bonusScore = Translator.Serializer.LoadUInt(stream);
        this.bonusScoreRate = Translator.Serializer.LoadByte(stream);
        this.itemBonusScore = Translator.Serializer.LoadUInt(stream);
        this.itemBonusScoreRate = Translator.Serializer.LoadUInt(stream);
        this.rareItemBonusScore = Translator.Serializer.LoadUInt(stream);
        this.rareItemBonusScoreRate = Translator.Serializer.LoadUInt(stream);
        this.rewardExp = Translator.Serializer.LoadUInt(stream);
        this.bestScore = Translator.Serializer.LoadUInt(stream);
        this.thisWeekBestScore = Translator.Serializer.LoadUInt(stream);
        this.plusScoreRate = Translator.Serializer.LoadUShort(stream);
        this.plusExpRate = Translator.Serializer.LoadUShort(stream);
        this.petPlusExpRate = Translator.Serializer.LoadUShort(stream);
        this.treasureChestCount = Translator.Serializer.LoadByte(stream);
        this.treasureKeyCount = Translator.Serializer.LoadByte(stream);
        this.rewardCoin = Translator.Serializer.LoadUInt(stream);
        this.doRestart = Translator.Serializer.LoadBoolean(stream);
        // The existing myInfo object is passed in and nothing is assigned back. It is therefore
        // filled in place, and any other reference to it sees the loaded values.
        Translator.Serializer.LoadMessage(stream, this.myInfo);
        this.isVsBrownPlay = Translator.Serializer.LoadBoolean(stream);
        this.brownID = Translator.Serializer.LoadInt(stream);
        this.brownGoalScore = Translator.Serializer.LoadUInt(stream);
        this.brownWinCount = Translator.Serializer.LoadUShort(stream);
        this.isWon = Translator.Serializer.LoadBoolean(stream);
        this.bingoTicket = Translator.Serializer.LoadByte(stream);
        this.ticketCount = Translator.Serializer.LoadUInt(stream);
        this.luckyPocketPlayCount = Translator.Serializer.LoadByte(stream);
        this.isRarePocketReward = Translator.Serializer.LoadBoolean(stream);
    }

    /// <summary>
    /// Only records the value. It takes effect on the next GetLength, Save or Load call.
    /// </summary>
    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag()
    {
        return this.bSubMessageFlag;
    }
}

/// <summary>
/// LINE Pang Pang TV - 리그전 Play 결과 요청 메시지
/// (Message ID: 150793258)
/// </summary>
public sealed class XXP_LINEPANGPANG_V29_9_LeaguePlayResultToS : IMessage
{
    /// <summary>
    /// Checked by Load against the first int in the stream, exactly as in the reply classes.
    /// </summary>
    public const int nMsgID = 150793258;

    private bool bSubMessageFlag;

    /// <summary>
    /// Encoded first after the header. Unlike the two replies, this request has no errCode ahead of
    /// its payload.
    /// </summary>
    public long userNo = 0; // userNo long Int64
    public uint gameSeq = 0; // gameSeq uint UInt32
    public uint score = 0; // score uint UInt32
    public uint maxCombo = 0; // maxCombo uint UInt32
    public uint accCombo = 0; // accCombo uint UInt32
    public ushort feverModeCount = 0; // feverModeCount ushort UInt16
    public uint feverModeScore = 0; // feverModeScore uint UInt32
    /// <summary>
    /// Sent as a 4-byte element count followed by one ushort per element. An empty list still costs
    /// the 4-byte count.
    /// </summary>
    public List<ushort> feverModeBlockCount = new List<ushort>(); // feverModeBlockCount ushort UInt16 list
    public ushort feverModeHyperCount = 0; // feverModeHyperCount ushort UInt16
    public uint feverModeAccCombo = 0; // feverModeAccCombo uint UInt32
    public bool lastBonusMode = false; // lastBonusMode bool Boolean
    public uint lastBonusScore = 0; // lastBonusScore uint UInt32
    /// <summary>
    /// Same count-prefixed encoding as feverModeBlockCount.
    /// </summary>
    public List<ushort> lastBonusBlockCount = new List<ushort>(); // lastBonusBlockCount ushort UInt16 list
    public ushort lastBonusHyperCount = 0; // lastBonusHyperCount ushort UInt16
    public uint lastBonusAccCombo = 0; // lastBonusAccCombo uint UInt32
    public uint leagueSeq = 0; // leagueSeq uint UInt32
    public sbyte leagueCategory = 0; // leagueCategory sbyte SByte
    public bool useBonusChanceRareItem = false; // useBonusChanceRareItem bool Boolean
    public uint pauseSec = 0; // pauseSec uint UInt32
    /// <summary>
    /// Same count-prefixed encoding as the other two lists. It sits near the end of the layout,
    /// after pauseSec.
    /// </summary>
    public List<ushort> blockCount = new List<ushort>(); // blockCount ushort UInt16 list
    public ushort hyperCount = 0; // hyperCount ushort UInt16
    public byte treasureChestCount = 0; // treasureChestCount byte Byte
    public byte bingoTicketCount = 0; // bingoTicketCount byte Byte

    /// <summary>
    /// Starts as a standalone message, with the identifier header included.
    /// </summary>
    public XXP_LINEPANGPANG_V29_9_LeaguePlayResultToS()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "XXP_LINEPANGPANG_V29_9_LeaguePlayResultToS";
    }

    /// <summary>
    /// Fixed-size fields add the serializer's length. Each list adds a literal 4 for its count plus
    /// the serializer length of each element. For example, with three values in feverModeBlockCount
    /// and the other two lists empty, the lists add (4 + 3 × GetUShortLength) + 4 + 4.
    /// </summary>
    public override int GetLength()
    {
        int nMessage_length = 0;

        if (!bSubMessageFlag)
        {
            nMessage_length += Translator.Serializer.GetIntLength(nMsgID);
        }

        nMessage_length += Translator.Serializer.GetLongLength(userNo);
        nMessage_length += Translator.Serializer.GetUIntLength(gameSeq);
        nMessage_length += Translator.Serializer.GetUIntLength(score);
        nMessage_length += Translator.Serializer.GetUIntLength(maxCombo);
        nMessage_length += Translator.Serializer.GetUIntLength(accCombo);
        nMessage_length += Translator.Serializer.GetUShortLength(feverModeCount);
        nMessage_length += Translator.Serializer.GetUIntLength(feverModeScore);
        // The literal 4 matches the count that Save writes with stream.Write(int), which always
        // takes four bytes. That count bypasses the serializer, unlike the other fields.
        nMessage_length += 4;
        foreach (ushort feverModeBlockCountElement in this.feverModeBlockCount)
        {
            nMessage_length += Translator.Serializer.GetUShortLength(feverModeBlockCountElement);
        }
        // Per-element sizes are summed one by one, so the result stays consistent with Save even
        // if the serializer's ushort length were to vary by value.
        nMessage_length += Translator.Serializer.GetUShortLength(feverModeHyperCount);
        nMessage_length += Translator.Serializer.GetUIntLength(feverModeAccCombo);
        nMessage_length += Translator.Serializer.GetBooleanLength(lastBonusMode);
        nMessage_length += Translator.Serializer.GetUIntLength(lastBonusScore);
        nMessage_length += 4;
        foreach (ushort lastBonusBlockCountElement in this.lastBonusBlockCount)
        {
            nMessage_length += Translator.Serializer.GetUShortLength(lastBonusBlockCountElement);
        }
        nMessage_length += Translator.Serializer.GetUShortLength(lastBonusHyperCount);
        nMessage_length += Translator.Serializer.GetUIntLength(lastBonusAccCombo);
        nMessage_length += Translator.Serializer.GetUIntLength(leagueSeq);
        nMessage_length += Translator.Serializer.GetSByteLength(leagueCategory);
        nMessage_length += Translator.Serializer.GetBooleanLength(useBonusChanceRareItem);
        nMessage_length += Translator.Serializer.GetUIntLength(pauseSec);
        nMessage_length += 4;
        foreach (ushort blockCountElement in this.blockCount)
        {
            nMessage_length += Translator.Serializer.GetUShortLength(blockCountElement);
        }
        nMessage_length += Translator.Serializer.GetUShortLength(hyperCount);
        nMessage_length += Translator.Serializer.GetByteLength(treasureChestCount);
        nMessage_length += Translator.Serializer.GetByteLength(bingoTicketCount);

        return nMessage_length;
    }

    /// <summary>
    /// Writes the header if needed, then the fields in order. Each list goes out as its Count
    /// followed by its elements in list order.
    /// </summary>
    public override void Save(BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }

        Translator.Serializer.SaveLong(stream, this.userNo);
        Translator.Serializer.SaveUInt(stream, this.gameSeq);
        Translator.Serializer.SaveUInt(stream, this.score);
        Translator.Serializer.SaveUInt(stream, this.maxCombo);
        Translator.Serializer.SaveUInt(stream, this.accCombo);
        Translator.Serializer.SaveUShort(stream, this.feverModeCount);
        Translator.Serializer.SaveUInt(stream, this.feverModeScore);
        // The count is written directly as a big-endian int, not through the serializer. Load
        // reads it back the same way before reading that many elements.
        stream.Write(IPAddress.HostToNetworkOrder(this.feverModeBlockCount.Count));
        foreach (ushort feverModeBlockCountElement in this.feverModeBlockCount)
        {
            Translator.Serializer.SaveUShort(stream, feverModeBlockCountElement);
        }
        Translator.Serializer.SaveUShort(stream, this.feverModeHyperCount);
        Translator.Serializer.SaveUInt(stream, this.feverModeAccCombo);
        Translator.Serializer.SaveBoolean(stream, this.lastBonusMode);
        Translator.Serializer.SaveUInt(stream, this.lastBonusScore);
        // Same count-then-elements pattern. If it is reordered relative to lastBonusScore or
        // lastBonusHyperCount, the reader misaligns.
        stream.Write(IPAddress.HostToNetworkOrder(this.lastBonusBlockCount.Count));
        foreach (ushort lastBonusBlockCountElement in this.lastBonusBlockCount)
        {
            Translator.Serializer.SaveUShort(stream, lastBonusBlockCountElement);
        }
        Translator.Serializer.SaveUShort(stream, this.lastBonusHyperCount);
        Translator.Serializer.SaveUInt(stream, this.lastBonusAccCombo);
        Translator.Serializer.SaveUInt(stream, this.leagueSeq);
        Translator.Serializer.SaveSByte(stream, this.leagueCategory);
        Translator.Serializer.SaveBoolean(stream, this.useBonusChanceRareItem);
        Translator.Serializer.SaveUInt(stream, this.pauseSec);
        // Third and last count-prefixed list, written after pauseSec.
        stream.Write(IPAddress.HostToNetworkOrder(this.blockCount.Count));
        foreach (ushort blockCountElement in this.blockCount)
        {
            Translator.Serializer.SaveUShort(stream, blockCountElement);
        }
        Translator.Serializer.SaveUShort(stream, this.hyperCount);
        Translator.Serializer.SaveByte(stream, this.treasureChestCount);
        Translator.Serializer.SaveByte(stream, this.bingoTicketCount);
    }

    /// <summary>
    /// Checks the header, then refills scalars and lists in Save's order. Each list is cleared
    /// before its elements are read, so the loaded values replace the previous contents.
    /// </summary>
    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int nMessageIdentifier = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nMessageIdentifier != nMsgID)
            {
                throw new XDR.XDRException("XXP_LINEPANGPANG_V29_9_LeaguePlayResultToS.Load() - Invalid message identifier");
            }
        }

        this.userNo = Translator.Serializer.LoadLong(stream);
        this.gameSeq = Translator.Serializer.LoadUInt(stream);
        this.score = Translator.Serializer.LoadUInt(stream);
        this.maxCombo = Translator.Serializer.LoadUInt(stream);
        this.accCombo = Translator.Serializer.LoadUInt(stream);
        this.feverModeCount = Translator.Serializer.LoadUShort(stream);
        this.feverModeScore = Translator.Serializer.LoadUInt(stream);
        // Clearing first makes Load replace rather than append. Reusing one instance for several
        // messages then does not accumulate elements from earlier loads.
        this.feverModeBlockCount.Clear();
        {
            // The loop runs as many times as the count says. A count of zero or any negative value
            // adds nothing. A count that disagrees with the bytes actually sent misaligns every
            // later field; for example, a count of 2 with three ushorts sent leaves the third one
            // to be read as feverModeHyperCount.
            int feverModeBlockCountLength = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            for (int feverModeBlockCountIndex = 0; feverModeBlockCountIndex < feverModeBlockCountLength; ++feverModeBlockCountIndex)
            {
                ushort feverModeBlockCountElement = Translator.Serializer.LoadUShort(stream);
                this.feverModeBlockCount.Add(feverModeBlockCountElement);
            }
        }
        this.feverModeHyperCount = Translator.Serializer.LoadUShort(stream);
        this.feverModeAccCombo = Translator.Serializer.LoadUInt(stream);
        this.lastBonusMode = Translator.Serializer.LoadBoolean(stream);
        this.lastBonusScore = Translator.Serializer.LoadUInt(stream);
        this.lastBonusBlockCount.Clear();
        {
            // Same pattern as feverModeBlockCount: read a network-order count, then that many
            // ushorts.
            int lastBonusBlockCountLength = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            for (int lastBonusBlockCountIndex = 0; lastBonusBlockCountIndex < lastBonusBlockCountLength; ++lastBonusBlockCountIndex)
            {
                ushort lastBonusBlockCountElement = Translator.Serializer.LoadUShort(stream);
                this.lastBonusBlockCount.Add(lastBonusBlockCountElement);
            }
        }
        this.lastBonusHyperCount = Translator.Serializer.LoadUShort(stream);
        this.lastBonusAccCombo = Translator.Serializer.LoadUInt(stream);
        this.leagueSeq = Translator.Serializer.LoadUInt(stream);
        this.leagueCategory = Translator.Serializer.LoadSByte(stream);
        this.useBonusChanceRareItem = Translator.Serializer.LoadBoolean(stream);
        this.pauseSec = Translator.Serializer.LoadUInt(stream);
        this.blockCount.Clear();
        {
            // Same pattern. A wrong count here shifts only the three fields that follow.
            int blockCountLength = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            for (int blockCountIndex = 0; blockCountIndex < blockCountLength; ++blockCountIndex)
            {
                ushort blockCountElement = Translator.Serializer.LoadUShort(stream);
                this.blockCount.Add(blockCountElement);
            }
        }
        this.hyperCount = Translator.Serializer.LoadUShort(stream);
        this.treasureChestCount = Translator.Serializer.LoadByte(stream);
        this.bingoTicketCount = Translator.Serializer.LoadByte(stream);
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

/// <summary>
/// LINE Pang Pang TV - 리그전 PLAY 결과 응답
/// (Message ID: 51715066)
/// </summary>
public sealed class XXP_LINEPANGPANG_V29_9_LeaguePlayResultToC : IMessage
{
    /// <summary>
    /// Load compares the first int of a standalone message against this value.
    /// </summary>
    public const int nMsgID = 51715066;

    private bool bSubMessageFlag;

    /// <summary>
    /// Encoded first after the header. The payload is written in full whatever its value.
    /// </summary>
    public int errCode = 0; // int Int32

    public uint score = 0; // score uint UInt32
    public uint bonusScore = 0; // bonusScore uint UInt32
    public byte bonusScoreRate = 0; // bonusScoreRate byte Byte
    public uint itemBonusScore = 0; // itemBonusScore uint UInt32
    public uint itemBonusScoreRate = 0; // itemBonusScoreRate uint UInt32
    public uint rareItemBonusScore = 0; // rareItemBonusScore uint UInt32
    public uint rareItemBonusScoreRate = 0; // rareItemBonusScoreRate uint UInt32
    public uint rewardExp = 0; // rewardExp uint UInt32
    public uint bestScore = 0; // bestScore uint UInt32
    public uint thisWeekBestScore = 0; // thisWeekBestScore uint UInt32
    /// <summary>
    /// Signed byte encoded right after thisWeekBestScore. The single-play reply has no such field,
    /// so the two reply layouts differ from this point on.
    /// </summary>
    public sbyte displayBlockType = 0; // displayBlockType sbyte SByte

    public ushort plusScoreRate = 0; // plusScoreRate ushort UInt16
    public ushort plusExpRate = 0; // plusExpRate ushort UInt16
    public ushort petPlusExpRate = 0; // petPlusExpRate ushort UInt16
    public XXP_TELRERO_V20_MyInfo myInfo = new XXP_TELRERO_V20_MyInfo(); // myInfo XXP_TELRERO_V20_MyInfo Message
    public byte treasureChestCount = 0; // treasureChestCount byte Byte
    public byte treasureKeyCount = 0; // treasureKeyCount byte Byte
    public uint rewardCoin = 0; // rewardCoin uint UInt32
    public bool doRestart = false; // doRestart bool Boolean
    /// <summary>
    /// This reply has no brown-related fields, so bingoTicket follows myInfo directly on the wire.
    /// </summary>
    public byte bingoTicket = 0; // bingoTicket byte Byte
    public uint ticketCount = 0; // ticketCount uint UInt32
    public byte luckyPocketPlayCount = 0; // Byte 플레이
    public bool isRarePocketReward = false; // Boolean 미스테리박스 보상

    /// <summary>
    /// Starts as a standalone message, with the identifier header included.
    /// </summary>
    public XXP_LINEPANGPANG_V29_9_LeaguePlayResultToC()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "XXP_LINEPANGPANG_V29_9_LeaguePlayResultToC";
    }

    /// <summary>
    /// Sums the serializer sizes in Save's order, with the header only when the flag is off. It
    /// must include displayBlockType and must not include the brown fields that the single-play
    /// reply counts.
    /// </summary>
    public override int GetLength()
    {
        int nMessage_length = 0;

        if (!bSubMessageFlag)
        {
            nMessage_length += Translator.Serializer.GetIntLength(nMsgID);
        }

        nMessage_length += Translator.Serializer.GetIntLength(errCode);

        nMessage_length += Translator.Serializer.GetUIntLength(score);
        nMessage_length += Translator.Serializer.GetUIntLength(bonusScore);
        nMessage_length += Translator.Serializer.GetByteLength(bonusScoreRate);
        nMessage_length += Translator.Serializer.GetUIntLength(itemBonusScore);
        nMessage_length += Translator.Serializer.GetUIntLength(itemBonusScoreRate);
        nMessage_length += Translator.Serializer.GetUIntLength(rareItemBonusScore);
        nMessage_length += Translator.Serializer.GetUIntLength(rareItemBonusScoreRate);
        nMessage_length += Translator.Serializer.GetUIntLength(rewardExp);
        nMessage_length += Translator.Serializer.GetUIntLength(bestScore);
        nMessage_length += Translator.Serializer.GetUIntLength(thisWeekBestScore);
        // Term for the one field this reply has that the single-play reply lacks.
        nMessage_length += Translator.Serializer.GetSByteLength(displayBlockType);
        nMessage_length += Translator.Serializer.GetUShortLength(plusScoreRate);
        nMessage_length += Translator.Serializer.GetUShortLength(plusExpRate);
        nMessage_length += Translator.Serializer.GetUShortLength(petPlusExpRate);
        nMessage_length += Translator.Serializer.GetByteLength(treasureChestCount);
        nMessage_length += Translator.Serializer.GetByteLength(treasureKeyCount);
        nMessage_length += Translator.Serializer.GetUIntLength(rewardCoin);
        nMessage_length += Translator.Serializer.GetBooleanLength(doRestart);
        nMessage_length += Translator.Serializer.GetMessageLength(this.myInfo);
        nMessage_length += Translator.Serializer.GetByteLength(bingoTicket);
        nMessage_length += Translator.Serializer.GetUIntLength(ticketCount);
        nMessage_length += Translator.Serializer.GetByteLength(luckyPocketPlayCount);
        nMessage_length += Translator.Serializer.GetBooleanLength(isRarePocketReward);

        return nMessage_length;
    }

    /// <summary>
    /// Writes the header if needed, then every field in the order Load expects. A reader that used
    /// the single-play layout would drift from displayBlockType onward.
    /// </summary>
    public override void Save(BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
            // Big-endian identifier, as in the other two classes. Load reverses it with
            // NetworkToHostOrder.
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }

        Translator.Serializer.SaveInt(stream, this.errCode);

        Translator.Serializer.SaveUInt(stream, this.score);
        Translator.Serializer.SaveUInt(stream, this.bonusScore);
        Translator.Serializer.SaveByte(stream, this.bonusScoreRate);
        Translator.Serializer.SaveUInt(stream, this.itemBonusScore);
        Translator.Serializer.SaveUInt(stream, this.itemBonusScoreRate);
        Translator.Serializer.SaveUInt(stream, this.rareItemBonusScore);
        Translator.Serializer.SaveUInt(stream, this.rareItemBonusScoreRate);
        Translator.Serializer.SaveUInt(stream, this.rewardExp);
        Translator.Serializer.SaveUInt(stream, this.bestScore);
        Translator.Serializer.SaveUInt(stream, this.thisWeekBestScore);
        Translator.Serializer.SaveSByte(stream, this.displayBlockType);
        Translator.Serializer.SaveUShort(stream, this.plusScoreRate);
        Translator.Serializer.SaveUShort(stream, this.plusExpRate);
        Translator.Serializer.SaveUShort(stream, this.petPlusExpRate);
        Translator.Serializer.SaveByte(stream, this.treasureChestCount);
        Translator.Serializer.SaveByte(stream, this.treasureKeyCount);
        Translator.Serializer.SaveUInt(stream, this.rewardCoin);
        Translator.Serializer.SaveBoolean(stream, this.doRestart);
        // Nested myInfo again follows doRestart. The reader must call LoadMessage at the same
        // point.
        Translator.Serializer.SaveMessage(stream, this.myInfo);
        Translator.Serializer.SaveByte(stream, this.bingoTicket);
        Translator.Serializer.SaveUInt(stream, this.ticketCount);
        Translator.Serializer.SaveByte(stream, this.luckyPocketPlayCount);
        Translator.Serializer.SaveBoolean(stream, this.isRarePocketReward);
    }

    /// <summary>
    /// Verifies the header, then overwrites the fields in Save's order. An identifier mismatch
    /// throws XDRException before any field changes.
    /// </summary>
    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            // The four header bytes are consumed before the comparison, even when it fails.
            int nMessageIdentifier = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nMessageIdentifier != nMsgID)
            {
                throw new XDR.XDRException("XXP_LINEPANGPANG_V29_9_LeaguePlayResultToC.Load() - Invalid message identifier");
            }
        }

        this.errCode = Translator.Serializer.LoadInt(stream);

        this.score = Translator.Serializer.LoadUInt(stream);
        this.bonusScore = Translator.Serializer.LoadUInt(stream);
        this.bonusScoreRate = Translator.Serializer.LoadByte(stream);
        this.itemBonusScore = Translator.Serializer.LoadUInt(stream);
        this.itemBonusScoreRate = Translator.Serializer.LoadUInt(stream);
        this.rareItemBonusScore = Translator.Serializer.LoadUInt(stream);
        this.rareItemBonusScoreRate = Translator.Serializer.LoadUInt(stream);
        this.rewardExp = Translator.Serializer.LoadUInt(stream);
        this.bestScore = Translator.Serializer.LoadUInt(stream);
        this.thisWeekBestScore = Translator.Serializer.LoadUInt(stream);
        this.displayBlockType = Translator.Serializer.LoadSByte(stream);
        this.plusScoreRate = Translator.Serializer.LoadUShort(stream);
        this.plusExpRate = Translator.Serializer.LoadUShort(stream);
        this.petPlusExpRate = Translator.Serializer.LoadUShort(stream);
        this.treasureChestCount = Translator.Serializer.LoadByte(stream);
        this.treasureKeyCount = Translator.Serializer.LoadByte(stream);
        this.rewardCoin = Translator.Serializer.LoadUInt(stream);
        this.doRestart = Translator.Serializer.LoadBoolean(stream);
        // Fills the existing myInfo object in place, because nothing is assigned back from the
        // call.
        Translator.Serializer.LoadMessage(stream, this.myInfo);
        this.bingoTicket = Translator.Serializer.LoadByte(stream);
        this.ticketCount = Translator.Serializer.LoadUInt(stream);
        this.luckyPocketPlayCount = Translator.Serializer.LoadByte(stream);
        this.isRarePocketReward = Translator.Serializer.LoadBoolean(stream);
    }

    /// <summary>
    /// Only records the flag. It changes the next GetLength, Save or Load call on this instance.
    /// </summary>
    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag()
    {
        return this.bSubMessageFlag;
    }
}
