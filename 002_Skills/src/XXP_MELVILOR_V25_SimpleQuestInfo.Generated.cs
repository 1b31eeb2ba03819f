/*
 * Carries a quest's number, title, goal count and current count as one XDR message. GetLength,
 * Save and Load walk the same four fields in the same order, so the byte count, the writer and the
 * reader stay in step. A 4-byte big-endian message ID comes before the fields only while the
 * sub-message flag is false. The weekly-mission login reply embeds one of these as its questInfo
 * field.
 */
using System;
using System.IO;
using System.Net;
using XDR.Translator;

/* 
	XXP_MELVILOR_V25_SimpleQuestInfo
*/
public sealed class XXP_MELVILOR_V25_SimpleQuestInfo : XDR.IMessage
{
	#region IMessage members
	/// <summary>
	/// Identifier written ahead of the fields and checked on Load; a stream carrying any other
	/// value makes Load throw.
	/// </summary>
	public const int nMsgID = 31212234;
	private bool bSubMessageFlag;
	public UInt32 questNo;
	public String questTitle;
	public UInt32 goalCount;
	public UInt32 curCount;

	public XXP_MELVILOR_V25_SimpleQuestInfo()
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}
	public override String GetName()
	{
		return "XXP_MELVILOR_V25_SimpleQuestInfo";
	}

	public override Int32 GetLength()
	{
		Int32 nSize = 0;
		if (!bSubMessageFlag)
			nSize += Serializer.GetIntLength(nMsgID);
		nSize += Serializer.GetUIntLength(questNo);
		nSize += Serializer.GetStringLength(questTitle, "utf-8");
		nSize += Serializer.GetUIntLength(goalCount);
		nSize += Serializer.GetUIntLength(curCount);
		return nSize;
	}
	
	public override void Save(BinaryWriter stream)
	{
		// Writes the ID through BinaryWriter directly in big-endian order; Load reads it back with
		// ReadInt32 and NetworkToHostOrder before comparing.
		if (!bSubMessageFlag)
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
			
		Serializer.SaveUInt(stream, questNo);
		Serializer.SaveString(stream, questTitle, "utf-8");
		Serializer.SaveUInt(stream, goalCount);
		Serializer.SaveUInt(stream, curCount);
	}
	
	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			Int32 nRecvMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nRecvMsgID != nMsgID)
				throw new XDR.XDRException("XXP_MELVILOR_V25_SimpleQuestInfo.Load() - Invalid message identifier");
		}
			
		questNo = Serializer.LoadUInt(stream);
		questTitle = Serializer.LoadString(stream, "utf-8");
		goalCount = Serializer.LoadUInt(stream);
		curCount = Serializer.LoadUInt(stream);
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
