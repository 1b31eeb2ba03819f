/*
 * Converts a reply to and from a binary stream. It holds errCode, flags, three count-prefixed
 * lists of scalars, equipped pet values, event types, a bonus score and item-package fields.
 * GetLength, Save and Load visit the fields in one order after the optional message ID. Each list
 * is written as a big-endian int count followed by its values through the Serializer scalar
 * helpers. Because the lists sit between fixed fields, the position of every later field depends
 * on the three list lengths.
 */
using System;
using System.IO;
using System.Net;
using System.Collections.Generic;
using XDR;
using XDR.Translator;

/// <summary>
/// XXP_LINEPANGPANG_V41_0_LeagueMainPlayStartToC
/// </summary>
public sealed class XXP_LINEPANGPANG_V41_0_LeagueMainPlayStartToC : IMessage
{
    public XXP_LINEPANGPANG_V41_0_LeagueMainPlayStartToC()
    {
        this.bSubMessageFlag = false;
    }

    private bool bSubMessageFlag;

    public int errCode;

    public bool enableGameItem;

    public List<ushort> inventory = new List<ushort>();

    public List<sbyte> isInventoryItemfreeEvent = new List<sbyte>();

    public ushort equipPet;

    public List<ushort> equipSubPet = new List<ushort>();

    public sbyte petEvtType;

    public sbyte spinEvtType;

    public uint startBonusScore;

    public bool enableItemPackage;

    public byte ItemPackageMaxCount;

    public byte ItemPackageCount;

    public long ItemPackageRemainSec;

    public const int nMsgID = 0xDD954BA;
 #region IMessage Members
    public override int GetID()
    {
        return nMsgID; 
    }

    public override string GetName()
    {
        return "XXP_LINEPANGPANG_V41_0_LeagueMainPlayStartToC";
    }

    public override int GetLength()
    {
        int nLength = 0;
        
        if (!bSubMessageFlag)
        {
            // Message ID : int 32byte
            nLength += Serializer.GetIntLength(nMsgID);
        }
        
        nLength += Serializer.GetIntLength(errCode);
        
        nLength += Serializer.GetBooleanLength(enableGameItem);
        
        // Each of the three lists costs 4 bytes for its count plus one scalar length per element.
        // For example, 5 inventory ids add 4 plus five GetUShortLength values.
        nLength += 4;
        foreach (ushort val in inventory)
				{
				    nLength += Serializer.GetUShortLength(val);
				}
        
        nLength += 4;
        foreach (sbyte val in isInventoryItemfreeEvent)
				{
				    nLength += Serializer.GetSByteLength(val);
				}
        
        nLength += Serializer.GetUShortLength(equipPet);
        
        nLength += 4;
        foreach (ushort val in equipSubPet)
				{
				    nLength += Serializer.GetUShortLength(val);
				}
        
        nLength += Serializer.GetSByteLength(petEvtType);
        
        nLength += Serializer.GetSByteLength(spinEvtType);
        
        nLength += Serializer.GetUIntLength(startBonusScore);
        
        nLength += Serializer.GetBooleanLength(enableItemPackage);
        
        nLength += Serializer.GetByteLength(ItemPackageMaxCount);
        
        nLength += Serializer.GetByteLength(ItemPackageCount);
        
        nLength += Serializer.GetLongLength(ItemPackageRemainSec);
        
        return nLength;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
            // Message ID : int 32byte
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        
        Serializer.SaveInt(stream, errCode);

        Serializer.SaveBoolean(stream, enableGameItem);

        // Counts are written raw with stream.Write and HostToNetworkOrder, while the elements go
        // through Serializer. The count is therefore always a 4-byte big-endian int, whatever the
        // element type.
        stream.Write(IPAddress.HostToNetworkOrder(inventory.Count));
        foreach (ushort val in inventory)
				{
				    Serializer.SaveUShort(stream, val);
				}

        stream.Write(IPAddress.HostToNetworkOrder(isInventoryItemfreeEvent.Count));
        foreach (sbyte val in isInventoryItemfreeEvent)
				{
				    Serializer.SaveSByte(stream, val);
				}

        // equipPet sits between the isInventoryItemfreeEvent values and the equipSubPet count, in
        // Save, GetLength and Load alike.
        Serializer.SaveUShort(stream, equipPet);

        stream.Write(IPAddress.HostToNetworkOrder(equipSubPet.Count));
        foreach (ushort val in equipSubPet)
				{
				    Serializer.SaveUShort(stream, val);
				}

        Serializer.SaveSByte(stream, petEvtType);

        Serializer.SaveSByte(stream, spinEvtType);

        Serializer.SaveUInt(stream, startBonusScore);

        Serializer.SaveBoolean(stream, enableItemPackage);

        Serializer.SaveByte(stream, ItemPackageMaxCount);

        Serializer.SaveByte(stream, ItemPackageCount);

        Serializer.SaveLong(stream, ItemPackageRemainSec);
    }

    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            // Message ID : int 32byte
            int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nMessageID != nMsgID)
            {
                throw new XDRException("XXP_LINEPANGPANG_V41_0_LeagueMainPlayStartToC.Load() - Invalid message identifier");
            }
        }
        
        errCode = Serializer.LoadInt(stream);
        
        enableGameItem = Serializer.LoadBoolean(stream);
        
        int inventoryCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
        // Each list is cleared just before its elements are read, so a reused instance drops old
        // entries. A count of zero or below leaves that list empty, and reading moves on to the
        // next field.
        inventory.Clear();
        for (int i = 0; i < inventoryCount; ++i)
				{
				    ushort val = Serializer.LoadUShort(stream);
				    inventory.Add(val);
				}
        
        // isInventoryItemfreeEvent has its own count, read here independently of inventoryCount,
        // so the code lets the two lists end up with different lengths.
        int isInventoryItemfreeEventCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
        isInventoryItemfreeEvent.Clear();
        for (int i = 0; i < isInventoryItemfreeEventCount; ++i)
				{
				    sbyte val = Serializer.LoadSByte(stream);
				    isInventoryItemfreeEvent.Add(val);
				}
        
        equipPet = Serializer.LoadUShort(stream);
        
        // The equipSubPet count is read only after equipPet, mirroring Save. Reading it earlier
        // would treat the bytes of equipPet as part of the count.
        int equipSubPetCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
        equipSubPet.Clear();
        for (int i = 0; i < equipSubPetCount; ++i)
				{
				    ushort val = Serializer.LoadUShort(stream);
				    equipSubPet.Add(val);
				}
        
        petEvtType = Serializer.LoadSByte(stream);
        
        spinEvtType = Serializer.LoadSByte(stream);
        
        startBonusScore = Serializer.LoadUInt(stream);
        
        enableItemPackage = Serializer.LoadBoolean(stream);
        
        ItemPackageMaxCount = Serializer.LoadByte(stream);
        
        ItemPackageCount = Serializer.LoadByte(stream);
        
        ItemPackageRemainSec = Serializer.LoadLong(stream);
    }

    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag()
    {
        return bSubMessageFlag;
    }
  #endregion

}
