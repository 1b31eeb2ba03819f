/*
 * Reply to the weekly-mission-and-quest login request: an error code followed by an embedded
 * weekly-mission info and an embedded quest info. Both nested objects are created along with the
 * message, so Load fills existing instances instead of allocating new ones. GetLength adds the
 * nested sizes through GetMessageLength. Save and Load pass the nested objects to Serializer in
 * the same order as the fields.
 */
using System;
using System.IO;
using System.Net;
using XDR.Translator;

/* 
	XXP_TELRERO_V25_WeeklyMissionAndQuestInfoLoginToC
*/
public sealed class XXP_TELRERO_V25_WeeklyMissionAndQuestInfoLoginToC : XDR.IMessage
{
	#region IMessage members
	public const int nMsgID = 153519738;
	private bool bSubMessageFlag;
	public Int32 errCode;
	/// <summary>
	/// Assigned here so Save, GetLength and Load do not meet a null nested message unless a caller
	/// replaces it.
	/// </summary>
	public XXP_TELRERO_V25_SimpleWeeklyMissionInfo weeklyMissionInfo = new XXP_TELRERO_V25_SimpleWeeklyMissionInfo();
	public XXP_MELVILOR_V25_SimpleQuestInfo questInfo = new XXP_MELVILOR_V25_SimpleQuestInfo();

	public XXP_TELRERO_V25_WeeklyMissionAndQuestInfoLoginToC()
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}
	public override String GetName()
	{
		return "XXP_TELRERO_V25_WeeklyMissionAndQuestInfoLoginToC";
	}

	public override Int32 GetLength()
	{
		Int32 nSize = 0;
		if (!bSubMessageFlag)
			nSize += Serializer.GetIntLength(nMsgID);
		nSize += Serializer.GetIntLength(errCode);
		nSize += Serializer.GetMessageLength(weeklyMissionInfo);
		nSize += Serializer.GetMessageLength(questInfo);
		return nSize;
	}
	
	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
			
		Serializer.SaveInt(stream, errCode);
		Serializer.SaveMessage(stream, weeklyMissionInfo);
		Serializer.SaveMessage(stream, questInfo);
	}
	
	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			Int32 nRecvMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nRecvMsgID != nMsgID)
				throw new XDR.XDRException("XXP_TELRERO_V25_WeeklyMissionAndQuestInfoLoginToC.Load() - Invalid message identifier");
		}
			
		errCode = Serializer.LoadInt(stream);
		// The nested messages are read in the order Save writes them; swapping either pair would
		// misread the bytes.
		Serializer.LoadMessage(stream, weeklyMissionInfo);
		Serializer.LoadMessage(stream, questInfo);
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
