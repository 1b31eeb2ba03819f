/*
 * Reports a VsBrown event reward as a win count, a reward type and a reward count. These are the
 * same first three fields as VsBrownRewardInfo, without its isAlreadyRewared flag and under a
 * separate message ID. Size, write and read all follow the order winCount, rewardType,
 * rewardCount.
 */
using System;
using System.IO;
using System.Net;
using XDR.Translator;

/* 
	XXP_TELRERO_V29_3_RewardVsBrownEventToC
*/
public sealed class XXP_TELRERO_V29_3_RewardVsBrownEventToC : XDR.IMessage
{
	#region IMessage members
	public const int nMsgID = 37639482;
	private bool bSubMessageFlag;
	public UInt16 winCount;
	public Int32 rewardType;
	public UInt32 rewardCount;

	public XXP_TELRERO_V29_3_RewardVsBrownEventToC()
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}
	public override String GetName()
	{
		return "XXP_TELRERO_V29_3_RewardVsBrownEventToC";
	}

	public override Int32 GetLength()
	{
		Int32 nSize = 0;
		if (!bSubMessageFlag)
			nSize += Serializer.GetIntLength(nMsgID);
		// Each size follows the declared type, with winCount as UInt16, rewardType as Int32 and
		// rewardCount as UInt32, matching the Save and Load helpers below.
		nSize += Serializer.GetUShortLength(winCount);
		nSize += Serializer.GetIntLength(rewardType);
		nSize += Serializer.GetUIntLength(rewardCount);
		return nSize;
	}
	
	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
			
		Serializer.SaveUShort(stream, winCount);
		Serializer.SaveInt(stream, rewardType);
		Serializer.SaveUInt(stream, rewardCount);
	}
	
	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			Int32 nRecvMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nRecvMsgID != nMsgID)
				throw new XDR.XDRException("XXP_TELRERO_V29_3_RewardVsBrownEventToC.Load() - Invalid message identifier");
		}
			
		winCount = Serializer.LoadUShort(stream);
		rewardType = Serializer.LoadInt(stream);
		rewardCount = Serializer.LoadUInt(stream);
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
