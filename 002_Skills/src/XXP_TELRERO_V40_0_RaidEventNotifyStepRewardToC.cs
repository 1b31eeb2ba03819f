using System.IO;
using System.Net;
using XDR;
using XDR.Translator;

public sealed class XXP_TELRERO_V40_0_RaidEventNotifyStepRewardToC : IMessage
{
	public const int nMsgID = 255459354;

	private bool bSubMessageFlag;

	/// <summary>
	/// Stored as a byte, so step values run from 0 to 255 on the wire.
	/// </summary>
	public byte totalStep;

	public byte currentStep;

	public int rewardType;

	public int rewardCount;

	public XXP_TELRERO_V40_0_RaidEventNotifyStepRewardToC()
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "XXP_TELRERO_V40_0_RaidEventNotifyStepRewardToC";
	}

	public override int GetLength()
	{
		int num = 0;
		if (!bSubMessageFlag)
		{
			num += Serializer.GetIntLength(nMsgID);
		}
		num += Serializer.GetByteLength(totalStep);
		num += Serializer.GetByteLength(currentStep);
		num += Serializer.GetIntLength(rewardType);
		return num + Serializer.GetIntLength(rewardCount);
	}

	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		// Reordering any of these writes without doing the same in Load would make the reader
		// assign the bytes to the wrong fields.
		Serializer.SaveByte(stream, totalStep);
		Serializer.SaveByte(stream, currentStep);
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
				throw new XDRException("XXP_TELRERO_V40_0_RaidEventNotifyStepRewardToC.Load() - Invalid message identifier");
			}
		}
		totalStep = Serializer.LoadByte(stream);
		currentStep = Serializer.LoadByte(stream);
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
