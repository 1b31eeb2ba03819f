/*
 * Carries the outcome of hatching a pet: a byte pet ID, a byte grade, a duplicate flag and an
 * unsigned score bonus. The message ID leads unless the sub-message flag is set. GetLength, Save
 * and Load each handle the four fields in the same order.
 */
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;

/// <summary>
/// 알 부화 결과 정보
/// 
/// </summary>
public sealed class XXP_LINEPANGPANG_V25_HatchPetResultInfo : XDR.IMessage
{
	public const int nMsgID = 192572058;
	bool bSubMessageFlag;
    /// <summary>
    /// Byte-sized, so values range from 0 to 255; a wider value would need a different serializer
    /// call and would change the layout.
    /// </summary>
    public byte petIDResult = 0;
    public byte petGrade = 0;
    /// <summary>
    /// Sent as a boolean between the grade and the bonus.
    /// </summary>
    public bool isDup = false;
    public uint rewardScoreBonus = 0;

	public XXP_LINEPANGPANG_V25_HatchPetResultInfo()
	{
		bSubMessageFlag = false;
	}

    public override int GetID() 
	{
		return nMsgID;
	}
	
    public override string GetName() 
	{
		return "XXP_LINEPANGPANG_V25_HatchPetResultInfo";
	}
    
    public override int GetLength()
	{
		int nLength = 0;
		if (!bSubMessageFlag)
            nLength += XDR.Translator.Serializer.GetIntLength(nMsgID);

        nLength += XDR.Translator.Serializer.GetByteLength(petIDResult);
        nLength += XDR.Translator.Serializer.GetByteLength(petGrade);
        nLength += XDR.Translator.Serializer.GetBooleanLength(isDup);
        nLength += XDR.Translator.Serializer.GetUIntLength(rewardScoreBonus);

        return nLength;
    }

    public override void Save(BinaryWriter stream)
    {
		if (!bSubMessageFlag)
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));

        XDR.Translator.Serializer.SaveByte(stream, petIDResult);
        XDR.Translator.Serializer.SaveByte(stream, petGrade);
        XDR.Translator.Serializer.SaveBoolean(stream, isDup);
        XDR.Translator.Serializer.SaveUInt(stream, rewardScoreBonus);

    }
    
    public override void Load(BinaryReader stream)
    {
		if (!bSubMessageFlag)
        {
            int nMsgID2 = IPAddress.NetworkToHostOrder(stream.ReadInt32());

            if (nMsgID2 != nMsgID)
            {
                throw new XDRException("XXP_LINEPANGPANG_V25_HatchPetResultInfo.Load() - Invalid message identifier");
            }
        }

        // Values are read back in the order written, so swapping petIDResult and petGrade in only
        // one method would silently exchange them.
        petIDResult = XDR.Translator.Serializer.LoadByte(stream);
        petGrade = XDR.Translator.Serializer.LoadByte(stream);
        isDup = XDR.Translator.Serializer.LoadBoolean(stream);
        rewardScoreBonus = XDR.Translator.Serializer.LoadUInt(stream);

    }

    public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}
};
