using System.IO;
using System.Net;
using XDR;
using XDR.Translator;

public sealed class XXP_TELRERO_V40_0_RaidEventNotifyTeamRewardToC : IMessage
{
	public const int nMsgID = 9890922;

	private bool bSubMessageFlag;

	public int rewardType;

	public int rewardCount;

	public XXP_TELRERO_V40_0_RaidEventNotifyTeamRewardToC()
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "XXP_TELRERO_V40_0_RaidEventNotifyTeamRewardToC";
	}

	public override int GetLength()
	{
		int num = 0;
		// When the flag is set, no id is counted, and Save and Load skip the id as well; a reader
		// with the flag set on a stream that starts with an id would take the id as rewardType.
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
			if (num != nMsgID)
			{
				throw new XDRException("XXP_TELRERO_V40_0_RaidEventNotifyTeamRewardToC.Load() - Invalid message identifier");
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
