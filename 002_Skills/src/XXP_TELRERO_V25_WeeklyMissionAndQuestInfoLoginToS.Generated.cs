/*
 * Requests weekly mission and quest info at login, sending a signed 64-bit user number after the
 * optional 4-byte big-endian message ID. Size, write and read all cover the same field in the same
 * order.
 */
using System;
using System.IO;
using System.Net;
using XDR.Translator;

/* 
	XXP_TELRERO_V25_WeeklyMissionAndQuestInfoLoginToS
*/
public sealed class XXP_TELRERO_V25_WeeklyMissionAndQuestInfoLoginToS : XDR.IMessage
{
	#region IMessage members
	public const int nMsgID = 186478874;
	private bool bSubMessageFlag;
	public Int64 userNo;

	public XXP_TELRERO_V25_WeeklyMissionAndQuestInfoLoginToS()
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}
	public override String GetName()
	{
		return "XXP_TELRERO_V25_WeeklyMissionAndQuestInfoLoginToS";
	}

	public override Int32 GetLength()
	{
		Int32 nSize = 0;
		if (!bSubMessageFlag)
			nSize += Serializer.GetIntLength(nMsgID);
		nSize += Serializer.GetLongLength(userNo);
		return nSize;
	}
	
	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
			
		Serializer.SaveLong(stream, userNo);
	}
	
	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			// The ID is read as a raw Int32 and converted from network order before the
			// comparison; a mismatch throws XDRException and leaves userNo unread.
			Int32 nRecvMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nRecvMsgID != nMsgID)
				throw new XDR.XDRException("XXP_TELRERO_V25_WeeklyMissionAndQuestInfoLoginToS.Load() - Invalid message identifier");
		}
			
		userNo = Serializer.LoadLong(stream);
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
