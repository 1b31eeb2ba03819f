/*
 * Six message types share the Serializer-based Save, Load and GetLength contract: an optional
 * big-endian ID header, then fields in a fixed order that all three methods must follow.
 * RedWhiteRankingInfo is the element type of the list inside RedWhiteRankingToC. Each list entry
 * is written through Serializer.SaveMessage and rebuilt by Load as a fresh RedWhiteRankingInfo.
 * String fields pass the same encoding name, "utf-8", to the length, save and load calls; changing
 * it in one place would leave the other two on a different encoding. The remaining types carry
 * only numeric or boolean fields.
 */
using System;
using System.IO;
using System.Net;
using System.Collections.Generic;
using XDR;
using XDR.Translator;

public sealed class XXP_TELRERO_V42_0_RaidEventNotifyLeagueRewardToC : IMessage
{
    /// <summary>
    /// Header value compared in Load; a stream that starts with any other ID makes Load throw
    /// before rewardType is read.
    /// </summary>
    public const int nMsgID = 67226618;
    /// <summary>
    /// Private and set only by SetSubMessageFlag; GetSubMessageFlag reports it back.
    /// </summary>
    private bool bSubMessageFlag;
    public System.Int32 rewardType;
    public System.Int32 rewardCount;

    public XXP_TELRERO_V42_0_RaidEventNotifyLeagueRewardToC() {
        bSubMessageFlag = false;
    }

    public override System.Int32 GetID() {
        return nMsgID;
    }
    public override String GetName() {
        return "XXP_TELRERO_V42_0_RaidEventNotifyLeagueRewardToC";
    }
    public override System.Int32 GetLength() {
        System.Int32 nLength = 0;
        // With the flag clear, the header is counted here, written by Save and required by Load;
        // with it set, all three skip it.
        if(!bSubMessageFlag) {
            nLength += Serializer.GetIntLength(nMsgID);
        }
        nLength += Serializer.GetIntLength(rewardType);
        nLength += Serializer.GetIntLength(rewardCount);
        return nLength;
    }
    public override void Save(BinaryWriter stream) {
        if(!bSubMessageFlag) {
            // The ID goes out big-endian; on a little-endian host HostToNetworkOrder reverses its
            // four bytes before BinaryWriter writes them.
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        Serializer.SaveInt(stream, rewardType);
        Serializer.SaveInt(stream, rewardCount);
    }
    public override void Load(BinaryReader stream) {
        if(!bSubMessageFlag) {
            // The header is converted back from network order before the compare, undoing the swap
            // Save made.
            System.Int32 nRealMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if(nRealMsgID != nMsgID) {
                throw new XDRException("XXP_TELRERO_V42_0_RaidEventNotifyLeagueRewardToC.Load() - Invalid message identifier");
            }
        }
        // rewardType is read before rewardCount, matching Save. Both are ints, so swapping them
        // would load without error but with the values exchanged.
        rewardType = Serializer.LoadInt(stream);
        rewardCount = Serializer.LoadInt(stream);
    }
    public override void SetSubMessageFlag(bool bSubMessageFlag) {
        this.bSubMessageFlag = bSubMessageFlag;
    }
    public override bool GetSubMessageFlag() {
        return bSubMessageFlag;
    }
}

/// <summary>
/// Used here as the element type of RedWhiteRankingToC's ranking list; it keeps its own ID and flag
/// like any top-level message.
/// </summary>
public sealed class XXP_TELRERO_V42_0_RedWhiteRankingInfo : IMessage
{
    public const int nMsgID = 11133882;
    private bool bSubMessageFlag;
    public System.UInt32 rank;
    public Int64 userNo;
    /// <summary>
    /// nick, like photoURL, is handled with the encoding name "utf-8" in GetLength, Save and Load.
    /// </summary>
    public System.String nick;
    public System.UInt32 score;
    public System.String photoURL;
    /// <summary>
    /// equipFrameIndex, equipPetID and profileID use the byte, ushort and signed byte helpers in
    /// turn. Each Save call must pair with the Load call of the same type, or the stream goes out
    /// of step.
    /// </summary>
    public System.Byte equipFrameIndex;
    public System.UInt16 equipPetID;
    public System.SByte profileID;
    /// <summary>
    /// teamID is the last field, written and read after profileID.
    /// </summary>
    public System.Int32 teamID;

    public XXP_TELRERO_V42_0_RedWhiteRankingInfo() {
        bSubMessageFlag = false;
    }

