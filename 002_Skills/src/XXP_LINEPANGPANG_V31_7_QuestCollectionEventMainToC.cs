/*
 * Moves a quest-collection event state between public fields and an XDR stream. Save writes an
 * optional message-ID header, then errCode, four date bytes, a counted list of reward entries,
 * missionNo, a UTF-8 missionTitle and two uint point values. Load reads these back in the same
 * order. GetLength must report the bytes of exactly what Save writes, so any field added to one of
 * the three methods has to go into all three at the matching place.
 */
using System.Collections.Generic;
using System.IO;

public sealed class XXP_LINEPANGPANG_V31_7_QuestCollectionEventMainToC : XDR.IMessage
{
	public const int nMsgID = 129515482;
	/// <summary>
	/// When true, GetLength, Save and Load all skip the four-byte ID header. Both ends must agree
	/// on it: otherwise the reader takes the first field's bytes as the ID and throws unless they
	/// happen to equal nMsgID.
	/// </summary>
	private bool bSubMessageFlag;
	public int errCode;
	public byte startMon;
	public byte startDay;
	public byte endMon;
	public byte endDay;
	public byte missionNo;
	public string missionTitle;
	public uint curPoint;
	public uint goalPoint;
	/// <summary>
	/// Starts out empty rather than null, so Save and GetLength can iterate it on a fresh instance.
	/// Load refills this same list instead of replacing it.
	/// </summary>
	public List<XXP_TELRERO_V31_7_QuestCollectionRewardInfo> rewardInfo = new List<XXP_TELRERO_V31_7_QuestCollectionRewardInfo>();
	public XXP_LINEPANGPANG_V31_7_QuestCollectionEventMainToC()
	{
		bSubMessageFlag = false;
	}
	public override int GetID()
	{
		return nMsgID;
	}
	public override string GetName()
	{
		return "XXP_LINEPANGPANG_V31_7_QuestCollectionEventMainToC";
	}
	/// <summary>
	/// Adds the parts in a different order from Save, which does not matter because only the total
	/// is returned.
	/// </summary>
	public override int GetLength()
	{
		int length = 0;
		if (!bSubMessageFlag)
		{
			length += XDR.Translator.Serializer.GetIntLength(nMsgID);
		}
		length += XDR.Translator.Serializer.GetIntLength(errCode);
		length += XDR.Translator.Serializer.GetByteLength(startMon);
		length += XDR.Translator.Serializer.GetByteLength(startDay);
		length += XDR.Translator.Serializer.GetByteLength(endMon);
		length += XDR.Translator.Serializer.GetByteLength(endDay);
		// The reward count is written with BinaryWriter.Write(int), which takes four bytes. With
		// two rewards this step adds 4, and the loop then adds each entry's own length.
		length += 4;
		foreach (XDR.IMessage item in rewardInfo)
		{
			length += XDR.Translator.Serializer.GetMessageLength(item);
		}
		length += XDR.Translator.Serializer.GetByteLength(missionNo);
		length += XDR.Translator.Serializer.GetStringLength(missionTitle, "utf-8");
		length += XDR.Translator.Serializer.GetUIntLength(curPoint);
		return length + XDR.Translator.Serializer.GetUIntLength(goalPoint);
	}
	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
		}
		XDR.Translator.Serializer.SaveInt(stream, errCode);
		XDR.Translator.Serializer.SaveByte(stream, startMon);
		XDR.Translator.Serializer.SaveByte(stream, startDay);
		XDR.Translator.Serializer.SaveByte(stream, endMon);
		XDR.Translator.Serializer.SaveByte(stream, endDay);
		// The count goes out as a raw Int32 in network byte order, outside the serializer, and
		// Load reads it back the same way.
		stream.Write(System.Net.IPAddress.HostToNetworkOrder(rewardInfo.Count));
		foreach (XDR.IMessage item in rewardInfo)
		{
			XDR.Translator.Serializer.SaveMessage(stream, item);
		}
		XDR.Translator.Serializer.SaveByte(stream, missionNo);
		XDR.Translator.Serializer.SaveString(stream, missionTitle, "utf-8");
		XDR.Translator.Serializer.SaveUInt(stream, curPoint);
		XDR.Translator.Serializer.SaveUInt(stream, goalPoint);
	}
	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			// The header is converted from network order and compared with nMsgID. A mismatch
			// throws XDRException before any field is assigned.
			int msgId = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (msgId != nMsgID)
			{
				throw new XDR.XDRException("XXP_LINEPANGPANG_V31_7_QuestCollectionEventMainToC.Load() - Invalid message identifier");
			}
		}
		errCode = XDR.Translator.Serializer.LoadInt(stream);
		startMon = XDR.Translator.Serializer.LoadByte(stream);
		startDay = XDR.Translator.Serializer.LoadByte(stream);
		endMon = XDR.Translator.Serializer.LoadByte(stream);
		endDay = XDR.Translator.Serializer.LoadByte(stream);
		// Cleared first so that a second Load into the same instance does not append to the
		// rewards from the first.
		rewardInfo.Clear();
		// A count of zero or a negative value leaves the list empty, because the loop body never
		// runs.
		int count = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i = 0; i < count; i++)
		{
			XXP_TELRERO_V31_7_QuestCollectionRewardInfo info = new XXP_TELRERO_V31_7_QuestCollectionRewardInfo();
			XDR.Translator.Serializer.LoadMessage(stream, info);
			rewardInfo.Add(info);
		}
		missionNo = XDR.Translator.Serializer.LoadByte(stream);
		missionTitle = XDR.Translator.Serializer.LoadString(stream, "utf-8");
		curPoint = XDR.Translator.Serializer.LoadUInt(stream);
		goalPoint = XDR.Translator.Serializer.LoadUInt(stream);
	}
	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}
	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}
}
