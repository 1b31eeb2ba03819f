/*
 * Builds the request to complete a quest at once, identified by a 64-bit user number and an
 * unsigned quest number. The message ID is prepended in big-endian order unless the sub-message
 * flag is set, and Load verifies it before reading the two fields. GetLength, Save and Load list
 * the fields in the same order.
 */
using System;
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;

/// <summary>
/// "즉시완료" 처리
/// USER_NO와 QUEST_NO로 등록된 퀘스트를 완료 처리
/// 
/// </summary>
public sealed class XXP_LINEPANGPANG_V25_QuestImmediateCommitToS : XDR.IMessage
{
	public const int nMsgID = 209828026;
	bool bSubMessageFlag;
    public Int64 userNo = 0;
    /// <summary>
    /// An unsigned 32-bit value, so quest numbers run from 0 to 4294967295.
    /// </summary>
    public uint questNo = 0;

	public XXP_LINEPANGPANG_V25_QuestImmediateCommitToS()
	{
		bSubMessageFlag = false;
	}

    public override int GetID() 
	{
		return nMsgID;
	}
	
    public override string GetName() 
	{
		return "XXP_LINEPANGPANG_V25_QuestImmediateCommitToS";
	}
    
    public override int GetLength()
	{
		int nLength = 0;
		if (!bSubMessageFlag)
            nLength += XDR.Translator.Serializer.GetIntLength(nMsgID);

        nLength += XDR.Translator.Serializer.GetLongLength(userNo);
        nLength += XDR.Translator.Serializer.GetUIntLength(questNo);

        return nLength;
    }

    public override void Save(BinaryWriter stream)
    {
		if (!bSubMessageFlag)
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));

        XDR.Translator.Serializer.SaveLong(stream, userNo);
        XDR.Translator.Serializer.SaveUInt(stream, questNo);

    }
    
    public override void Load(BinaryReader stream)
    {
		if (!bSubMessageFlag)
        {
            // Undoes the network-order conversion that Save applied, so the comparison sees the ID
            // as it was before writing.
            int nMsgID2 = IPAddress.NetworkToHostOrder(stream.ReadInt32());

            if (nMsgID2 != nMsgID)
            {
                throw new XDRException("XXP_LINEPANGPANG_V25_QuestImmediateCommitToS.Load() - Invalid message identifier");
            }
        }

        userNo = XDR.Translator.Serializer.LoadLong(stream);
        questNo = XDR.Translator.Serializer.LoadUInt(stream);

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
