/*
 * Builds the request for a friend ranking list: a 64-bit user number, a single-mode flag and an
 * unsigned ranking offset, preceded by the message ID unless the sub-message flag is set. Save
 * writes and Load reads the three fields in that exact order, and GetLength sums the same three,
 * so all three methods change together.
 */
using System;
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;

/// <summary>
/// 친구 랭킹 리스트 조회
/// 
/// </summary>
public sealed class XXP_LINEPANGPANG_V22_FriendRankingToS : XDR.IMessage
{
	public const int nMsgID = 86609578;
	bool bSubMessageFlag;
    public Int64 userNo = 0;
    public bool isSingleMode = false;
    /// <summary>
    /// Unsigned, so the offset cannot go below zero; when left unset it is sent as 0.
    /// </summary>
    public uint rankingOffset = 0;

	public XXP_LINEPANGPANG_V22_FriendRankingToS()
	{
		bSubMessageFlag = false;
	}

    public override int GetID() 
	{
		return nMsgID;
	}
	
    public override string GetName() 
	{
		return "XXP_LINEPANGPANG_V22_FriendRankingToS";
	}
    
    public override int GetLength()
	{
		int nLength = 0;
		if (!bSubMessageFlag)
            nLength += XDR.Translator.Serializer.GetIntLength(nMsgID);

        nLength += XDR.Translator.Serializer.GetLongLength(userNo);
        nLength += XDR.Translator.Serializer.GetBooleanLength(isSingleMode);
        nLength += XDR.Translator.Serializer.GetUIntLength(rankingOffset);

        return nLength;
    }

    public override void Save(BinaryWriter stream)
    {
		if (!bSubMessageFlag)
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));

        XDR.Translator.Serializer.SaveLong(stream, userNo);
        XDR.Translator.Serializer.SaveBoolean(stream, isSingleMode);
        XDR.Translator.Serializer.SaveUInt(stream, rankingOffset);

    }
    
    public override void Load(BinaryReader stream)
    {
		if (!bSubMessageFlag)
        {
            int nMsgID2 = IPAddress.NetworkToHostOrder(stream.ReadInt32());

            // A wrong ID throws XDRException and the three fields keep their earlier values.
            if (nMsgID2 != nMsgID)
            {
                throw new XDRException("XXP_LINEPANGPANG_V22_FriendRankingToS.Load() - Invalid message identifier");
            }
        }

        userNo = XDR.Translator.Serializer.LoadLong(stream);
        isSingleMode = XDR.Translator.Serializer.LoadBoolean(stream);
        rankingOffset = XDR.Translator.Serializer.LoadUInt(stream);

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
