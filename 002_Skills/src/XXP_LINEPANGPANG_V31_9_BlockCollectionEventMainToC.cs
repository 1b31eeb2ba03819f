/*
 * Moves a block-collection event state between public fields and an XDR stream. Save writes the
 * optional ID header, errCode, four date bytes, isExchangeDay, collectionCount, curSeq and finally
 * a counted list of reward entries. Load reads them back in exactly that order. GetLength follows
 * the same sequence, so a new field must be placed at the same position in all three methods or
 * every later byte is misread.
 */
using System.Collections.Generic;
using System.IO;

public sealed class XXP_LINEPANGPANG_V31_9_BlockCollectionEventMainToC : XDR.IMessage
{
	public const int nMsgID = 153919610;
	/// <summary>
	/// When set, the ID header is left out of the length, the write and the read, so this message
	/// can be read or written without its own four-byte ID header. Both sides must set it the same
	/// way.
	/// </summary>
	private bool bSubMessageFlag;
	public int errCode;
	public byte startMon;
	public byte startDay;
	public byte endMon;
	public byte endDay;
	public bool isExchangeDay;
	public uint collectionCount;
	public byte curSeq;
	/// <summary>
	/// Starts out empty so a fresh instance can be measured and saved without a null check. Load
	/// clears and refills this same list.
	/// </summary>
	public List<XXL_TELRERO_V31_6_BlockCollectionEventRewardInfo> vecRewardInfo = new List<XXL_TELRERO_V31_6_BlockCollectionEventRewardInfo>();
	public XXP_LINEPANGPANG_V31_9_BlockCollectionEventMainToC()
	{
		bSubMessageFlag = false;
	}
	public override int GetID()
	{
		return nMsgID;
	}
	public override string GetName()
	{
		return "XXP_LINEPANGPANG_V31_9_BlockCollectionEventMainToC";
	}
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
		length += XDR.Translator.Serializer.GetBooleanLength(isExchangeDay);
		length += XDR.Translator.Serializer.GetUIntLength(collectionCount);
		length += XDR.Translator.Serializer.GetByteLength(curSeq);
		// Four bytes for the Int32 count that Save writes with BinaryWriter.Write. With three
		// rewards the total grows by 4 plus the three entry lengths.
		length += 4;
		foreach (XDR.IMessage item in vecRewardInfo)
		{
			length += XDR.Translator.Serializer.GetMessageLength(item);
		}
		return length;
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
		XDR.Translator.Serializer.SaveBoolean(stream, isExchangeDay);
		XDR.Translator.Serializer.SaveUInt(stream, collectionCount);
		XDR.Translator.Serializer.SaveByte(stream, curSeq);
		// The count is written as a raw Int32 in network byte order, outside the serializer, and
		// Load reads it back the same way.
		stream.Write(System.Net.IPAddress.HostToNetworkOrder(vecRewardInfo.Count));
		foreach (XDR.IMessage item in vecRewardInfo)
		{
			XDR.Translator.Serializer.SaveMessage(stream, item);
		}
	}
	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int msgId = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (msgId != nMsgID)
			{
				// Thrown before any field is assigned, so a mismatched ID leaves the earlier
				// values in place.
				throw new XDR.XDRException("XXP_LINEPANGPANG_V31_9_BlockCollectionEventMainToC.Load() - Invalid message identifier");
			}
		}
		errCode = XDR.Translator.Serializer.LoadInt(stream);
		startMon = XDR.Translator.Serializer.LoadByte(stream);
		startDay = XDR.Translator.Serializer.LoadByte(stream);
		endMon = XDR.Translator.Serializer.LoadByte(stream);
		endDay = XDR.Translator.Serializer.LoadByte(stream);
		isExchangeDay = XDR.Translator.Serializer.LoadBoolean(stream);
		collectionCount = XDR.Translator.Serializer.LoadUInt(stream);
		curSeq = XDR.Translator.Serializer.LoadByte(stream);
		// Cleared first so that reloading into the same object does not append to the old rewards.
		vecRewardInfo.Clear();
		// A count of zero or a negative value leaves the list empty, since the loop body never
		// runs.
		int count = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i = 0; i < count; i++)
		{
			XXL_TELRERO_V31_6_BlockCollectionEventRewardInfo info = new XXL_TELRERO_V31_6_BlockCollectionEventRewardInfo();
			XDR.Translator.Serializer.LoadMessage(stream, info);
			vecRewardInfo.Add(info);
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
}
