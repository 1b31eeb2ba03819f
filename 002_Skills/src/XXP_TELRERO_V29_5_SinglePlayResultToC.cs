/*
 * Holds the server's result for a single play and converts it to and from bytes, with the same
 * header rule and field-by-field ordering as the league result message. The layout differs from
 * the league one in two ways. There is no displayBlockType between thisWeekBestScore and
 * plusScoreRate, and five brown-related fields follow myInfo before collectCakeCount. GetLength,
 * Save and Load must keep one order, since nothing in the stream marks which field is which.
 */
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;

public sealed class XXP_TELRERO_V29_5_SinglePlayResultToC : IMessage
{
    public const  int    nMsgID = 258315898;

    private bool         bSubMessageFlag;

    public int           errCode;
    public uint          score;
    public uint          bonusScore;
    public byte          bonusScoreRate;
    public uint          itemBonusScore;
    public uint          itemBonusScoreRate;
    public uint          rareItemBonusScore;
    public uint          rareItemBonusScoreRate;
    public uint          rewardExp;
    public uint          bestScore;
    public uint          thisWeekBestScore;
    public ushort        plusScoreRate;
    public ushort        plusExpRate;
    public ushort        petPlusExpRate;
    public byte          treasureChestCount;
    public byte          treasureKeyCount;
    public uint          rewardCoin;
    public bool          doRestart;
    /// <summary>
    /// Created with the object, so Save and Load always have an instance to pass to the
    /// nested-message serializer.
    /// </summary>
    public XXP_TELRERO_V20_MyInfo myInfo = new XXP_TELRERO_V20_MyInfo();
    /// <summary>
    /// Written and read whatever its value. The brown fields after it are always on the wire, so a
    /// play where this is false still sends them.
    /// </summary>
    public bool          isVsBrownPlay;
    /// <summary>
    /// Signed, unlike brownGoalScore; it goes through the int serializer on both sides.
    /// </summary>
    public int           brownID;
    public uint          brownGoalScore;
    public ushort        brownWinCount;
    public bool          isWon;
    /// <summary>
    /// Last on the wire in both Save and Load, so a new trailing field belongs after it in all
    /// three methods.
    /// </summary>
    public byte          collectCakeCount;

    public XXP_TELRERO_V29_5_SinglePlayResultToC()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "XXP_TELRERO_V29_5_SinglePlayResultToC";
    }

    /// <summary>
    /// Adds each field's serializer size in Save order, plus the ID header when the flag is false;
    /// the total is the number of bytes Save writes.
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
        length += Serializer.GetUShortLength(plusScoreRate);
        length += Serializer.GetUShortLength(plusExpRate);
        length += Serializer.GetUShortLength(petPlusExpRate);
        length += Serializer.GetByteLength(treasureChestCount);
        length += Serializer.GetByteLength(treasureKeyCount);
        length += Serializer.GetUIntLength(rewardCoin);
        length += Serializer.GetBooleanLength(doRestart);
        length += Serializer.GetMessageLength(myInfo);
        length += Serializer.GetBooleanLength(isVsBrownPlay);
        length += Serializer.GetIntLength(brownID);
        length += Serializer.GetUIntLength(brownGoalScore);
        length += Serializer.GetUShortLength(brownWinCount);
        length += Serializer.GetBooleanLength(isWon);
        length += Serializer.GetByteLength(collectCakeCount);

        return length;
    }

    /// <summary>
    /// The field order here must equal Load's: one value after another, with no tags.
    /// </summary>
    public override void Save(BinaryWriter stream)
    {
        // Big-endian ID, read back by NetworkToHostOrder in Load.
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
        Serializer.SaveUShort(stream, plusScoreRate);
        Serializer.SaveUShort(stream, plusExpRate);
        Serializer.SaveUShort(stream, petPlusExpRate);
        Serializer.SaveByte(stream, treasureChestCount);
        Serializer.SaveByte(stream, treasureKeyCount);
        Serializer.SaveUInt(stream, rewardCoin);
        Serializer.SaveBoolean(stream, doRestart);
        // myInfo's own layout sits between doRestart and the brown fields, so a change inside it
        // moves every field after it.
        Serializer.SaveMessage(stream, myInfo);
        Serializer.SaveBoolean(stream, isVsBrownPlay);
        Serializer.SaveInt(stream, brownID);
        Serializer.SaveUInt(stream, brownGoalScore);
        Serializer.SaveUShort(stream, brownWinCount);
        Serializer.SaveBoolean(stream, isWon);
        Serializer.SaveByte(stream, collectCakeCount);
    }

    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int check_nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            // An ID from another message, such as the league result, fails here and throws
            // XDRException before any field changes. With the flag set there is no such guard, and
            // a wrong layout is read without error.
            if (check_nMsgID != nMsgID)
                throw new XDRException("XXP_TELRERO_V29_5_SinglePlayResultToC.Load() - Invalid message identifier");
        }

        errCode                    = Serializer.LoadInt(stream);
        score                      = Serializer.LoadUInt(stream);
        bonusScore                 = Serializer.LoadUInt(stream);
        bonusScoreRate             = Serializer.LoadByte(stream);
        itemBonusScore             = Serializer.LoadUInt(stream);
        itemBonusScoreRate         = Serializer.LoadUInt(stream);
        rareItemBonusScore         = Serializer.LoadUInt(stream);
        rareItemBonusScoreRate     = Serializer.LoadUInt(stream);
        rewardExp                  = Serializer.LoadUInt(stream);
        bestScore                  = Serializer.LoadUInt(stream);
        thisWeekBestScore          = Serializer.LoadUInt(stream);
        plusScoreRate              = Serializer.LoadUShort(stream);
        plusExpRate                = Serializer.LoadUShort(stream);
        petPlusExpRate             = Serializer.LoadUShort(stream);
        treasureChestCount         = Serializer.LoadByte(stream);
        treasureKeyCount           = Serializer.LoadByte(stream);
        rewardCoin                 = Serializer.LoadUInt(stream);
        doRestart                  = Serializer.LoadBoolean(stream);
        // Loads into the instance created at declaration instead of assigning a new one.
        Serializer.LoadMessage(stream, myInfo);
        isVsBrownPlay              = Serializer.LoadBoolean(stream);
        brownID                    = Serializer.LoadInt(stream);
        brownGoalScore             = Serializer.LoadUInt(stream);
        brownWinCount              = Serializer.LoadUShort(stream);
        isWon                      = Serializer.LoadBoolean(stream);
        collectCakeCount           = Serializer.LoadByte(stream);
    }

    /// <summary>
    /// Must match between sender and receiver, since it decides whether four ID bytes lead the
    /// data.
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