    public override System.Int32 GetID() {
        return nMsgID;
    }
    public override String GetName() {
        return "XXP_TELRERO_V42_0_RedWhiteRankingInfo";
    }
    public override System.Int32 GetLength() {
        System.Int32 nLength = 0;
        if(!bSubMessageFlag) {
            nLength += Serializer.GetIntLength(nMsgID);
        }
        nLength += Serializer.GetUIntLength(rank);
        nLength += Serializer.GetLongLength(userNo);
        // Terms follow the field order of Save one for one, with the encoding name repeated for
        // both strings.
        nLength += Serializer.GetStringLength(nick, "utf-8");
        nLength += Serializer.GetUIntLength(score);
        nLength += Serializer.GetStringLength(photoURL, "utf-8");
        nLength += Serializer.GetByteLength(equipFrameIndex);
        nLength += Serializer.GetUShortLength(equipPetID);
        nLength += Serializer.GetSByteLength(profileID);
        nLength += Serializer.GetIntLength(teamID);
        return nLength;
    }
    public override void Save(BinaryWriter stream) {
        if(!bSubMessageFlag) {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        Serializer.SaveUInt(stream, rank);
        Serializer.SaveLong(stream, userNo);
        Serializer.SaveString(stream, nick, "utf-8");
        Serializer.SaveUInt(stream, score);
        Serializer.SaveString(stream, photoURL, "utf-8");
        Serializer.SaveByte(stream, equipFrameIndex);
        Serializer.SaveUShort(stream, equipPetID);
        Serializer.SaveSByte(stream, profileID);
        Serializer.SaveInt(stream, teamID);
    }
    public override void Load(BinaryReader stream) {
        if(!bSubMessageFlag) {
            System.Int32 nRealMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if(nRealMsgID != nMsgID) {
                throw new XDRException("XXP_TELRERO_V42_0_RedWhiteRankingInfo.Load() - Invalid message identifier");
            }
        }
        rank = Serializer.LoadUInt(stream);
        userNo = Serializer.LoadLong(stream);
        // Strings are read where Save wrote them: between userNo and score, and between score and
        // equipFrameIndex.
        nick = Serializer.LoadString(stream, "utf-8");
        score = Serializer.LoadUInt(stream);
        photoURL = Serializer.LoadString(stream, "utf-8");
        equipFrameIndex = Serializer.LoadByte(stream);
        equipPetID = Serializer.LoadUShort(stream);
        profileID = Serializer.LoadSByte(stream);
        teamID = Serializer.LoadInt(stream);
    }
    public override void SetSubMessageFlag(bool bSubMessageFlag) {
        this.bSubMessageFlag = bSubMessageFlag;
    }
    public override bool GetSubMessageFlag() {
        return bSubMessageFlag;
    }
}

public sealed class XXP_TELRERO_V42_0_RedWhiteRankingToS : IMessage
{
    public const int nMsgID = 32766026;
    private bool bSubMessageFlag;
    public Int64 userNo;
    /// <summary>
    /// rankingOffset follows userNo on the wire. RedWhiteRankingToC also carries an int
    /// rankingOffset, placed after isRankPercent.
    /// </summary>
    public System.Int32 rankingOffset;

    public XXP_TELRERO_V42_0_RedWhiteRankingToS() {
        bSubMessageFlag = false;
    }

