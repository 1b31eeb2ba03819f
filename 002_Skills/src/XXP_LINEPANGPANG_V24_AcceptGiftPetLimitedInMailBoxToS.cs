/*
 * Builds the request to accept a pet gift held in the mailbox: the user number, the mail's index,
 * its 64-bit mail ID, and the sending and receiving user numbers. A big-endian message ID precedes
 * the fields unless the sub-message flag is set. Save, Load and GetLength follow the same field
 * order, with the single uint placed second among the longs.
 */
using System;
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;

/// <summary>
/// 메일에 있는 펫 선물 받기
/// 
/// </summary>
public sealed class XXP_LINEPANGPANG_V24_AcceptGiftPetLimitedInMailBoxToS : XDR.IMessage
{
	public const int nMsgID = 111751786;
	bool bSubMessageFlag;
    public Int64 userNo = 0;
    /// <summary>
    /// The only 32-bit field here; it sits between userNo and mailID on the wire, so moving it
    /// shifts every later field.
    /// </summary>
    public uint mailIndex = 0;
    public Int64 mailID = 0;
    public Int64 sendUserNo = 0;
    public Int64 recvUserNo = 0;

	public XXP_LINEPANGPANG_V24_AcceptGiftPetLimitedInMailBoxToS()
	{
		bSubMessageFlag = false;
	}

    public override int GetID() 
	{
		return nMsgID;
	}
	
    public override string GetName() 
	{
		return "XXP_LINEPANGPANG_V24_AcceptGiftPetLimitedInMailBoxToS";
	}
    
    public override int GetLength()
	{
		int nLength = 0;
		if (!bSubMessageFlag)
            nLength += XDR.Translator.Serializer.GetIntLength(nMsgID);

        nLength += XDR.Translator.Serializer.GetLongLength(userNo);
        nLength += XDR.Translator.Serializer.GetUIntLength(mailIndex);
        nLength += XDR.Translator.Serializer.GetLongLength(mailID);
        nLength += XDR.Translator.Serializer.GetLongLength(sendUserNo);
        nLength += XDR.Translator.Serializer.GetLongLength(recvUserNo);

        return nLength;
    }

    public override void Save(BinaryWriter stream)
    {
		// HostToNetworkOrder turns the ID into big-endian before writing, so on a little-endian
		// host its bytes go out reversed from memory order.
		if (!bSubMessageFlag)
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));

        XDR.Translator.Serializer.SaveLong(stream, userNo);
        XDR.Translator.Serializer.SaveUInt(stream, mailIndex);
        XDR.Translator.Serializer.SaveLong(stream, mailID);
        XDR.Translator.Serializer.SaveLong(stream, sendUserNo);
        XDR.Translator.Serializer.SaveLong(stream, recvUserNo);

    }
    
    public override void Load(BinaryReader stream)
    {
		if (!bSubMessageFlag)
        {
            // Reads back the prefix written by Save and rejects any other message type with an
            // XDRException.
            int nMsgID2 = IPAddress.NetworkToHostOrder(stream.ReadInt32());

            if (nMsgID2 != nMsgID)
            {
                throw new XDRException("XXP_LINEPANGPANG_V24_AcceptGiftPetLimitedInMailBoxToS.Load() - Invalid message identifier");
            }
        }

        userNo = XDR.Translator.Serializer.LoadLong(stream);
        mailIndex = XDR.Translator.Serializer.LoadUInt(stream);
        mailID = XDR.Translator.Serializer.LoadLong(stream);
        sendUserNo = XDR.Translator.Serializer.LoadLong(stream);
        recvUserNo = XDR.Translator.Serializer.LoadLong(stream);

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
