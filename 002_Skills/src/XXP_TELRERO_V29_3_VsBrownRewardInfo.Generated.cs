/*
 * Holds one reward entry of the VsBrown event: the win count it applies to, a reward type, a
 * reward count and an isAlreadyRewared flag. VsBrownEventInfoToC reads a list of these, creating
 * each one and filling it through Serializer.LoadMessage. Size, write and read follow the same
 * four fields in order. The 4-byte big-endian ID header is present only while the sub-message flag
 * is false.
 */
using System;
using System.IO;
using System.Net;
using XDR.Translator;

/* 
	XXP_TELRERO_V29_3_VsBrownRewardInfo
*/
public sealed class XXP_TELRERO_V29_3_VsBrownRewardInfo : XDR.IMessage
{
	#region IMessage members
	public const int nMsgID = 197767882;
	private bool bSubMessageFlag;
	public UInt16 winCount;
	public Int32 rewardType;
	public UInt32 rewardCount;
	public bool isAlreadyRewared;

	public XXP_TELRERO_V29_3_VsBrownRewardInfo()
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}
	public override String GetName()
	{
		return "XXP_TELRERO_V29_3_VsBrownRewardInfo";
	}

	public override Int32 GetLength()
	{
		Int32 nSize = 0;
		if (!bSubMessageFlag)
			nSize += Serializer.GetIntLength(nMsgID);
		nSize += Serializer.GetUShortLength(winCount);
		nSize += Serializer.GetIntLength(rewardType);
		nSize += Serializer.GetUIntLength(rewardCount);
		nSize += Serializer.GetBooleanLength(isAlreadyRewared);
		return nSize;
	}
	
	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
			
		Serializer.SaveUShort(stream, winCount);
		Serializer.SaveInt(stream, rewardType);
		Serializer.SaveUInt(stream, rewardCount);
		Serializer.SaveBoolean(stream, isAlreadyRewared);
	}
	
	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			// A mismatched ID throws XDRException before any field is read, so the entry keeps its
			// prior values.
			Int32 nRecvMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nRecvMsgID != nMsgID)
				throw new XDR.XDRException("XXP_TELRERO_V29_3_VsBrownRewardInfo.Load() - Invalid message identifier");
		}
			
		winCount = Serializer.LoadUShort(stream);
		rewardType = Serializer.LoadInt(stream);
		rewardCount = Serializer.LoadUInt(stream);
		isAlreadyRewared = Serializer.LoadBoolean(stream);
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
