/*
 * Serializes a friend's game record with these fields, in order: an Int64, two UTF-8 strings,
 * score, rank and combo values for two periods, a Byte index, a count-prefixed list of signed
 * bytes, and two three-slot UInt16 arrays. It is nested inside the friend-info reply message
 * through the Serializer's message routines. GetLength, Save and Load visit the fields in one
 * shared order. The signed-byte list is the only collection whose count this class writes itself.
 * Load fills the two arrays in place instead of replacing them.
 */
using System;
using System.IO;
using System.Collections.Generic;
using XDR;
using XDR.Translator;

public sealed class XXP_LINEPANGPANG_V8_FriendGameInfo : IMessage
{
    public const Int32 nMsgID = 83743834;
    private Boolean bSubMessageFlag;

    public Int64 userNo;
    public String nickname;
    public String photoURL;
    public UInt32 allScore;
    public UInt16 allTopRank;
    public UInt32 allMaxCombo;
    public UInt32 lastWeekScore;
    public UInt16 lastWeekTopRank;
    public UInt32 lastWeekMaxCombo;
    public Byte equipFrameIndex;
    /// <summary>
    /// Variable length: Save prefixes it with a 4-byte big-endian count, and Load rebuilds it from
    /// that count.
    /// </summary>
    public List<SByte> frameInventory = new List<SByte>();
    /// <summary>
    /// Allocated with three slots and passed whole to the serializer's array overloads; this class
    /// writes no count for it.
    /// </summary>
    public UInt16[] friendRnkMedal = new UInt16[3];
    public UInt16[] leagueTrophy = new UInt16[3];

    public XXP_LINEPANGPANG_V8_FriendGameInfo()
    {
        this.bSubMessageFlag = false;
    }

    public override Int32 GetID()
    {
        return nMsgID;
    }

    public override String GetName()
    {
        return "XXP_LINEPANGPANG_V8_FriendGameInfo";
    }

    public override Int32 GetLength()
    {
        Int32 nLength = 0;

        if (this.bSubMessageFlag == false)
        {
            nLength += Serializer.GetIntLength(nMsgID);
        }

        nLength += Serializer.GetLongLength(userNo);
        nLength += Serializer.GetStringLength(nickname, "utf-8");
        nLength += Serializer.GetStringLength(photoURL, "utf-8");
        nLength += Serializer.GetUIntLength(allScore);
        nLength += Serializer.GetUShortLength(allTopRank);
        nLength += Serializer.GetUIntLength(allMaxCombo);
        nLength += Serializer.GetUIntLength(lastWeekScore);
        nLength += Serializer.GetUShortLength(lastWeekTopRank);
        nLength += Serializer.GetUIntLength(lastWeekMaxCombo);
        nLength += Serializer.GetByteLength(equipFrameIndex);
        // Four bytes for the frameInventory count. With five entries, the list adds 4 plus five
        // GetSByteLength results.
        nLength += 4;
        foreach (SByte value in this.frameInventory)
        {
            nLength += Serializer.GetSByteLength(value);
        }
        // The array overloads take the whole array at once, in the same position that Save and
        // Load use.
        nLength += Serializer.GetUShortLength(friendRnkMedal);
        nLength += Serializer.GetUShortLength(leagueTrophy);

        return nLength;
    }

    public override void Save(BinaryWriter stream)
    {
        if (this.bSubMessageFlag == false)
        {
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
        }

        Serializer.SaveLong(stream, userNo);
        Serializer.SaveString(stream, nickname, "utf-8");
        Serializer.SaveString(stream, photoURL, "utf-8");
        Serializer.SaveUInt(stream, allScore);
        Serializer.SaveUShort(stream, allTopRank);
        Serializer.SaveUInt(stream, allMaxCombo);
        Serializer.SaveUInt(stream, lastWeekScore);
        Serializer.SaveUShort(stream, lastWeekTopRank);
        Serializer.SaveUInt(stream, lastWeekMaxCombo);
        Serializer.SaveByte(stream, equipFrameIndex);
        // The list count is written big-endian so that Load's NetworkToHostOrder reads it
        // correctly.
        stream.Write(System.Net.IPAddress.HostToNetworkOrder(this.frameInventory.Count));
        foreach (SByte value in this.frameInventory)
        {
            Serializer.SaveSByte(stream, value);
        }
        Serializer.SaveUShort(stream, friendRnkMedal);
        Serializer.SaveUShort(stream, leagueTrophy);
    }

    public override void Load(BinaryReader stream)
    {
        if (this.bSubMessageFlag == false)
        {
            Int32 nMessageID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());

            if (nMessageID != nMsgID)
            {
                throw new XDRException("XXP_LINEPANGPANG_V8_FriendGameInfo.Load() - Invalid message identifier");
            }
        }

        userNo = Serializer.LoadLong(stream);
        nickname = Serializer.LoadString(stream, "utf-8");
        photoURL = Serializer.LoadString(stream, "utf-8");
        allScore = Serializer.LoadUInt(stream);
        allTopRank = Serializer.LoadUShort(stream);
        allMaxCombo = Serializer.LoadUInt(stream);
        lastWeekScore = Serializer.LoadUInt(stream);
        lastWeekTopRank = Serializer.LoadUShort(stream);
        lastWeekMaxCombo = Serializer.LoadUInt(stream);
        equipFrameIndex = Serializer.LoadByte(stream);
        // Cleared so that a reused instance does not keep entries from a previous load.
        this.frameInventory.Clear();
        // A zero or negative count leaves frameInventory empty.
        Int32 frameInventoryLength = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
        for (Int32 i = 0; i < frameInventoryLength; i++)
        {
            SByte element = Serializer.LoadSByte(stream);
            this.frameInventory.Add(element);
        }
        // The existing arrays are passed in and never reassigned here, so the fields keep the same
        // array objects they were constructed with.
        Serializer.LoadUShort(stream, friendRnkMedal);
        Serializer.LoadUShort(stream, leagueTrophy);
    }

    public override void SetSubMessageFlag(Boolean bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override Boolean GetSubMessageFlag()
    {
        return this.bSubMessageFlag;
    }
}
