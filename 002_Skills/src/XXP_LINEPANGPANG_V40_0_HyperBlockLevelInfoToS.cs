/*
 * Holds a single 64-bit user number as a message and converts it to and from a binary stream.
 * GetLength, Save and Load each handle an optional message-ID header first and then userNo, so the
 * three must stay in step.
 */
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;

public sealed class XXP_LINEPANGPANG_V40_0_HyperBlockLevelInfoToS : IMessage
{
	public const int nMsgID = 261515850;

	private bool bSubMessageFlag;

	public long userNo;

	public XXP_LINEPANGPANG_V40_0_HyperBlockLevelInfoToS()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "XXP_LINEPANGPANG_V40_0_HyperBlockLevelInfoToS";
	}

	public override int GetLength()
	{
		int num = 0;
		// When bSubMessageFlag is true, the ID header is skipped here, in Save and in Load, so the
		// writer and the reader must agree on the flag.
		if (!this.bSubMessageFlag)
		{
			num += Serializer.GetIntLength(nMsgID);
		}
		return num + Serializer.GetLongLength(this.userNo);
	}

	public override void Save(BinaryWriter stream)
	{
		if (!this.bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		Serializer.SaveLong(stream, this.userNo);
	}

	public override void Load(BinaryReader stream)
	{
		if (!this.bSubMessageFlag)
		{
			int num = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (num != nMsgID)
			{
				throw new XDRException("XXP_LINEPANGPANG_V40_0_HyperBlockLevelInfoToS.Load() - Invalid message identifier");
			}
		}
		this.userNo = Serializer.LoadLong(stream);
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}
}