    public override System.Int32 GetID() {
        return nMsgID;
    }
    public override String GetName() {
        return "XXP_TELRERO_V42_0_RedWhiteRankingToS";
    }
    public override System.Int32 GetLength() {
        System.Int32 nLength = 0;
        if(!bSubMessageFlag) {
            nLength += Serializer.GetIntLength(nMsgID);
        }
        nLength += Serializer.GetLongLength(userNo);
        // Sizes the two fields in the order Save writes them, userNo then rankingOffset.
        nLength += Serializer.GetIntLength(rankingOffset);
        return nLength;
    }
    public override void Save(BinaryWriter stream) {
        if(!bSubMessageFlag) {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        Serializer.SaveLong(stream, userNo);
        Serializer.SaveInt(stream, rankingOffset);
    }
    public override void Load(BinaryReader stream) {
        if(!bSubMessageFlag) {
            System.Int32 nRealMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if(nRealMsgID != nMsgID) {
                throw new XDRException("XXP_TELRERO_V42_0_RedWhiteRankingToS.Load() - Invalid message identifier");
            }
        }
        userNo = Serializer.LoadLong(stream);
        rankingOffset = Serializer.LoadInt(stream);
    }
    public override void SetSubMessageFlag(bool bSubMessageFlag) {
        this.bSubMessageFlag = bSubMessageFlag;
    }
    public override bool GetSubMessageFlag() {
        return bSubMessageFlag;
    }
}

public sealed class XXP_TELRERO_V42_0_RedWhiteRankingToC : IMessage
{
    public const int nMsgID = 202287338;
    private bool bSubMessageFlag;
    public System.Int32 errCode;
    public System.UInt32 myRanking;
    /// <summary>
    /// myRankPercent is a string, not a number, and is written with the "utf-8" encoding name like
    /// the strings in RedWhiteRankingInfo.
    /// </summary>
    public System.String myRankPercent;
    public System.UInt32 myScore;
    /// <summary>
    /// isRankPercent is a separate boolean field, written right after myScore.
    /// </summary>
    public System.Boolean isRankPercent;
    public System.Int32 rankingOffset;
    /// <summary>
    /// Starts empty, so a fresh message saves a count of zero; Load clears and refills this same
    /// list.
    /// </summary>
    public List<XXP_TELRERO_V42_0_RedWhiteRankingInfo> redWhiteRankingList = new List<XXP_TELRERO_V42_0_RedWhiteRankingInfo>();

    public XXP_TELRERO_V42_0_RedWhiteRankingToC() {
        bSubMessageFlag = false;
    }

    public override System.Int32 GetID() {
        return nMsgID;
    }
    public override String GetName() {
        return "XXP_TELRERO_V42_0_RedWhiteRankingToC";
    }
    public override System.Int32 GetLength() {
        System.Int32 nLength = 0;
        if(!bSubMessageFlag) {
            nLength += Serializer.GetIntLength(nMsgID);
        }
        nLength += Serializer.GetIntLength(errCode);
        nLength += Serializer.GetUIntLength(myRanking);
        nLength += Serializer.GetStringLength(myRankPercent, "utf-8");
        nLength += Serializer.GetUIntLength(myScore);
        nLength += Serializer.GetBooleanLength(isRankPercent);
        nLength += Serializer.GetIntLength(rankingOffset);
        // The list count is written by stream.Write as a plain int, so sizeof(int), 4 bytes,
        // covers it; each element then adds its own Serializer.GetMessageLength.
        nLength += sizeof(int);
        foreach(IMessage message in redWhiteRankingList) {
            nLength += Serializer.GetMessageLength(message);
        }
        return nLength;
    }
    public override void Save(BinaryWriter stream) {
        if(!bSubMessageFlag) {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        Serializer.SaveInt(stream, errCode);
        Serializer.SaveUInt(stream, myRanking);
        // myRankPercent sits between myRanking and myScore; Load reads it at the same spot using
        // the same encoding name.
        Serializer.SaveString(stream, myRankPercent, "utf-8");
        Serializer.SaveUInt(stream, myScore);
        Serializer.SaveBoolean(stream, isRankPercent);
        Serializer.SaveInt(stream, rankingOffset);
        // The count is written big-endian before the elements. With 2 entries on a little-endian
        // host, Save writes 00 00 00 02 and then two nested messages.
        stream.Write(IPAddress.HostToNetworkOrder(redWhiteRankingList.Count));
        foreach(IMessage message in redWhiteRankingList) {
            Serializer.SaveMessage(stream, message);
        }
    }
    public override void Load(BinaryReader stream) {
        if(!bSubMessageFlag) {
            System.Int32 nRealMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if(nRealMsgID != nMsgID) {
                throw new XDRException("XXP_TELRERO_V42_0_RedWhiteRankingToC.Load() - Invalid message identifier");
            }
        }
        errCode = Serializer.LoadInt(stream);
        myRanking = Serializer.LoadUInt(stream);
        myRankPercent = Serializer.LoadString(stream, "utf-8");
        myScore = Serializer.LoadUInt(stream);
        isRankPercent = Serializer.LoadBoolean(stream);
        rankingOffset = Serializer.LoadInt(stream);
        // Clearing before the refill keeps entries from an earlier Load out of the result when a
        // message is reused.
        redWhiteRankingList.Clear();
        // A count of zero or less yields an empty list, as the loop then runs no times.
        System.Int32 nRedWhiteRankingListLength = IPAddress.NetworkToHostOrder(stream.ReadInt32());
        for(int i = 0; i < nRedWhiteRankingListLength; ++i) {
            // Each entry is a new RedWhiteRankingInfo that Serializer.LoadMessage fills from the
            // stream.
            XXP_TELRERO_V42_0_RedWhiteRankingInfo message = new XXP_TELRERO_V42_0_RedWhiteRankingInfo();
            Serializer.LoadMessage(stream, message);
            redWhiteRankingList.Add(message);
        }
    }
    public override void SetSubMessageFlag(bool bSubMessageFlag) {
        this.bSubMessageFlag = bSubMessageFlag;
    }
    public override bool GetSubMessageFlag() {
        return bSubMessageFlag;
    }
}

/// <summary>
/// Carries userNo and the showProfile boolean after the optional header.
/// </summary>
public sealed class XXP_TELRERO_V42_0_RedWhiteShowProfileToS : IMessage
{
    public const int nMsgID = 18554506;
    private bool bSubMessageFlag;
    public Int64 userNo;
    public System.Boolean showProfile;

