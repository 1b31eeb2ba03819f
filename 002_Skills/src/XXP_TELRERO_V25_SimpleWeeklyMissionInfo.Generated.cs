/*
 * Holds a weekly mission's day of week, remaining seconds and UTF-8 title as a message that can
 * stand alone or be embedded. The three fields are sized, written and read in the same order. The
 * 4-byte big-endian ID header is included only while the sub-message flag is false. The
 * weekly-mission login reply creates one of these for its weeklyMissionInfo field.
 */
using System;
using System.IO;
using System.Net;
using XDR.Translator;

/* 
	XXP_TELRERO_V25_SimpleWeeklyMissionInfo
*/
public sealed class XXP_TELRERO_V25_SimpleWeeklyMissionInfo : XDR.IMessage
{
	#region IMessage members
	public const int nMsgID = 45346794;
	private bool bSubMessageFlag;
	public Int32 dayOfWeek;
	public UInt32 remainSec;
	public String missionTitle;

	public XXP_TELRERO_V25_SimpleWeeklyMissionInfo()
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}
	public override String GetName()
	{
		return "XXP_TELRERO_V25_SimpleWeeklyMissionInfo";
	}

	public override Int32 GetLength()
	{
		Int32 nSize = 0;
		if (!bSubMessageFlag)
			nSize += Serializer.GetIntLength(nMsgID);
		nSize += Serializer.GetIntLength(dayOfWeek);
		nSize += Serializer.GetUIntLength(remainSec);
		// The encoding name here must match the one passed to SaveString and LoadString for the
		// counted size to describe the bytes written.
		nSize += Serializer.GetStringLength(missionTitle, "utf-8");
		return nSize;
	}
	
	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
			
		Serializer.SaveInt(stream, dayOfWeek);
		Serializer.SaveUInt(stream, remainSec);
		Serializer.SaveString(stream, missionTitle, "utf-8");
	}
	
	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			Int32 nRecvMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nRecvMsgID != nMsgID)
				throw new XDR.XDRException("XXP_TELRERO_V25_SimpleWeeklyMissionInfo.Load() - Invalid message identifier");
		}
			
		dayOfWeek = Serializer.LoadInt(stream);
		remainSec = Serializer.LoadUInt(stream);
		missionTitle = Serializer.LoadString(stream, "utf-8");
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
