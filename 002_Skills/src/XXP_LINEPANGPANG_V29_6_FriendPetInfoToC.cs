/*
 * Builds, writes and reads one message with these parts: an error code, a friend's user number and
 * nickname, a list of pet slots, one equipped pet slot and a list of simple sub-pet slots.
 * GetLength, Save and Load visit these fields in the same order, so a field added or moved in one
 * of them must be changed the same way in the other two. The private sub-message flag controls all
 * three methods. When it is false, a 32-bit message identifier comes first and Load rejects any
 * other identifier. When it is true, that prefix is left out on both sides.
 */
using System.Collections.Generic;
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;

/// <summary>
/// XXP_LINEPANGPANG_V29_6_FriendPetInfoToC   
/// Message Identifier - 86039738
/// </summary>
public sealed class XXP_LINEPANGPANG_V29_6_FriendPetInfoToC : IMessage
{
    public const int nMsgID = 86039738;
    
    /// <summary>
    /// False after construction. The writer and the reader must agree on this value, because it
    /// decides whether the 4-byte identifier prefix is present.
    /// </summary>
    private bool bSubMessageFlag;
    public int errCode;
    public long friendUserNo;
    public string friendUserNick;
    /// <summary>
    /// Starts as an empty list, not null, so GetLength and Save can enumerate it without a check.
    /// Load clears it and fills it again.
    /// </summary>
    public List<XXP_TELRERO_V29_6_PetSlot> petInventory = new List<XXP_TELRERO_V29_6_PetSlot>();
    /// <summary>
    /// Created ahead of time because Load reads into this existing object rather than replacing it.
    /// </summary>
    public XXP_TELRERO_V29_6_EquipPetSlot equipPetSlot = new XXP_TELRERO_V29_6_EquipPetSlot();
    public List<XXP_TELRERO_V29_6_EquipSubPetSlot_Simple> equipSubPetSlot = new List<XXP_TELRERO_V29_6_EquipSubPetSlot_Simple>();

    public XXP_LINEPANGPANG_V29_6_FriendPetInfoToC()
    {
        this.bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return XXP_LINEPANGPANG_V29_6_FriendPetInfoToC.nMsgID;
    }

    public override string GetName()
    {
        return "XXP_LINEPANGPANG_V29_6_FriendPetInfoToC";
    }

    public override int GetLength()
    {
        int nLength = 0;
        if (!this.bSubMessageFlag)
            nLength += Serializer.GetIntLength(nMsgID);
        
        nLength += Serializer.GetIntLength(this.errCode);
        nLength += Serializer.GetLongLength(this.friendUserNo);
        nLength += Serializer.GetStringLength(this.friendUserNick, "utf-8");
        // Matches the 32-bit element count that Save writes before the list. An empty list adds
        // only these 4 bytes. A list of 2 pets adds 4 plus two GetMessageLength results.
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
        Serializer.SaveLong(stream, this.friendUserNo);
        Serializer.SaveString(stream, this.friendUserNick, "utf-8");
        // The count is written straight through BinaryWriter in network byte order, not through
        // Serializer. Load reads it back the same way before the elements.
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
            // A mismatch throws before any field is assigned, so the fields keep the values they
            // had before the call.
            if (nMessageID != nMsgID)
                throw new XDRException($"{this.GetName()}.Load() - Invalid message identifier");
        }
        
        this.errCode = Serializer.LoadInt(stream);
        this.friendUserNo = Serializer.LoadLong(stream);
        this.friendUserNick = Serializer.LoadString(stream, "utf-8");
        // Clearing first means that a second Load on the same instance replaces the pet list
        // rather than adding to it.
        this.petInventory.Clear();
        int num1 = IPAddress.NetworkToHostOrder(stream.ReadInt32());
        // A count of zero or less reads no elements. Each element is a new PetSlot filled by
        // Serializer.LoadMessage.
        for (int index = 0; index < num1; ++index)
        {
            XXP_TELRERO_V29_6_PetSlot petSlot = new XXP_TELRERO_V29_6_PetSlot();
            Serializer.LoadMessage(stream, petSlot);
            this.petInventory.Add(petSlot);
        }

        // Fills the existing equipPetSlot object, so other holders of that reference see the newly
        // loaded values.
        Serializer.LoadMessage(stream, this.equipPetSlot);
        // Cleared for the same reason as petInventory, before the second count is read.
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
