/*
 * Holds a reply made of an error code, a user number, two UTF-8 strings, an equipped index and a
 * list of signed bytes, and moves it through a binary stream. GetLength, Save and Load handle the
 * fields in one fixed order. The list travels as a 4-byte big-endian count followed by its
 * elements. As in the other messages, bSubMessageFlag decides in all three methods whether the
 * leading message ID is present.
 */
using System.IO;
using System.Collections.Generic;
using System.Net;
using XDR;
using XDR.Translator;

public sealed class XXP_TELRERO_V9_5_FrameInventoryToC : IMessage
{
    public const int nMsgID = 38666506;

    private bool bSubMessageFlag;
    public int errCode;
    public long userNo;
    public string nickname;
    public string photoURL;
    public byte equipFrameIndex;
    /// <summary>
    /// Initialized here so GetLength and Save can iterate without a null check. Load refills this
    /// same list instance in place rather than replacing it.
    /// </summary>
    public List<sbyte> frameInventory = new List<sbyte>();

    public XXP_TELRERO_V9_5_FrameInventoryToC()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "XXP_TELRERO_V9_5_FrameInventoryToC";
    }

    public override int GetLength()
    {
        int nLength = 0;

        if (!bSubMessageFlag)
        {
            nLength += Serializer.GetIntLength(nMsgID);
        }

        nLength += Serializer.GetIntLength(errCode);
        nLength += Serializer.GetLongLength(userNo);
        nLength += Serializer.GetStringLength(nickname, "utf-8");
        nLength += Serializer.GetStringLength(photoURL, "utf-8");
        nLength += Serializer.GetByteLength(equipFrameIndex);
        // These four bytes cover the element count that Save writes with stream.Write(int). For a
        // list of 3 entries, the list adds 4 plus the lengths of the three elements.
        nLength += 4;
        foreach (sbyte frameInventory_elem in frameInventory)
        {
            nLength += Serializer.GetSByteLength(frameInventory_elem);
        }

        return nLength;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }

        Serializer.SaveInt(stream, errCode);
        Serializer.SaveLong(stream, userNo);
        Serializer.SaveString(stream, nickname, "utf-8");
        Serializer.SaveString(stream, photoURL, "utf-8");
        Serializer.SaveByte(stream, equipFrameIndex);
        // The count goes out as a big-endian int ahead of the elements so Load knows how many
        // elements to read.
        stream.Write(IPAddress.HostToNetworkOrder(frameInventory.Count));
        foreach (sbyte frameInventory_elem in frameInventory)
        {
            Serializer.SaveSByte(stream, frameInventory_elem);
        }
    }

    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int nTestMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nTestMsgID != nMsgID)
            {
                throw new XDRException("XXP_TELRERO_V9_5_FrameInventoryToC.Load() - Invalid message identifier");
            }
        }

        errCode = Serializer.LoadInt(stream);
        userNo = Serializer.LoadLong(stream);
        nickname = Serializer.LoadString(stream, "utf-8");
        photoURL = Serializer.LoadString(stream, "utf-8");
        equipFrameIndex = Serializer.LoadByte(stream);
        // Clearing first makes a reused instance hold only the newly read entries, instead of
        // adding them after the old ones.
        frameInventory.Clear();
        // A count of zero or less skips the loop and leaves the list empty.
        int frameInventory_length = IPAddress.NetworkToHostOrder(stream.ReadInt32());
        for (int frameInventory_index = 0; frameInventory_index < frameInventory_length; ++frameInventory_index)
        {
            sbyte frameInventory_elem = Serializer.LoadSByte(stream);
            frameInventory.Add(frameInventory_elem);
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
