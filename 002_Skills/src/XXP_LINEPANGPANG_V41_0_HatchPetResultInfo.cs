/*
 * Converts a fixed record of five scalar fields to and from a binary stream through the Serializer
 * helpers, optionally preceded by the message ID. The record has no lists, so its layout has no
 * counts. The silver cash and coin replies in this set create a fresh instance of it for each list
 * entry in their Load loops.
 */
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;

/// <summary>
/// XXP_LINEPANGPANG_V41_0_HatchPetResultInfo
/// </summary>
public sealed class XXP_LINEPANGPANG_V41_0_HatchPetResultInfo : IMessage
{
    public XXP_LINEPANGPANG_V41_0_HatchPetResultInfo()
    {
        this.bSubMessageFlag = false;
    }

    /// <summary>
    /// When true, the ID is left out of the length, the output and the input alike. The constructor
    /// sets it to false, so a fresh instance expects the ID in front.
    /// </summary>
    private bool bSubMessageFlag;

    public ushort petIDResult;

    public byte petGrade;

    public uint petCount;

    public bool isEvolvable;

    public ushort evolvedPetId;

    public const int nMsgID = 0xD8DE18A;
 #region IMessage Members
    public override int GetID()
    {
        return nMsgID; 
    }

    public override string GetName()
    {
        return "XXP_LINEPANGPANG_V41_0_HatchPetResultInfo";
    }

    public override int GetLength()
    {
        int nLength = 0;
        
        if (!bSubMessageFlag)
        {
            // Message ID : int 32byte
            nLength += Serializer.GetIntLength(nMsgID);
        }
        
        // Each length term here matches one Save call and one Load call in the same position.
        // Adding a field means adding it at the same place in all three methods.
        nLength += Serializer.GetUShortLength(petIDResult);
        
        nLength += Serializer.GetByteLength(petGrade);
        
        nLength += Serializer.GetUIntLength(petCount);
        
        nLength += Serializer.GetBooleanLength(isEvolvable);
        
        nLength += Serializer.GetUShortLength(evolvedPetId);
        
        return nLength;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
            // Message ID : int 32byte
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        
        Serializer.SaveUShort(stream, petIDResult);

        Serializer.SaveByte(stream, petGrade);

        Serializer.SaveUInt(stream, petCount);

        Serializer.SaveBoolean(stream, isEvolvable);

        Serializer.SaveUShort(stream, evolvedPetId);
    }

    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            // Message ID : int 32byte
            int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nMessageID != nMsgID)
            {
                throw new XDRException("XXP_LINEPANGPANG_V41_0_HatchPetResultInfo.Load() - Invalid message identifier");
            }
        }
        
        // Fields are read in exactly the order Save writes them. Reading evolvedPetId before
        // isEvolvable, for instance, would shift every later read onto the wrong bytes.
        petIDResult = Serializer.LoadUShort(stream);
        
        petGrade = Serializer.LoadByte(stream);
        
        petCount = Serializer.LoadUInt(stream);
        
        isEvolvable = Serializer.LoadBoolean(stream);
        
        evolvedPetId = Serializer.LoadUShort(stream);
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
