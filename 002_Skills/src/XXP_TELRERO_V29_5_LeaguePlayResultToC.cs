/*
 * Holds the server's result for a league play and turns it to and from bytes. GetLength, Save and
 * Load walk the same fields in the same order, so they must change together, or the byte count and
 * the reader drift off the stream. Unless the sub-message flag is set, a four-byte big-endian
 * message ID leads the data, and Load rejects any other ID. The nested myInfo block is written
 * with its own layout between doRestart and collectCakeCount.
 */
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;

public sealed class XXP_TELRERO_V29_5_LeaguePlayResultToC : IMessage
{
    public const  int    nMsgID = 4564682;

    /// <summary>
    /// When true, GetLength, Save and Load all skip the ID header. Writer and reader must set it
    /// alike, or every later field is read four bytes off.
    /// </summary>
    private bool         bSubMessageFlag;

    public int           errCode;
    public uint          score;
    public uint          bonusScore;
    /// <summary>
    /// Its width is part of the wire layout: it goes through the byte serializer while the item
    /// rate fields use the uint one. Changing any field's type changes what the peer must read.
    /// </summary>
    public byte          bonusScoreRate;
    public uint          itemBonusScore;
    public uint          itemBonusScoreRate;
    public uint          rareItemBonusScore;
    public uint          rareItemBonusScoreRate;
    public uint          rewardExp;
    public uint          bestScore;
    public uint          thisWeekBestScore;
    public sbyte         displayBlockType;
    public ushort        plusScoreRate;
    public ushort        plusExpRate;
    public ushort        petPlusExpRate;
    public byte          treasureChestCount;
    public byte          treasureKeyCount;
    public uint          rewardCoin;
    public bool          doRestart;
    /// <summary>
    /// Created up front because Load hands this existing instance to LoadMessage instead of
    /// assigning a new one. A null here would reach both LoadMessage and SaveMessage.
    /// </summary>
    public XXP_TELRERO_V20_MyInfo myInfo = new XXP_TELRERO_V20_MyInfo();
    public byte          collectCakeCount;

    public XXP_TELRERO_V29_5_LeaguePlayResultToC()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "XXP_TELRERO_V29_5_LeaguePlayResultToC";
    }

    /// <summary>
    /// Sums the serializer's size for each field, plus the ID header when the flag is false, which
    /// gives the byte count Save will emit; the nested myInfo adds its own length.
    /// </summary>
    public override int GetLength()
    {
        int length = 0;

        if (!bSubMessageFlag)
            length += Serializer.GetIntLength(nMsgID);

        length += Serializer.GetIntLength(errCode);
        length += Serializer.GetUIntLength(score);
        length += Serializer.GetUIntLength(bonusScore);
        length += Serializer.GetByteLength(bonusScoreRate);
        length += Serializer.GetUIntLength(itemBonusScore);
        length += Serializer.GetUIntLength(itemBonusScoreRate);
        length += Serializer.GetUIntLength(rareItemBonusScore);
        length += Serializer.GetUIntLength(rareItemBonusScoreRate);
        length += Serializer.GetUIntLength(rewardExp);
        length += Serializer.GetUIntLength(bestScore);
        length += Serializer.GetUIntLength(thisWeekBestScore);
        length += Serializer.GetSByteLength(displayBlockType);
        length += Serializer.GetUShortLength(plusScoreRate);
        length += Serializer.GetUShortLength(plusExpRate);
        length += Serializer.GetUShortLength(petPlusExpRate);
        length += Serializer.GetByteLength(treasureChestCount);
        length += Serializer.GetByteLength(treasureKeyCount);
        length += Serializer.GetUIntLength(rewardCoin);
        length += Serializer.GetBooleanLength(doRestart);
        length += Serializer.GetMessageLength(myInfo);
        length += Serializer.GetByteLength(collectCakeCount);

        return length;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!bSubMessageFlag)
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));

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
        Serializer.SaveSByte(stream, displayBlockType);
        Serializer.SaveUShort(stream, plusScoreRate);
        Serializer.SaveUShort(stream, plusExpRate);
        Serializer.SaveUShort(stream, petPlusExpRate);
        Serializer.SaveByte(stream, treasureChestCount);
        Serializer.SaveByte(stream, treasureKeyCount);
        Serializer.SaveUInt(stream, rewardCoin);
        Serializer.SaveBoolean(stream, doRestart);
        // The nested block sits between doRestart and collectCakeCount, so any change to myInfo's
        // layout shifts collectCakeCount for the reader.
        Serializer.SaveMessage(stream, myInfo);
        Serializer.SaveByte(stream, collectCakeCount);
    }

    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            // The ID is checked before any field is read, so a mismatch throws XDRException and
            // leaves all fields with their earlier values.
            int check_nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (check_nMsgID != nMsgID)
                throw new XDRException("XXP_TELRERO_V29_5_LeaguePlayResultToC.Load() - Invalid message identifier");
        }

        errCode                  = Serializer.LoadInt(stream);
        score                    = Serializer.LoadUInt(stream);
        bonusScore               = Serializer.LoadUInt(stream);
        bonusScoreRate           = Serializer.LoadByte(stream);
        itemBonusScore           = Serializer.LoadUInt(stream);
        itemBonusScoreRate       = Serializer.LoadUInt(stream);
        rareItemBonusScore       = Serializer.LoadUInt(stream);
        rareItemBonusScoreRate   = Serializer.LoadUInt(stream);
        rewardExp                = Serializer.LoadUInt(stream);
        bestScore                = Serializer.LoadUInt(stream);
        thisWeekBestScore        = Serializer.LoadUInt(stream);
        displayBlockType         = Serializer.LoadSByte(stream);
        plusScoreRate            = Serializer.LoadUShort(stream);
        plusExpRate              = Serializer.LoadUShort(stream);
        petPlusExpRate           = Serializer.LoadUShort(stream);
        treasureChestCount       = Serializer.LoadByte(stream);
        treasureKeyCount         = Serializer.LoadByte(stream);
        rewardCoin               = Serializer.LoadUInt(stream);
        doRestart                = Serializer.LoadBoolean(stream);
        // Fills the existing myInfo in place rather than replacing it, so any outside reference to
        // it sees the loaded values.
        Serializer.LoadMessage(stream, myInfo);
        collectCakeCount         = Serializer.LoadByte(stream);
    }

    /// <summary>
    /// Must be set before GetLength, Save or Load runs, since all three read it.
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
