/*
 * Encodes and decodes a message holding an error code, two byte counters, a result, an unsigned
 * cash value and two counted lists, always in the same field order. GetLength, Save and Load walk
 * the fields in that one sequence, so the size GetLength reports must equal what Save writes and
 * what Load reads. Unless the sub-message flag is set, the stream starts with the 32-bit message
 * ID in network byte order, and Load rejects any other ID with an XDRException. Each list is
 * written as a 32-bit big-endian element count followed by its elements.
 */
using System;
using System.IO;
using System.Net;
using System.Collections.Generic;
using XDR;
using XDR.Translator;

/// <summary>
/// * XXP_LINEPANGPANG_V9_8_OpenTreasureChestToC 
/// </summary>
public sealed class XXP_LINEPANGPANG_V9_8_OpenTreasureChestToC : IMessage
{
    public const int nMsgID = 142344330;

    /// <summary>
    /// When true, GetLength, Save and Load all leave out the leading message ID. Both ends must
    /// agree on this setting, or every later field is read from the wrong offset.
    /// </summary>
    private bool bSubMessageFlag;

    public int errCode;
    
    public byte chestCount;

    public byte keyCount;

    public int result;

    public UInt32 cash;

    public List<System.UInt16> itemInventory = new List<System.UInt16>();

    public List<System.SByte> frameInventory = new List<System.SByte>();

    public XXP_LINEPANGPANG_V9_8_OpenTreasureChestToC()
    {
        this.bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override String GetName()
    {
        return "XXP_LINEPANGPANG_V9_8_OpenTreasureChestToC";
    }

    public override int GetLength()
    {
        int nDataLength = 0;

        if (!this.bSubMessageFlag)
        {
            nDataLength += Serializer.GetIntLength(XXP_LINEPANGPANG_V9_8_OpenTreasureChestToC.nMsgID);
        }

        nDataLength += Serializer.GetIntLength(this.errCode);
        nDataLength += Serializer.GetByteLength(this.chestCount);
        nDataLength += Serializer.GetByteLength(this.keyCount);
        nDataLength += Serializer.GetIntLength(this.result);
        nDataLength += Serializer.GetUIntLength(this.cash);
        // Counts the 4-byte int that Save writes with stream.Write before the list items, so an
        // empty list still costs these 4 bytes.
        nDataLength += 4;
        foreach (System.UInt16 value in this.itemInventory)
        {
            nDataLength += Serializer.GetUShortLength(value);
        }
        nDataLength += 4;
        foreach (System.SByte value in this.frameInventory)
        {
            nDataLength += Serializer.GetSByteLength(value);
        }

        return nDataLength;
    }

    public override void Save(System.IO.BinaryWriter stream)
    {
        if (!this.bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(XXP_LINEPANGPANG_V9_8_OpenTreasureChestToC.nMsgID));
        }

        Serializer.SaveInt(stream, this.errCode);
        Serializer.SaveByte(stream, this.chestCount);
        Serializer.SaveByte(stream, this.keyCount);
        Serializer.SaveInt(stream, this.result);
        Serializer.SaveUInt(stream, this.cash);
        // The count is converted with IPAddress.HostToNetworkOrder, so it goes out big-endian.
        // Load reverses this with NetworkToHostOrder.
        stream.Write(IPAddress.HostToNetworkOrder(this.itemInventory.Count));
        foreach (System.UInt16 value in this.itemInventory)
        {
            Serializer.SaveUShort(stream, value);
        }
        stream.Write(IPAddress.HostToNetworkOrder(this.frameInventory.Count));
        foreach (System.SByte value in this.frameInventory)
        {
            Serializer.SaveSByte(stream, value);
        }
    }

    public override void Load(System.IO.BinaryReader stream)
    {
        if (!this.bSubMessageFlag)
        {
            // The ID is read and checked before any field, so a stream holding another message
            // type fails here instead of filling the fields with wrong data.
            int nMsgIDLoaded = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nMsgIDLoaded != XXP_LINEPANGPANG_V9_8_OpenTreasureChestToC.nMsgID)
            {
                throw (new XDRException("XXP_LINEPANGPANG_V9_8_OpenTreasureChestToC.Load() - Invalid message identifier"));
            }
        }


        this.errCode = Serializer.LoadInt(stream);
        this.chestCount = Serializer.LoadByte(stream);
        this.keyCount = Serializer.LoadByte(stream);
        this.result = Serializer.LoadInt(stream);
        this.cash = Serializer.LoadUInt(stream);
	    // Clearing first means a reused instance holds only the loaded items instead of adding
	    // them to earlier ones. If the count read from the stream is negative, the loop runs zero
	    // times and the list stays empty.
	    this.itemInventory.Clear();
        int nDataLength = IPAddress.NetworkToHostOrder(stream.ReadInt32());
        for (int i = 0; i < nDataLength; i++)
        {
          System.UInt16 data = Serializer.LoadUShort(stream);
          this.itemInventory.Add(data);
        }
	    this.frameInventory.Clear();
        nDataLength = IPAddress.NetworkToHostOrder(stream.ReadInt32());
        for (int i = 0; i < nDataLength; i++)
        {
          System.SByte data = Serializer.LoadSByte(stream);
          this.frameInventory.Add(data);
        }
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
