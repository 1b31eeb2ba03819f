/*
 * Describes one hatched pet entry as petIDResult, petGrade, petCount, isEvolvable and
 * evolvedPetId; Save and Load write and read them in that order, and GetLength sums their sizes.
 * The hatch reply messages hold lists of these and read each one through Serializer.LoadMessage,
 * so this layout must stay in step with theirs. Like the other messages, it puts a big-endian
 * identifier first only while the sub-message flag is false.
 */
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;

public sealed class XXP_TELRERO_V31_1_HatchPetResultInfo : IMessage
{
    public const int nMsgID = 55216698;
    /// <summary>
    /// Controls whether this entry carries its own identifier; a new instance starts with false, so
    /// Load expects the identifier unless the flag is set first.
    /// </summary>
    private bool bSubMessageFlag = false;
    public byte petIDResult = 0;
    public byte petGrade = 0;
    public uint petCount = 0;
    public bool isEvolvable = false;
    public byte evolvedPetId = 0;

    public XXP_TELRERO_V31_1_HatchPetResultInfo()
    {
        this.bSubMessageFlag = false;
    }
    public override int GetID()
    {
        return nMsgID;
    }
    public override string GetName()
    {
        return "XXP_TELRERO_V31_1_HatchPetResultInfo";
    }
    public override int GetLength()
    {
        int nSize = 0;
        if (!bSubMessageFlag)
        {
            nSize += Serializer.GetIntLength(nMsgID);
        }
        nSize += Serializer.GetByteLength(petIDResult);
        nSize += Serializer.GetByteLength(petGrade);
        // petCount is the only uint here; the other fields use the byte and boolean sizes from
        // Serializer.
        nSize += Serializer.GetUIntLength(petCount);
        nSize += Serializer.GetBooleanLength(isEvolvable);
        nSize += Serializer.GetByteLength(evolvedPetId);
        return nSize;
    }
    public override void Save(BinaryWriter stream) 
    {
        if (!bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        Serializer.SaveByte(stream, petIDResult);
        Serializer.SaveByte(stream, petGrade);
        Serializer.SaveUInt(stream, petCount);
        Serializer.SaveBoolean(stream, isEvolvable);
        Serializer.SaveByte(stream, evolvedPetId);
    }
    public override void Load(BinaryReader stream) 
    {
        if (!bSubMessageFlag)
        {
            // In standalone mode, each entry starts with its own identifier, which must equal this
            // class's constant or XDRException is thrown.
            int nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nMsgID != XXP_TELRERO_V31_1_HatchPetResultInfo.nMsgID)
            {
                throw new XDRException("XXP_TELRERO_V31_1_HatchPetResultInfo.Load() - Invalid message identifier");
            }
        }
        petIDResult = Serializer.LoadByte(stream);
        petGrade = Serializer.LoadByte(stream);
        petCount = Serializer.LoadUInt(stream);
        isEvolvable = Serializer.LoadBoolean(stream);
        evolvedPetId = Serializer.LoadByte(stream);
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
