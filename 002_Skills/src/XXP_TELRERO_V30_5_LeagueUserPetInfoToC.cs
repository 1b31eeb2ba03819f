/*
 * Carries a league user's pet data to the client and mirrors the friend pet info layout with
 * league-specific identifiers. The layout is: error code, user number, UTF-8 nickname, a counted
 * list of pet slots, one equipped pet slot, and a counted list of equipped sub-pet slots. Nested
 * slots use Serializer's message helpers, so their inner bytes come from their own Save and Load.
 * An optional big-endian message ID leads the stream unless the sub-message flag is set.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Net;
using XDR;
using XDR.Translator;

public sealed class XXP_TELRERO_V30_5_LeagueUserPetInfoToC : IMessage
{
    public const int nMsgID = 247169882;

    private bool bSubMessageFlag;

    public int errCode;
    public Int64 leagueUserNo;
    public string leagueUserNick;
    public List<XXP_TELRERO_V30_5_PetSlot> petInventory = new List<XXP_TELRERO_V30_5_PetSlot>();
    /// <summary>
    /// Created at construction, so Load writes into an existing object instead of allocating a new
    /// one.
    /// </summary>
    public XXP_TELRERO_V29_6_EquipPetSlot equipPetSlot = new XXP_TELRERO_V29_6_EquipPetSlot();
    public List<XXP_TELRERO_V29_6_EquipSubPetSlot_Simple> equipSubPetSlot = new List<XXP_TELRERO_V29_6_EquipSubPetSlot_Simple>();

    public XXP_TELRERO_V30_5_LeagueUserPetInfoToC()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    
    public override string GetName()
    {
        return "XXP_TELRERO_V30_5_LeagueUserPetInfoToC";
    }

    public override int GetLength()
    {
        int nLength = 0;

        if (!bSubMessageFlag)
        {
            nLength += Serializer.GetIntLength(nMsgID);
        }

        nLength += Serializer.GetIntLength(errCode);
        nLength += Serializer.GetLongLength(leagueUserNo);
        // The UTF-8 encoding named here must stay the same as in SaveString and LoadString, or the
        // computed size and the written bytes diverge.
        nLength += Serializer.GetStringLength(leagueUserNick, "utf-8");
        // Adds four bytes for the Int32 count that prefixes petInventory in Save.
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
        Serializer.SaveLong(stream, leagueUserNo);
        Serializer.SaveString(stream, leagueUserNick, "utf-8");
        // Network byte order makes the count big-endian, which is what Load expects when it
        // reverses it with NetworkToHostOrder.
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
                throw new XDRException("XXP_TELRERO_V30_5_LeagueUserPetInfoToC.Load() - Invalid message identifier");
            }
        }

        errCode = Serializer.LoadInt(stream);
        leagueUserNo = Serializer.LoadLong(stream);
        leagueUserNick = Serializer.LoadString(stream, "utf-8");
        int nNum_petInventory = IPAddress.NetworkToHostOrder(stream.ReadInt32());
        // Clearing first means each Load replaces the list rather than appending to it.
        petInventory.Clear();
        for (int i = 0; i < nNum_petInventory; ++i )
        {
            // Each slot is a new instance filled by Serializer.LoadMessage before it is added.
            XXP_TELRERO_V30_5_PetSlot elem = new XXP_TELRERO_V30_5_PetSlot();
            Serializer.LoadMessage(stream, elem);
            petInventory.Add(elem);
        }
        // The equipped slot is read between the two lists, in the position Save writes it.
        Serializer.LoadMessage(stream, equipPetSlot);
        int nNum_equipSubPetSlot = IPAddress.NetworkToHostOrder(stream.ReadInt32());
        // A count of zero or less leaves this list empty.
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
