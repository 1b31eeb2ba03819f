/*
 * Holds the state a client receives when main play starts, and converts it to and from a binary
 * stream through the shared Serializer. GetLength, Save and Load walk the same fields in the same
 * order, so the byte layout is the one sequence in all three. Each list is written as a four-byte
 * big-endian count followed by its elements. When the sub-message flag is false, a message ID
 * header comes first, and Load checks that header before reading anything else. The writer and the
 * reader must agree on that flag.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Net;
using XDR;
using XDR.Translator;

public sealed class XXP_TELRERO_V30_2_MainPlayStartToC : IMessage
{
    /// <summary>
    /// Written as the first four bytes when the message stands alone, and compared by Load to
    /// reject a stream that holds a different message.
    /// </summary>
    public const int nMsgID = 173033850;

    /// <summary>
    /// When true, GetLength, Save and Load all skip the ID header, so the same setting must be used
    /// on both ends or every later field shifts by four bytes.
    /// </summary>
    private bool bSubMessageFlag;

    public int errCode;
    public bool enableGameItem;
    public List<UInt16> inventory = new List<UInt16>();
    public List<sbyte> isInventoryItemfreeEvent = new List<sbyte>();
    public byte equipPet;
    public List<byte> equipSubPet = new List<byte>();
    public sbyte petEvtType;
    public sbyte spinEvtType;
    public UInt32 startBonusScore;
    public bool enableItemPackage;
    public byte ItemPackageMaxCount;
    public byte ItemPackageCount;
    public Int64 ItemPackageRemainSec;

    public XXP_TELRERO_V30_2_MainPlayStartToC()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    
    public override string GetName()
    {
        return "XXP_TELRERO_V30_2_MainPlayStartToC";
    }

    /// <summary>
    /// Gets the byte count by adding each field's Serializer size in Save order, plus a fixed 4 for
    /// each list count prefix. For example, with all three lists empty the prefixes add 12, and an
    /// inventory of 3 entries adds 4 plus three GetUShortLength values.
    /// </summary>
    public override int GetLength()
    {
        int nLength = 0;

        if (!bSubMessageFlag)
        {
            nLength += Serializer.GetIntLength(nMsgID);
        }

        nLength += Serializer.GetIntLength(errCode);
        nLength += Serializer.GetBooleanLength(enableGameItem);
        // Matches the Int32 count that Save writes before the inventory elements.
        nLength += 4;
        foreach (UInt16 elem in inventory)
        {
            nLength += Serializer.GetUShortLength(elem);
        }
        nLength += 4;
        foreach (sbyte elem in isInventoryItemfreeEvent)
        {
            nLength += Serializer.GetSByteLength(elem);
        }
        nLength += Serializer.GetByteLength(equipPet);
        nLength += 4;
        foreach (byte elem in equipSubPet)
        {
            nLength += Serializer.GetByteLength(elem);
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
            // HostToNetworkOrder on an int yields an int, and BinaryWriter writes it as 4 bytes,
            // so the ID is big-endian on any host.
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }


        Serializer.SaveInt(stream, errCode);
        Serializer.SaveBoolean(stream, enableGameItem);
        // The count prefix tells Load how many elements follow, because the list has no terminator
        // in the stream.
        stream.Write(IPAddress.HostToNetworkOrder(inventory.Count));
        foreach (UInt16 elem in inventory)
        {
            Serializer.SaveUShort(stream, elem);
        }
        stream.Write(IPAddress.HostToNetworkOrder(isInventoryItemfreeEvent.Count));
        foreach (sbyte elem in isInventoryItemfreeEvent)
        {
            Serializer.SaveSByte(stream, elem);
        }
        Serializer.SaveByte(stream, equipPet);
        stream.Write(IPAddress.HostToNetworkOrder(equipSubPet.Count));
        foreach (byte elem in equipSubPet)
        {
            Serializer.SaveByte(stream, elem);
        }
        Serializer.SaveSByte(stream, petEvtType);
        Serializer.SaveSByte(stream, spinEvtType);
        Serializer.SaveUInt(stream, startBonusScore);
        Serializer.SaveBoolean(stream, enableItemPackage);
        Serializer.SaveByte(stream, ItemPackageMaxCount);
        Serializer.SaveByte(stream, ItemPackageCount);
        Serializer.SaveLong(stream, ItemPackageRemainSec);
    }
                
    /// <summary>
    /// Reads fields in exactly the order Save writes them, so adding, removing or reordering a
    /// field must be done in GetLength, Save and Load together.
    /// </summary>
    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nMessageID != nMsgID)
            {
                throw new XDRException("XXP_TELRERO_V30_2_MainPlayStartToC.Load() - Invalid message identifier");
            }
        }

        errCode = Serializer.LoadInt(stream);
        enableGameItem = Serializer.LoadBoolean(stream);
        // A zero or negative count leaves the list empty, because the loop body never runs.
        int nNum_inventory = IPAddress.NetworkToHostOrder(stream.ReadInt32());
        // Clearing first makes reusing an instance replace its earlier contents instead of
        // appending to them.
        inventory.Clear();
        for (int i = 0; i < nNum_inventory; ++i )
        {
            UInt16 elem;
            elem = Serializer.LoadUShort(stream);
            inventory.Add(elem);
        }
        int nNum_isInventoryItemfreeEvent = IPAddress.NetworkToHostOrder(stream.ReadInt32());
        isInventoryItemfreeEvent.Clear();
        for (int i = 0; i < nNum_isInventoryItemfreeEvent; ++i )
        {
            sbyte elem;
            elem = Serializer.LoadSByte(stream);
            isInventoryItemfreeEvent.Add(elem);
        }
        equipPet = Serializer.LoadByte(stream);
        int nNum_equipSubPet = IPAddress.NetworkToHostOrder(stream.ReadInt32());
        equipSubPet.Clear();
        for (int i = 0; i < nNum_equipSubPet; ++i )
        {
            byte elem;
            elem = Serializer.LoadByte(stream);
            equipSubPet.Add(elem);
        }
        petEvtType = Serializer.LoadSByte(stream);
        spinEvtType = Serializer.LoadSByte(stream);
        startBonusScore = Serializer.LoadUInt(stream);
        enableItemPackage = Serializer.LoadBoolean(stream);
        ItemPackageMaxCount = Serializer.LoadByte(stream);
        ItemPackageCount = Serializer.LoadByte(stream);
        ItemPackageRemainSec = Serializer.LoadLong(stream);
    }

    /// <summary>
    /// Must be set before GetLength, Save or Load for the header handling to take effect.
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
