/*
 * Decodes the result of accepting a pet gift from the mailbox: an error code followed by four
 * unsigned values for the mail index, the new mail count, and the pet ID and grade given. The ID
 * prefix is written and checked only while the sub-message flag is false. Length, write and read
 * all walk errCode, mailIndex, newMailCount, rewardPetID and rewardPetGrade in that order.
 */
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;

/// <summary>
/// 메일에 있는 펫 선물 받기
/// 
/// </summary>
public sealed class XXP_LINEPANGPANG_V24_AcceptGiftPetLimitedInMailBoxToC : XDR.IMessage
{
    public const int nMsgID = 135032906;
	bool bSubMessageFlag;
    /// <summary>
    /// Signed, unlike the other four fields, and handled with the Int calls rather than the UInt
    /// ones; width and sign must match what the other side sends.
    /// </summary>
    public int errCode = 0;
    public uint mailIndex = 0;
    public uint newMailCount = 0;
    public uint rewardPetID = 0;
    public uint rewardPetGrade = 0;

	public XXP_LINEPANGPANG_V24_AcceptGiftPetLimitedInMailBoxToC()
	{
		bSubMessageFlag = false;
	}

    public override int GetID() 
	{
		return nMsgID;
	}
	
    public override string GetName() 
	{
        return "XXP_LINEPANGPANG_V24_AcceptGiftPetLimitedInMailBoxToC";
	}
    
    /// <summary>
    /// The result is the sum of the per-field lengths reported by the serializer, plus the ID's
    /// length when the ID is included.
    /// </summary>
    public override int GetLength()
	{
		int nLength = 0;
		if (!bSubMessageFlag)
            nLength += XDR.Translator.Serializer.GetIntLength(nMsgID);

        nLength += XDR.Translator.Serializer.GetIntLength(errCode);
        nLength += XDR.Translator.Serializer.GetUIntLength(mailIndex);
        nLength += XDR.Translator.Serializer.GetUIntLength(newMailCount);
        nLength += XDR.Translator.Serializer.GetUIntLength(rewardPetID);
        nLength += XDR.Translator.Serializer.GetUIntLength(rewardPetGrade);

        return nLength;
    }

    public override void Save(BinaryWriter stream)
    {
		if (!bSubMessageFlag)
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));

        XDR.Translator.Serializer.SaveInt(stream, errCode);
        XDR.Translator.Serializer.SaveUInt(stream, mailIndex);
        XDR.Translator.Serializer.SaveUInt(stream, newMailCount);
        XDR.Translator.Serializer.SaveUInt(stream, rewardPetID);
        XDR.Translator.Serializer.SaveUInt(stream, rewardPetGrade);

    }
    
    public override void Load(BinaryReader stream)
    {
		if (!bSubMessageFlag)
        {
            int nMsgID2 = IPAddress.NetworkToHostOrder(stream.ReadInt32());

            if (nMsgID2 != nMsgID)
            {
                throw new XDRException("XXP_LINEPANGPANG_V24_AcceptGiftPetLimitedInMailBoxToC.Load() - Invalid message identifier");
            }
        }

        // Fields are assigned one by one as they are read, so an exception partway through leaves
        // earlier fields updated and later ones untouched.
        errCode = XDR.Translator.Serializer.LoadInt(stream);
        mailIndex = XDR.Translator.Serializer.LoadUInt(stream);
        newMailCount = XDR.Translator.Serializer.LoadUInt(stream);
        rewardPetID = XDR.Translator.Serializer.LoadUInt(stream);
        rewardPetGrade = XDR.Translator.Serializer.LoadUInt(stream);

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
