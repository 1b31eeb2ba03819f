/*
 * Carries the reply to an immediate quest completion: an error code, an unsigned treasureKey, and
 * a nested record for the next quest. With the sub-message flag clear, the ID comes first and Load
 * rejects any other ID. The nested record follows the two integers and is counted, written and
 * read through the serializer's message calls.
 */
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;

/// <summary>
/// 즉시완료 갱신 후 결과 조회후 메일함에 넣어주고 알림
/// </summary>
public sealed class XXP_LINEPANGPANG_V25_QuestImmediateCommitToC : XDR.IMessage
{
    public const int nMsgID = 155982810;
	bool bSubMessageFlag;
    public int errCode = 0;
    public uint treasureKey = 0;
    /// <summary>
    /// Created up front so Load can fill it in place; Load passes this same object instead of
    /// assigning a new one, so references taken earlier see the loaded values.
    /// </summary>
    public XXP_LINEPANGPANG_V25_NextQuestInfo nextQestInfo = new XXP_LINEPANGPANG_V25_NextQuestInfo();

	public XXP_LINEPANGPANG_V25_QuestImmediateCommitToC()
	{
		bSubMessageFlag = false;
	}

    public override int GetID() 
	{
		return nMsgID;
	}
	
    public override string GetName() 
	{
		return "XXP_LINEPANGPANG_V25_QuestImmediateCommitToC";
	}
    
    public override int GetLength()
	{
		int nLength = 0;
		if (!bSubMessageFlag)
            nLength += XDR.Translator.Serializer.GetIntLength(nMsgID);

        nLength += XDR.Translator.Serializer.GetIntLength(errCode);
        nLength += XDR.Translator.Serializer.GetUIntLength(treasureKey);
        // The nested record is counted last, matching its place after treasureKey in Save and
        // Load.
        nLength += XDR.Translator.Serializer.GetMessageLength(nextQestInfo);

        return nLength;
    }

    public override void Save(BinaryWriter stream)
    {
		if (!bSubMessageFlag)
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));

        XDR.Translator.Serializer.SaveInt(stream, errCode);
        XDR.Translator.Serializer.SaveUInt(stream, treasureKey);
        XDR.Translator.Serializer.SaveMessage(stream, nextQestInfo);
    }
    
    public override void Load(BinaryReader stream)
    {
		if (!bSubMessageFlag)
        {
            int nMsgID2 = IPAddress.NetworkToHostOrder(stream.ReadInt32());

            if (nMsgID2 != nMsgID)
            {
                throw new XDRException("XXP_LINEPANGPANG_V25_QuestImmediateCommitToC.Load() - Invalid message identifier");
            }
        }

        errCode = XDR.Translator.Serializer.LoadInt(stream);
        treasureKey = XDR.Translator.Serializer.LoadUInt(stream);
        XDR.Translator.Serializer.LoadMessage(stream, nextQestInfo);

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
