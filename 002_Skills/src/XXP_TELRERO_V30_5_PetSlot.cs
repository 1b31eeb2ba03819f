/*
 * Describes one pet entry, which appears as the element type of the friend and league pet info
 * lists. It holds an ID and grade, ownership and count, an evolve target ID, a counted list of
 * material entries, several display flags and a limited quantity. GetLength, Save and Load process
 * the fields in one fixed order. The material list is written as a big-endian count followed by
 * nested messages. When the sub-message flag is false, a message ID header precedes the fields.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Net;
using XDR;
using XDR.Translator;

public sealed class XXP_TELRERO_V30_5_PetSlot : IMessage
{
    public const int nMsgID = 119761738;

    private bool bSubMessageFlag;

    public byte id;
    public byte grade;
    public bool isOwned;
    public UInt32 petCount;
    public byte evolvePetId;
    /// <summary>
    /// Each material entry is a nested message whose own Save and Load define its bytes, which are
    /// reached through Serializer.SaveMessage and LoadMessage.
    /// </summary>
    public List<XXP_TELRERO_V30_5_MaterialInfo> materialList = new List<XXP_TELRERO_V30_5_MaterialInfo>();
    public bool showNotEvolvable;
    public bool isLimited;
    public bool onSale;
    public bool isNew;
    public bool isFreqUp;
    public bool isLimitedQuantities;
    public UInt32 limitedQuantities;

    public XXP_TELRERO_V30_5_PetSlot()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    
    public override string GetName()
    {
        return "XXP_TELRERO_V30_5_PetSlot";
    }

    /// <summary>
    /// Sums the header when standalone, the Serializer sizes of the scalar fields, and 4 plus each
    /// nested material's length. For example, with an empty material list only the 4-byte count
    /// prefix is added for it.
    /// </summary>
    public override int GetLength()
    {
        int nLength = 0;

        if (!bSubMessageFlag)
        {
            nLength += Serializer.GetIntLength(nMsgID);
        }

        nLength += Serializer.GetByteLength(id);
        nLength += Serializer.GetByteLength(grade);
        nLength += Serializer.GetBooleanLength(isOwned);
        nLength += Serializer.GetUIntLength(petCount);
        nLength += Serializer.GetByteLength(evolvePetId);
        // Matches the Int32 count that Save writes ahead of materialList.
        nLength += 4;
        foreach (IMessage elem in materialList)
        {
            nLength += Serializer.GetMessageLength(elem);
        }
        nLength += Serializer.GetBooleanLength(showNotEvolvable);
        nLength += Serializer.GetBooleanLength(isLimited);
        nLength += Serializer.GetBooleanLength(onSale);
        nLength += Serializer.GetBooleanLength(isNew);
        nLength += Serializer.GetBooleanLength(isFreqUp);
        nLength += Serializer.GetBooleanLength(isLimitedQuantities);
        nLength += Serializer.GetUIntLength(limitedQuantities);

        return nLength;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }


        Serializer.SaveByte(stream, id);
        Serializer.SaveByte(stream, grade);
        Serializer.SaveBoolean(stream, isOwned);
        Serializer.SaveUInt(stream, petCount);
        Serializer.SaveByte(stream, evolvePetId);
        // The count is written before the materials, so Load can allocate that many entries.
        stream.Write(IPAddress.HostToNetworkOrder(materialList.Count));
        foreach (IMessage elem in materialList)
        {
            Serializer.SaveMessage(stream, elem);
        }
        // The six boolean flags follow the material list in this fixed order. Load assigns them
        // positionally, so reordering them on one side would swap their meanings.
        Serializer.SaveBoolean(stream, showNotEvolvable);
        Serializer.SaveBoolean(stream, isLimited);
        Serializer.SaveBoolean(stream, onSale);
        Serializer.SaveBoolean(stream, isNew);
        Serializer.SaveBoolean(stream, isFreqUp);
        Serializer.SaveBoolean(stream, isLimitedQuantities);
        Serializer.SaveUInt(stream, limitedQuantities);
    }
                
    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nMessageID != nMsgID)
            {
                throw new XDRException("XXP_TELRERO_V30_5_PetSlot.Load() - Invalid message identifier");
            }
        }

        id = Serializer.LoadByte(stream);
        grade = Serializer.LoadByte(stream);
        isOwned = Serializer.LoadBoolean(stream);
        petCount = Serializer.LoadUInt(stream);
        evolvePetId = Serializer.LoadByte(stream);
        int nNum_materialList = IPAddress.NetworkToHostOrder(stream.ReadInt32());
        // Clearing keeps a reused slot from keeping materials from an earlier load.
        materialList.Clear();
        // A zero or negative count yields no materials, because the loop is skipped.
        for (int i = 0; i < nNum_materialList; ++i )
        {
            // A new material object is made per element so that the list entries do not share
            // state.
            XXP_TELRERO_V30_5_MaterialInfo elem = new XXP_TELRERO_V30_5_MaterialInfo();
            Serializer.LoadMessage(stream, elem);
            materialList.Add(elem);
        }
        showNotEvolvable = Serializer.LoadBoolean(stream);
        isLimited = Serializer.LoadBoolean(stream);
        onSale = Serializer.LoadBoolean(stream);
        isNew = Serializer.LoadBoolean(stream);
        isFreqUp = Serializer.LoadBoolean(stream);
        isLimitedQuantities = Serializer.LoadBoolean(stream);
        // limitedQuantities is always read and written, whatever isLimitedQuantities holds, so the
        // stream layout stays fixed.
        limitedQuantities = Serializer.LoadUInt(stream);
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