    public XXP_TELRERO_V42_0_RedWhiteShowProfileToS() {
        bSubMessageFlag = false;
    }

    public override System.Int32 GetID() {
        return nMsgID;
    }
    public override String GetName() {
        return "XXP_TELRERO_V42_0_RedWhiteShowProfileToS";
    }
    public override System.Int32 GetLength() {
        System.Int32 nLength = 0;
        if(!bSubMessageFlag) {
            nLength += Serializer.GetIntLength(nMsgID);
        }
        nLength += Serializer.GetLongLength(userNo);
        // userNo and showProfile are counted in Save order, after the header if the flag is clear.
        nLength += Serializer.GetBooleanLength(showProfile);
        return nLength;
    }
    public override void Save(BinaryWriter stream) {
        if(!bSubMessageFlag) {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        Serializer.SaveLong(stream, userNo);
        // showProfile is the last field, so Load reads it right after userNo.
        Serializer.SaveBoolean(stream, showProfile);
    }
    public override void Load(BinaryReader stream) {
        if(!bSubMessageFlag) {
            System.Int32 nRealMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if(nRealMsgID != nMsgID) {
                throw new XDRException("XXP_TELRERO_V42_0_RedWhiteShowProfileToS.Load() - Invalid message identifier");
            }
        }
        userNo = Serializer.LoadLong(stream);
        showProfile = Serializer.LoadBoolean(stream);
    }
    public override void SetSubMessageFlag(bool bSubMessageFlag) {
        this.bSubMessageFlag = bSubMessageFlag;
    }
    public override bool GetSubMessageFlag() {
        return bSubMessageFlag;
    }
}

/// <summary>
/// Holds errCode alone, so its body is one int after the header.
/// </summary>
public sealed class XXP_TELRERO_V42_0_RedWhiteShowProfileToC : IMessage
{
    public const int nMsgID = 110575114;
    private bool bSubMessageFlag;
    public System.Int32 errCode;

    public XXP_TELRERO_V42_0_RedWhiteShowProfileToC() {
        bSubMessageFlag = false;
    }

    public override System.Int32 GetID() {
        return nMsgID;
    }
    public override String GetName() {
        return "XXP_TELRERO_V42_0_RedWhiteShowProfileToC";
    }
    public override System.Int32 GetLength() {
        System.Int32 nLength = 0;
        if(!bSubMessageFlag) {
            nLength += Serializer.GetIntLength(nMsgID);
        }
        // The length is just the errCode term plus, when the flag is clear, the header.
        nLength += Serializer.GetIntLength(errCode);
        return nLength;
    }
    public override void Save(BinaryWriter stream) {
        if(!bSubMessageFlag) {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        Serializer.SaveInt(stream, errCode);
    }
    public override void Load(BinaryReader stream) {
        if(!bSubMessageFlag) {
            System.Int32 nRealMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if(nRealMsgID != nMsgID) {
                throw new XDRException("XXP_TELRERO_V42_0_RedWhiteShowProfileToC.Load() - Invalid message identifier");
            }
        }
        // errCode is the only field read after the header check.
        errCode = Serializer.LoadInt(stream);
    }
    public override void SetSubMessageFlag(bool bSubMessageFlag) {
        this.bSubMessageFlag = bSubMessageFlag;
    }
    public override bool GetSubMessageFlag() {
        return bSubMessageFlag;
    }
}
