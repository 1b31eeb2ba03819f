/*
 * Builds, writes and reads one message with these parts: an error code, a league user's number and
 * nickname, a list of pet slots, one equipped pet slot and a list of simple sub-pet slots. Each
 * nested slot is sized, written and read through Serializer's message routines. Each list is
 * preceded by a 32-bit element count. GetLength, Save and Load must keep the same field order. The
 * private sub-message flag decides whether a 32-bit identifier leads the data, and Load checks it
 * against nMsgID when it does.
 */
using System.Collections.Generic;
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;

/// <summary>
/// XXP_LINEPANGPANG_V29_6_LeagueUserPetInfoToC  
/// Message Identifier - 56848890
/// </summary>
public sealed class XXP_LINEPANGPANG_V29_6_LeagueUserPetInfoToC : IMessage
{
    public const int nMsgID = 56848890;
    
    /// <summary>
    /// False after construction. It must have the same value when writing and when reading, or the
    /// reader will take the first field as an identifier, or the identifier as the first field.
    /// </summary>
    private bool bSubMessageFlag;
    public int errCode;
    public long leagueUserNo;
    public string leagueUserNick;
    /// <summary>
    /// Initialized empty so that enumeration in GetLength and Save needs no null check. Load clears
    /// it and fills it again.
    /// </summary>
    public List<XXP_TELRERO_V29_6_PetSlot> petInventory = new List<XXP_TELRERO_V29_6_PetSlot>();
    /// <summary>
    /// Created up front because Load fills this instance in place instead of assigning a new one.
    /// </summary>
    public XXP_TELRERO_V29_6_EquipPetSlot equipPetSlot = new XXP_TELRERO_V29_6_EquipPetSlot();
    public List<XXP_TELRERO_V29_6_EquipSubPetSlot_Simple> equipSubPetSlot = new List<XXP_TELRERO_V29_6_EquipSubPetSlot_Simple>();

    public XXP_LINEPANGPANG_V29_6_LeagueUserPetInfoToC()
    {
        this.bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return XXP_LINEPANGPANG_V29_6_LeagueUserPetInfoToC.nMsgID;
    }

    public override string GetName()
    {
        return "XXP_LINEPANGPANG_V29_6_LeagueUserPetInfoToC";
    }

    public override int GetLength()
    {
        int nLength = 0;
        if (!this.bSubMessageFlag)
            nLength += Serializer.GetIntLength(nMsgID);
        
        nLength += Serializer.GetIntLength(this.errCode);
        nLength += Serializer.GetLongLength(this.leagueUserNo);
        nLength += Serializer.GetStringLength(this.leagueUserNick, "utf-8");
        // The fixed 4 bytes match the raw int count that Save writes before the elements. An empty
        // list adds only these 4 bytes.
        nLength += 4; // Array size header
        foreach (IMessage petInventory in this.petInventory)
            nLength += Serializer.GetMessageLength(petInventory);
        
        nLength += Serializer.GetMessageLength(this.equipPetSlot);
        nLength += 4; // Array size header
        foreach (IMessage equipSubPetSlot in this.equipSubPetSlot)
            nLength += Serializer.GetMessageLength(equipSubPetSlot);
        
        return nLength;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!this.bSubMessageFlag)
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        
        Serializer.SaveInt(stream, this.errCode);
        Serializer.SaveLong(stream, this.leagueUserNo);
        Serializer.SaveString(stream, this.leagueUserNick, "utf-8");
        // The count is written through BinaryWriter in network byte order, not through Serializer.
        // Load mirrors this with ReadInt32 and NetworkToHostOrder.
        stream.Write(IPAddress.HostToNetworkOrder(this.petInventory.Count));
        foreach (IMessage petInventory in this.petInventory)
            Serializer.SaveMessage(stream, petInventory);
        
        Serializer.SaveMessage(stream, this.equipPetSlot);
        stream.Write(IPAddress.HostToNetworkOrder(this.equipSubPetSlot.Count));
        foreach (IMessage equipSubPetSlot in this.equipSubPetSlot)
            Serializer.SaveMessage(stream, equipSubPetSlot);
    }

    public override void Load(BinaryReader stream)
    {
        if (!this.bSubMessageFlag)
        {
            int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            // A mismatch throws before any field changes, so the object keeps its earlier
            // contents.
            if (nMessageID != nMsgID)
                throw new XDRException($"{this.GetName()}.Load() - Invalid message identifier");
        }
        
        this.errCode = Serializer.LoadInt(stream);
        this.leagueUserNo = Serializer.LoadLong(stream);
        this.leagueUserNick = Serializer.LoadString(stream, "utf-8");
        // Clearing first makes a repeated Load replace the pet list instead of adding to it.
        this.petInventory.Clear();
        int num1 = IPAddress.NetworkToHostOrder(stream.ReadInt32());
        // Runs once per counted element, creating a new PetSlot each time. A count of zero or less
        // reads nothing.
        for (int index = 0; index < num1; ++index)
        {
            XXP_TELRERO_V29_6_PetSlot petSlot = new XXP_TELRERO_V29_6_PetSlot();
            Serializer.LoadMessage(stream, petSlot);
            this.petInventory.Add(petSlot);
        }

        // Loads into the existing object, so references to equipPetSlot held elsewhere see the new
        // values.
        Serializer.LoadMessage(stream, this.equipPetSlot);
        // Cleared before its count is read, for the same reason as petInventory.
        this.equipSubPetSlot.Clear();
        int num2 = IPAddress.NetworkToHostOrder(stream.ReadInt32());
        for (int index = 0; index < num2; ++index)
        {
            XXP_TELRERO_V29_6_EquipSubPetSlot_Simple subPetSlotSimple = new XXP_TELRERO_V29_6_EquipSubPetSlot_Simple();
            Serializer.LoadMessage(stream, subPetSlotSimple);
            this.equipSubPetSlot.Add(subPetSlotSimple);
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
