/*
 * Carries a friend's pet data to the client: an error code, the friend's number and nickname, an
 * owned-pet list, one equipped pet slot and a list of equipped sub-pet slots. Nested slot types
 * are handled through Serializer's message helpers, so their own Save and Load decide their inner
 * layout. GetLength, Save and Load visit fields in one order. Each list gets a four-byte
 * big-endian count prefix. The optional message ID header is governed by the sub-message flag.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Net;
using XDR;
using XDR.Translator;

public sealed class XXP_TELRERO_V30_5_FriendPetInfoToC : IMessage
{
    public const int nMsgID = 237885706;

    private bool bSubMessageFlag;

    public int errCode;
    public Int64 friendUserNo;
    public string friendUserNick;
    /// <summary>
    /// Each element is its own message and is serialized through Serializer.SaveMessage and
    /// LoadMessage.
    /// </summary>
    public List<XXP_TELRERO_V30_5_PetSlot> petInventory = new List<XXP_TELRERO_V30_5_PetSlot>();
    /// <summary>
    /// The field initializer supplies an instance, and Load fills that instance in place rather
    /// than replacing it.
    /// </summary>
    public XXP_TELRERO_V29_6_EquipPetSlot equipPetSlot = new XXP_TELRERO_V29_6_EquipPetSlot();
    public List<XXP_TELRERO_V29_6_EquipSubPetSlot_Simple> equipSubPetSlot = new List<XXP_TELRERO_V29_6_EquipSubPetSlot_Simple>();

    public XXP_TELRERO_V30_5_FriendPetInfoToC()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    
    public override string GetName()
    {
        return "XXP_TELRERO_V30_5_FriendPetInfoToC";
    }

    public override int GetLength()
    {
        int nLength = 0;

        if (!bSubMessageFlag)
        {
            nLength += Serializer.GetIntLength(nMsgID);
        }

        nLength += Serializer.GetIntLength(errCode);
        nLength += Serializer.GetLongLength(friendUserNo);
        // The nickname is sized with UTF-8 encoding, which must match the encoding passed to
        // SaveString and LoadString.
        nLength += Serializer.GetStringLength(friendUserNick, "utf-8");
        // Accounts for the Int32 element count that Save writes before petInventory.
        nLength += 4;
        foreach (IMessage elem in petInventory)
        {
            nLength += Serializer.GetMessageLength(elem);
        }
        nLength += Serializer.GetMessageLength(equipPetSlot);
        nLength += 4;
        foreach (IMessage elem in equipSubPetSlot)
        {
            nLength += Serializer.GetMessageLength(elem);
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
        Serializer.SaveLong(stream, friendUserNo);
        Serializer.SaveString(stream, friendUserNick, "utf-8");
        // The count precedes the nested messages so that Load knows how many slots to construct.
        stream.Write(IPAddress.HostToNetworkOrder(petInventory.Count));
        foreach (IMessage elem in petInventory)
        {
            Serializer.SaveMessage(stream, elem);
        }
        Serializer.SaveMessage(stream, equipPetSlot);
        stream.Write(IPAddress.HostToNetworkOrder(equipSubPetSlot.Count));
        foreach (IMessage elem in equipSubPetSlot)
        {
            Serializer.SaveMessage(stream, elem);
        }
    }
                
    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nMessageID != nMsgID)
            {
                throw new XDRException("XXP_TELRERO_V30_5_FriendPetInfoToC.Load() - Invalid message identifier");
            }
        }

        errCode = Serializer.LoadInt(stream);
        friendUserNo = Serializer.LoadLong(stream);
        friendUserNick = Serializer.LoadString(stream, "utf-8");
        int nNum_petInventory = IPAddress.NetworkToHostOrder(stream.ReadInt32());
        // Clearing before refilling keeps a reused instance from keeping slots from an earlier
        // load.
        petInventory.Clear();
        for (int i = 0; i < nNum_petInventory; ++i )
        {
            // A fresh slot is created for each element, so the list entries are distinct objects.
            XXP_TELRERO_V30_5_PetSlot elem = new XXP_TELRERO_V30_5_PetSlot();
            Serializer.LoadMessage(stream, elem);
            petInventory.Add(elem);
        }
        // The single equipped slot sits between the two lists in the stream. Moving it in one
        // method but not the others would misalign every field after it.
        Serializer.LoadMessage(stream, equipPetSlot);
        // A zero or negative count produces an empty sub-pet list, because the loop does not run.
        int nNum_equipSubPetSlot = IPAddress.NetworkToHostOrder(stream.ReadInt32());
        equipSubPetSlot.Clear();
        for (int i = 0; i < nNum_equipSubPetSlot; ++i )
        {
            XXP_TELRERO_V29_6_EquipSubPetSlot_Simple elem = new XXP_TELRERO_V29_6_EquipSubPetSlot_Simple();
            Serializer.LoadMessage(stream, elem);
            equipSubPetSlot.Add(elem);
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
