/*
 * Describes one pet hatch result: a pet ID byte, a grade byte, a count and an evolvable flag. It
 * serializes through Serializer with the usual optional big-endian ID header. GetLength, Save and
 * Load all walk petIDResult, petGrade, petCount and isEvolvable in that order.
 */
using System;
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;

public sealed class XXP_TELRERO_V30_5_HatchPetResultInfo : IMessage
{
    public const int nMsgID = 12096474;

    private bool bSubMessageFlag;

    public byte petIDResult;
    public byte petGrade;
    public UInt32 petCount;
    public bool isEvolvable;

    public XXP_TELRERO_V30_5_HatchPetResultInfo()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    
    public override string GetName()
    {
        return "XXP_TELRERO_V30_5_HatchPetResultInfo";
    }

    /// <summary>
    /// Adds the header size only when standalone, then each field's Serializer size, so it equals
    /// the bytes Save produces under the same flag.
    /// </summary>
    public override int GetLength()
    {
        int nLength = 0;

        if (!bSubMessageFlag)
        {
            nLength += Serializer.GetIntLength(nMsgID);
        }

        nLength += Serializer.GetByteLength(petIDResult);
        nLength += Serializer.GetByteLength(petGrade);
        nLength += Serializer.GetUIntLength(petCount);
        nLength += Serializer.GetBooleanLength(isEvolvable);

        return nLength;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }


        // The two single-byte fields come before the 32-bit count, and Load must keep this order
        // to read them back correctly.
        Serializer.SaveByte(stream, petIDResult);
        Serializer.SaveByte(stream, petGrade);
        Serializer.SaveUInt(stream, petCount);
        Serializer.SaveBoolean(stream, isEvolvable);
    }
                
    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nMessageID != nMsgID)
            {
                // The exception stops Load before any field changes, so a mismatched stream leaves
                // the earlier values intact.
                throw new XDRException("XXP_TELRERO_V30_5_HatchPetResultInfo.Load() - Invalid message identifier");
            }
        }

        petIDResult = Serializer.LoadByte(stream);
        petGrade = Serializer.LoadByte(stream);
        petCount = Serializer.LoadUInt(stream);
        isEvolvable = Serializer.LoadBoolean(stream);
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
