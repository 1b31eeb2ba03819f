using System.IO;
using System.Net;
using XDR;
using XDR.Translator;

public sealed class XXP_TELRERO_V40_0_RaidEventReceiveRewardToC : IMessage
{
	public const int nMsgID = 184384410;

	private bool bSubMessageFlag;

	public int errCode;

	public byte raidType;

	/// <summary>
	/// Written with Serializer's boolean encoding and sized by GetBooleanLength, so its byte count
	/// comes from Serializer rather than from this class.
	/// </summary>
	public bool byWin;

	public XXP_TELRERO_V40_0_RaidEventReceiveRewardToC()
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "XXP_TELRERO_V40_0_RaidEventReceiveRewardToC";
	}

	public override int GetLength()
	{
		int num = 0;
		if (!bSubMessageFlag)
		{
			num += Serializer.GetIntLength(nMsgID);
		}
		num += Serializer.GetIntLength(errCode);
		num += Serializer.GetByteLength(raidType);
		return num + Serializer.GetBooleanLength(byWin);
	}

	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		Serializer.SaveInt(stream, errCode);
		Serializer.SaveByte(stream, raidType);
		Serializer.SaveBoolean(stream, byWin);
	}

	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int num = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (num != nMsgID)
			{
				throw new XDRException("XXP_TELRERO_V40_0_RaidEventReceiveRewardToC.Load() - Invalid message identifier");
			}
		}
		errCode = Serializer.LoadInt(stream);
		raidType = Serializer.LoadByte(stream);
		byWin = Serializer.LoadBoolean(stream);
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
