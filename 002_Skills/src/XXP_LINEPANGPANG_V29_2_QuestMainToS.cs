/*
 * Builds a request holding only a 64-bit user number, preceded by the message ID unless the
 * sub-message flag is set.
 */
using System;
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;

/// <summary>
/// 무한모드퀘스트 보기
/// 
/// </summary>
public sealed class XXP_LINEPANGPANG_V29_2_QuestMainToS : XDR.IMessage
{
	public const int nMsgID = 65657706;
	/// <summary>
	/// The constructor sets this to false; setting it drops the ID from length, write and read
	/// alike, leaving only userNo.
	/// </summary>
	bool bSubMessageFlag;
    public Int64 userNo = 0;

	public XXP_LINEPANGPANG_V29_2_QuestMainToS()
	{
		bSubMessageFlag = false;
	}

    public override int GetID() 
	{
		return nMsgID;
	}
	
    public override string GetName() 
	{
		return "XXP_LINEPANGPANG_V29_2_QuestMainToS";
	}
    
    public override int GetLength()
	{
		int nLength = 0;
		if (!bSubMessageFlag)
            nLength += XDR.Translator.Serializer.GetIntLength(nMsgID);

        // With the flag clear the length is the ID's length plus userNo's; with it set, only
        // userNo's.
        nLength += XDR.Translator.Serializer.GetLongLength(userNo);

        return nLength;
    }

    public override void Save(BinaryWriter stream)
    {
		if (!bSubMessageFlag)
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));

        XDR.Translator.Serializer.SaveLong(stream, userNo);

    }
    
    public override void Load(BinaryReader stream)
    {
		if (!bSubMessageFlag)
        {
            int nMsgID2 = IPAddress.NetworkToHostOrder(stream.ReadInt32());

            // A mismatched ID throws before userNo is read, so userNo keeps its previous value.
            if (nMsgID2 != nMsgID)
            {
                throw new XDRException("XXP_LINEPANGPANG_V29_2_QuestMainToS.Load() - Invalid message identifier");
            }
        }

        userNo = XDR.Translator.Serializer.LoadLong(stream);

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
