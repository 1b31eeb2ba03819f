/*
 * Defines a message with an Int32, a UInt16, a UInt32, a list of UInt16 values, another UInt32,
 * two Byte counters and a UTF-8 string, and converts it to and from a binary stream. GetLength,
 * Save and Load visit the fields in the same order, so any change to the byte layout must be made
 * in all three together. While the sub-message flag is false, the message starts with its 4-byte
 * identifier in network byte order. While the flag is true, the identifier is left out. Load
 * rejects a stream whose leading identifier is not nMsgID.
 */
using System;
using System.IO;
using System.Collections.Generic;
using XDR;
using XDR.Translator;

public sealed class XXP_LINEPANGPANG_V8_2_EventRewardNotiToC : IMessage
{
    /// <summary>
    /// Written first by Save and checked by Load, but only when the message stands alone.
    /// </summary>
    public const Int32 nMsgID = 140254714;
    /// <summary>
    /// Starts false; SetSubMessageFlag(true) drops the identifier from the length, the write and
    /// the read.
    /// </summary>
    private Boolean bSubMessageFlag;

    public Int32 type;
    public UInt16 hp;
    public UInt32 cash;
    public List<UInt16> inventory = new List<UInt16>();
    public UInt32 coin;
    public Byte treasureKeyCount;
    public Byte treasureChestCount;
    public String message;

    public XXP_LINEPANGPANG_V8_2_EventRewardNotiToC()
    {
        this.bSubMessageFlag = false;
    }

    public override Int32 GetID()
    {
        return nMsgID;
    }

    public override String GetName()
    {
        return "XXP_LINEPANGPANG_V8_2_EventRewardNotiToC";
    }

    public override Int32 GetLength()
    {
        Int32 nLength = 0;

        if (this.bSubMessageFlag == false)
        {
            nLength += Serializer.GetIntLength(nMsgID);
        }

        nLength += Serializer.GetIntLength(type);
        nLength += Serializer.GetUShortLength(hp);
        nLength += Serializer.GetUIntLength(cash);
        // Four bytes for the Int32 element count that Save writes before the list. With three
        // entries, the list adds 4 plus the serializer's length for each of the three values.
        nLength += 4;
        foreach (UInt16 value in this.inventory)
        {
            nLength += Serializer.GetUShortLength(value);
        }
        nLength += Serializer.GetUIntLength(coin);
        nLength += Serializer.GetByteLength(treasureKeyCount);
        nLength += Serializer.GetByteLength(treasureChestCount);
        nLength += Serializer.GetStringLength(message, "utf-8");

        return nLength;
    }

    public override void Save(BinaryWriter stream)
    {
        if (this.bSubMessageFlag == false)
        {
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
        }

        Serializer.SaveInt(stream, type);
        Serializer.SaveUShort(stream, hp);
        Serializer.SaveUInt(stream, cash);
        // The count is written as a big-endian Int32 through HostToNetworkOrder, which is why
        // GetLength reserves exactly 4 bytes for it.
        stream.Write(System.Net.IPAddress.HostToNetworkOrder(this.inventory.Count));
        foreach (UInt16 value in this.inventory)
        {
            Serializer.SaveUShort(stream, value);
        }
        Serializer.SaveUInt(stream, coin);
        Serializer.SaveByte(stream, treasureKeyCount);
        Serializer.SaveByte(stream, treasureChestCount);
        Serializer.SaveString(stream, message, "utf-8");
    }

    public override void Load(BinaryReader stream)
    {
        if (this.bSubMessageFlag == false)
        {
            Int32 nMessageID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());

            // A mismatch throws XDRException before any field is assigned, so the object keeps its
            // previous values.
            if (nMessageID != nMsgID)
            {
                throw new XDRException("XXP_LINEPANGPANG_V8_2_EventRewardNotiToC.Load() - Invalid message identifier");
            }
        }

        type = Serializer.LoadInt(stream);
        hp = Serializer.LoadUShort(stream);
        cash = Serializer.LoadUInt(stream);
        // Cleared first so that loading into a reused instance replaces the old entries instead of
        // appending to them.
        this.inventory.Clear();
        // A count of zero or below leaves the list empty, because the loop body never runs.
        Int32 inventoryLength = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
        for (Int32 i = 0; i < inventoryLength; i++)
        {
            UInt16 element = Serializer.LoadUShort(stream);
            this.inventory.Add(element);
        }
        coin = Serializer.LoadUInt(stream);
        treasureKeyCount = Serializer.LoadByte(stream);
        treasureChestCount = Serializer.LoadByte(stream);
        message = Serializer.LoadString(stream, "utf-8");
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
