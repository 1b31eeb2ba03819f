/*
 * Carries an error code, a remaining-seconds value and a variable-length list of friend ranking
 * records as one message. On the wire the ID comes first (unless the sub-message flag is set),
 * then errCode, remainInitSec, a big-endian 32-bit entry count, and each entry in list order. That
 * order differs from the field declaration order, so GetLength, Save and Load have to be edited
 * together.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Net;
using XDR;
using XDR.Translator;

/// <summary>
/// 친구 랭킹 리스트 조회
/// 
/// </summary>
public sealed class XXP_LINEPANGPANG_V22_FriendRankingToC : XDR.IMessage
{
	public const int nMsgID = 94891434;
	bool bSubMessageFlag;
    public int errCode = 0;
    public List<XXP_TELRERO_V22_FriendRankingInfo> friendRankingList = new List<XXP_TELRERO_V22_FriendRankingInfo>();
    public int remainInitSec = 0;

	public XXP_LINEPANGPANG_V22_FriendRankingToC()
	{
		bSubMessageFlag = false;
	}

    public override int GetID() 
	{
		return nMsgID;
	}
	
    public override string GetName() 
	{
		return "XXP_LINEPANGPANG_V22_FriendRankingToC";
	}
    
    public override int GetLength()
	{
		int nLength = 0;
		if (!bSubMessageFlag)
            nLength += XDR.Translator.Serializer.GetIntLength(nMsgID);

        nLength += XDR.Translator.Serializer.GetIntLength(errCode);
        nLength += XDR.Translator.Serializer.GetIntLength(remainInitSec);
        // Four bytes for the raw entry count that Save writes with BinaryWriter; with three
        // entries the total is the ID, the two ints, these 4 bytes and the three entry lengths.
        nLength += 4;
        foreach (IMessage msg in friendRankingList)
        {
            nLength += XDR.Translator.Serializer.GetMessageLength(msg);
        }

        return nLength;
    }

    public override void Save(BinaryWriter stream)
    {
		if (!bSubMessageFlag)
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));

        XDR.Translator.Serializer.SaveInt(stream, errCode);
        XDR.Translator.Serializer.SaveInt(stream, remainInitSec);
        // The count bypasses the serializer and is written directly in network byte order, and
        // Load reads it back the same way.
        stream.Write(IPAddress.HostToNetworkOrder(friendRankingList.Count));
        foreach (IMessage msg in friendRankingList)
        {
            XDR.Translator.Serializer.SaveMessage(stream, msg);
        }

    }
    
    public override void Load(BinaryReader stream)
    {
		if (!bSubMessageFlag)
        {
            int nMsgID2 = IPAddress.NetworkToHostOrder(stream.ReadInt32());

            if (nMsgID2 != nMsgID)
            {
                throw new XDRException("XXP_LINEPANGPANG_V22_FriendRankingToC.Load() - Invalid message identifier");
            }
        }

        errCode = XDR.Translator.Serializer.LoadInt(stream);
        remainInitSec = XDR.Translator.Serializer.LoadInt(stream);

        // Clearing first lets a reused instance be loaded again without keeping entries from an
        // earlier read.
        friendRankingList.Clear();
        // A zero or negative count leaves the list empty, because the loop body never runs.
        int friendRankingList_Size = IPAddress.NetworkToHostOrder(stream.ReadInt32());
        for (int i = 0; i < friendRankingList_Size; ++i)
        {
            // Each entry gets a fresh object, so the list holds distinct records.
            XXP_TELRERO_V22_FriendRankingInfo msg = new XXP_TELRERO_V22_FriendRankingInfo();

            XDR.Translator.Serializer.LoadMessage(stream, msg);
            friendRankingList.Add(msg);
        }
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
