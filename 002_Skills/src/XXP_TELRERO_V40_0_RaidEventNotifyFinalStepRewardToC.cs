/*
 * Holds a reward type and count and converts them to and from the XDR byte layout. GetLength, Save
 * and Load each check bSubMessageFlag first to decide whether a 4-byte big-endian message id leads
 * the body. Each then visits rewardType and rewardCount in that order, so the three methods must
 * change together, and the writer and reader must use the same flag setting.
 */
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;

public sealed class XXP_TELRERO_V40_0_RaidEventNotifyFinalStepRewardToC : IMessage
{
	public const int nMsgID = 176676090;

	private bool bSubMessageFlag;

	public int rewardType;

	public int rewardCount;

	public XXP_TELRERO_V40_0_RaidEventNotifyFinalStepRewardToC()
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "XXP_TELRERO_V40_0_RaidEventNotifyFinalStepRewardToC";
	}

	public override int GetLength()
	{
		int num = 0;
		if (!bSubMessageFlag)
		{
			num += Serializer.GetIntLength(nMsgID);
		}
		num += Serializer.GetIntLength(rewardType);
		return num + Serializer.GetIntLength(rewardCount);
	}

	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		Serializer.SaveInt(stream, rewardType);
		Serializer.SaveInt(stream, rewardCount);
	}

	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int num = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			// A mismatch means the stream holds another message type or is misaligned, so Load
			// throws before filling any field.
			if (num != nMsgID)
			{
				throw new XDRException("XXP_TELRERO_V40_0_RaidEventNotifyFinalStepRewardToC.Load() - Invalid message identifier");
			}
		}
		rewardType = Serializer.LoadInt(stream);
		rewardCount = Serializer.LoadInt(stream);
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
