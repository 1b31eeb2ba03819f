/*
 * Describes the state of the VsBrown event: an error code, brownID, a goal score, a win count, a
 * list of reward entries, start and end month and day as bytes, and a finished flag. The reward
 * list is framed by a 4-byte big-endian count, followed by each VsBrownRewardInfo handled through
 * Serializer's message helpers. GetLength, Save and Load walk the fields in the same order. The
 * 4-byte ID header is present only while the sub-message flag is false.
 */
using System;
using System.IO;
using System.Net;
using System.Collections.Generic;
using XDR.Translator;

/* 
	XXP_TELRERO_V29_3_VsBrownEventInfoToC
*/
public sealed class XXP_TELRERO_V29_3_VsBrownEventInfoToC : XDR.IMessage
{
	#region IMessage members
	public const int nMsgID = 169247306;
	private bool bSubMessageFlag;
	public Int32 errCode;
	public Int32 brownID;
	public UInt32 goalScore;
	public UInt16 winCount;
	/// <summary>
	/// Created empty so Save and GetLength can iterate it at once; Load clears and refills this
	/// list.
	/// </summary>
	public List<XXP_TELRERO_V29_3_VsBrownRewardInfo> VsBrownRewardInfoList = new List<XXP_TELRERO_V29_3_VsBrownRewardInfo>();
	public byte startMon;
	public byte startDay;
	public byte endMon;
	public byte endDay;
	public bool isFinished;

	public XXP_TELRERO_V29_3_VsBrownEventInfoToC()
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}
	public override String GetName()
	{
		return "XXP_TELRERO_V29_3_VsBrownEventInfoToC";
	}

	public override Int32 GetLength()
	{
		Int32 nSize = 0;
		if (!bSubMessageFlag)
			nSize += Serializer.GetIntLength(nMsgID);
		nSize += Serializer.GetIntLength(errCode);
		nSize += Serializer.GetIntLength(brownID);
		nSize += Serializer.GetUIntLength(goalScore);
		nSize += Serializer.GetUShortLength(winCount);
		
		// Accounts for the 4-byte count that precedes the entries; for example, two entries add 4
		// plus the two values from GetMessageLength.
		nSize += sizeof(Int32);
		foreach(var element in VsBrownRewardInfoList)
			nSize += Serializer.GetMessageLength(element);
		nSize += Serializer.GetByteLength(startMon);
		nSize += Serializer.GetByteLength(startDay);
		nSize += Serializer.GetByteLength(endMon);
		nSize += Serializer.GetByteLength(endDay);
		nSize += Serializer.GetBooleanLength(isFinished);
		return nSize;
	}
	
	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
			
		Serializer.SaveInt(stream, errCode);
		Serializer.SaveInt(stream, brownID);
		Serializer.SaveUInt(stream, goalScore);
		Serializer.SaveUShort(stream, winCount);
		
		// The count goes out in network byte order, which Load reverses with NetworkToHostOrder
		// before looping.
		stream.Write(IPAddress.HostToNetworkOrder(VsBrownRewardInfoList.Count));
		foreach(var element in VsBrownRewardInfoList)
			Serializer.SaveMessage(stream, element);
		Serializer.SaveByte(stream, startMon);
		Serializer.SaveByte(stream, startDay);
		Serializer.SaveByte(stream, endMon);
		Serializer.SaveByte(stream, endDay);
		Serializer.SaveBoolean(stream, isFinished);
	}
	
	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			Int32 nRecvMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nRecvMsgID != nMsgID)
				throw new XDR.XDRException("XXP_TELRERO_V29_3_VsBrownEventInfoToC.Load() - Invalid message identifier");
		}
			
		errCode = Serializer.LoadInt(stream);
		brownID = Serializer.LoadInt(stream);
		goalScore = Serializer.LoadUInt(stream);
		winCount = Serializer.LoadUShort(stream);
		
		// Cleared so entries from an earlier Load on the same instance are not kept.
		VsBrownRewardInfoList.Clear();
		Int32 VsBrownRewardInfoListSize = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i = 0; i < VsBrownRewardInfoListSize; ++i)
		{
			// Each entry gets a new instance, so the list does not hold the same object twice; a
			// count of zero or below adds nothing.
			var element = new XXP_TELRERO_V29_3_VsBrownRewardInfo();
			Serializer.LoadMessage(stream, element);
			VsBrownRewardInfoList.Add(element);
		}
		startMon = Serializer.LoadByte(stream);
		startDay = Serializer.LoadByte(stream);
		endMon = Serializer.LoadByte(stream);
		endDay = Serializer.LoadByte(stream);
		isFinished = Serializer.LoadBoolean(stream);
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
