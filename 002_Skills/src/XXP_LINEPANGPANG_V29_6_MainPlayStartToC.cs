/*
 * Builds, writes and reads a reply whose fields, in order, are: an error code, a game-item switch,
 * a list of unsigned 16-bit inventory values, an equipped pet byte, a list of sub-pet bytes, two
 * signed event-type bytes, an unsigned start bonus score and four item-package fields. The field
 * names, types and order match LeagueMainPlayStartToC. The two differ only in identifier and name.
 * GetLength, Save and Load walk the fields in one order. The sub-message flag decides whether a
 * 32-bit identifier comes first.
 */
using System.Collections.Generic;
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;

/// <summary>
/// XXP_LINEPANGPANG_V29_6_MainPlayStartToC    
/// Message Identifier - 92071194
/// </summary>
public sealed class XXP_LINEPANGPANG_V29_6_MainPlayStartToC : IMessage
{
    public const int nMsgID = 92071194;
    
    /// <summary>
    /// False by default. Set it through SetSubMessageFlag when this message is nested without its
    /// own identifier. The reader must use the same setting.
    /// </summary>
    private bool bSubMessageFlag;
    public int errCode;
    public bool enableGameItem;
    /// <summary>
    /// Each entry is sized, written and read as an unsigned 16-bit value, so changing the element
    /// type also means changing the Serializer calls.
    /// </summary>
    public List<ushort> inventory = new List<ushort>();
    public byte equipPet;
    /// <summary>
    /// Each entry takes one byte on the wire and follows a 4-byte count.
    /// </summary>
    public List<byte> equipSubPet = new List<byte>();
    public sbyte petEvtType;
    public sbyte spinEvtType;
    public uint startBonusScore;
    public bool enableItemPackage;
    public byte ItemPackageMaxCount;
    public byte ItemPackageCount;
    public long ItemPackageRemainSec;

    public XXP_LINEPANGPANG_V29_6_MainPlayStartToC()
    {
        this.bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return XXP_LINEPANGPANG_V29_6_MainPlayStartToC.nMsgID;
    }

    public override string GetName()
    {
        return "XXP_LINEPANGPANG_V29_6_MainPlayStartToC";
    }

    public override int GetLength()
    {
        int nLength = 0;
        if (!this.bSubMessageFlag)
            nLength += Serializer.GetIntLength(nMsgID);
        
        nLength += Serializer.GetIntLength(this.errCode);
        nLength += Serializer.GetBooleanLength(this.enableGameItem);
        // Four bytes for the raw int count that Save writes. For 2 inventory entries, this list
        // adds 4 plus two GetUShortLength results.
        nLength += 4; // Array size header
        foreach (ushort num in this.inventory)
            nLength += Serializer.GetUShortLength(num);
        
        nLength += Serializer.GetByteLength(this.equipPet);
        nLength += 4; // Array size header
        foreach (byte num in this.equipSubPet)
            nLength += Serializer.GetByteLength(num);
        
        nLength += Serializer.GetSByteLength(this.petEvtType);
        nLength += Serializer.GetSByteLength(this.spinEvtType);
        nLength += Serializer.GetUIntLength(this.startBonusScore);
        nLength += Serializer.GetBooleanLength(this.enableItemPackage);
        nLength += Serializer.GetByteLength(this.ItemPackageMaxCount);
        nLength += Serializer.GetByteLength(this.ItemPackageCount);
        nLength += Serializer.GetLongLength(this.ItemPackageRemainSec);
        return nLength;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!this.bSubMessageFlag)
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        
        Serializer.SaveInt(stream, this.errCode);
        Serializer.SaveBoolean(stream, this.enableGameItem);
        // The count is written directly in network byte order. Load reads it first to learn how
        // many values to read next.
        stream.Write(IPAddress.HostToNetworkOrder(this.inventory.Count));
        foreach (ushort num in this.inventory)
            Serializer.SaveUShort(stream, num);
        
        Serializer.SaveByte(stream, this.equipPet);
        stream.Write(IPAddress.HostToNetworkOrder(this.equipSubPet.Count));
        foreach (byte num in this.equipSubPet)
            Serializer.SaveByte(stream, num);
        
        Serializer.SaveSByte(stream, this.petEvtType);
        Serializer.SaveSByte(stream, this.spinEvtType);
        Serializer.SaveUInt(stream, this.startBonusScore);
        Serializer.SaveBoolean(stream, this.enableItemPackage);
        Serializer.SaveByte(stream, this.ItemPackageMaxCount);
        Serializer.SaveByte(stream, this.ItemPackageCount);
        // This is the final field. Anything added after it must also be added at the end of Load
        // and GetLength.
        Serializer.SaveLong(stream, this.ItemPackageRemainSec);
    }

    public override void Load(BinaryReader stream)
    {
        if (!this.bSubMessageFlag)
        {
            int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            // Checked only when the prefix is expected. A mismatch throws before any field is
            // overwritten.
            if (nMessageID != nMsgID)
                throw new XDRException($"{this.GetName()}.Load() - Invalid message identifier");
        }
        
        this.errCode = Serializer.LoadInt(stream);
        this.enableGameItem = Serializer.LoadBoolean(stream);
        // Cleared so that a reused instance holds only the entries from this stream.
        this.inventory.Clear();
        // Read as a 32-bit network-order value. Zero or a negative value skips the loop.
        int num1 = IPAddress.NetworkToHostOrder(stream.ReadInt32());
        for (int index = 0; index < num1; ++index)
        {
            ushort num2 = Serializer.LoadUShort(stream);
            this.inventory.Add(num2);
        }

        this.equipPet = Serializer.LoadByte(stream);
        // Cleared and counted like inventory, but these elements are single bytes.
        this.equipSubPet.Clear();
        int num3 = IPAddress.NetworkToHostOrder(stream.ReadInt32());
        for (int index = 0; index < num3; ++index)
        {
            byte num4 = Serializer.LoadByte(stream);
            this.equipSubPet.Add(num4);
        }

        this.petEvtType = Serializer.LoadSByte(stream);
        this.spinEvtType = Serializer.LoadSByte(stream);
        this.startBonusScore = Serializer.LoadUInt(stream);
        this.enableItemPackage = Serializer.LoadBoolean(stream);
        this.ItemPackageMaxCount = Serializer.LoadByte(stream);
        this.ItemPackageCount = Serializer.LoadByte(stream);
        this.ItemPackageRemainSec = Serializer.LoadLong(stream);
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
