/*
 * Carries a reply holding a single signed byte, newYearRewardPocket, optionally preceded by the
 * message identifier. GetLength, Save and Load each check the private sub-message flag in the same
 * way, so the identifier is counted, written and checked together or not at all.
 */
using System.IO;
using XDR;

public sealed class XXP_TELRERO_V9_7_RewardNewYearPocketToC : XDR.IMessage
{
	public const int nMsgID = 255591034;
	private bool bSubMessageFlag;
	public sbyte newYearRewardPocket;
	public XXP_TELRERO_V9_7_RewardNewYearPocketToC()
	{
		this.bSubMessageFlag = false;
	}
	public override int GetID()
	{
		return nMsgID;
	}
	public override string GetName()
	{
		return "XXP_TELRERO_V9_7_RewardNewYearPocketToC";
	}
	public override int GetLength()
	{
		int num = 0;
		if (!this.bSubMessageFlag)
		{
			num += XDR.Translator.Serializer.GetIntLength(nMsgID);
		}
		return num + XDR.Translator.Serializer.GetSByteLength(this.newYearRewardPocket);
	}
	public override void Save(BinaryWriter stream)
	{
		if (!this.bSubMessageFlag)
		{
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
		}
		XDR.Translator.Serializer.SaveSByte(stream, this.newYearRewardPocket);
	}
	public override void Load(BinaryReader stream)
	{
		if (!this.bSubMessageFlag)
		{
			// The identifier is read as a raw int and converted back from network byte order
			// before it is compared with nMsgID.
			int i = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (i != nMsgID)
			{
				throw new XDR.XDRException("XXP_TELRERO_V9_7_RewardNewYearPocketToC.Load() - Invalid message identifier");
			}
		}
		this.newYearRewardPocket = XDR.Translator.Serializer.LoadSByte(stream);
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
