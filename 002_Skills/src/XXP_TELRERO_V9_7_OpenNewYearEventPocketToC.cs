/*
 * Carries a reply of two signed ints, two unsigned ints, two single bytes and five more unsigned
 * ints, with no lists, so GetLength sums one helper result per field. Save writes and Load reads
 * in the exact sequence GetLength adds them: errCode, rewardResultType, rewardCount, cash, the two
 * byte counts, popcoin, then the four pocket values. When the private sub-message flag is false,
 * the identifier leads the message, and Load throws an XDRException if it differs from nMsgID.
 */
using System.IO;
using XDR;

public sealed class XXP_TELRERO_V9_7_OpenNewYearEventPocketToC : XDR.IMessage
{
	public const int nMsgID = 114845114;
	private bool bSubMessageFlag;
	public int errCode;
	public int rewardResultType;
	public uint rewardCount;
	public uint cash;
	public byte treasureChestCount;
	public byte treasureKeyCount;
	public uint popcoin;
	public uint pocketPlatinum;
	public uint pocketGold;
	public uint pocketSilver;
	public uint pocketBronze;
	public XXP_TELRERO_V9_7_OpenNewYearEventPocketToC()
	{
		this.bSubMessageFlag = false;
	}
	public override int GetID()
	{
		return nMsgID;
	}
	public override string GetName()
	{
		return "XXP_TELRERO_V9_7_OpenNewYearEventPocketToC";
	}
	public override int GetLength()
	{
		int num = 0;
		// This check and the matching ones in Save and Load read the same private flag, so
		// changing the flag between sizing and writing makes the computed length disagree with the
		// bytes written.
		if (!this.bSubMessageFlag)
		{
			num += XDR.Translator.Serializer.GetIntLength(nMsgID);
		}
		num += XDR.Translator.Serializer.GetIntLength(this.errCode);
		num += XDR.Translator.Serializer.GetIntLength(this.rewardResultType);
		num += XDR.Translator.Serializer.GetUIntLength(this.rewardCount);
		num += XDR.Translator.Serializer.GetUIntLength(this.cash);
		num += XDR.Translator.Serializer.GetByteLength(this.treasureChestCount);
		num += XDR.Translator.Serializer.GetByteLength(this.treasureKeyCount);
		num += XDR.Translator.Serializer.GetUIntLength(this.popcoin);
		num += XDR.Translator.Serializer.GetUIntLength(this.pocketPlatinum);
		num += XDR.Translator.Serializer.GetUIntLength(this.pocketGold);
		num += XDR.Translator.Serializer.GetUIntLength(this.pocketSilver);
		return num + XDR.Translator.Serializer.GetUIntLength(this.pocketBronze);
	}
	public override void Save(BinaryWriter stream)
	{
		if (!this.bSubMessageFlag)
		{
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
		}
		XDR.Translator.Serializer.SaveInt(stream, this.errCode);
		XDR.Translator.Serializer.SaveInt(stream, this.rewardResultType);
		XDR.Translator.Serializer.SaveUInt(stream, this.rewardCount);
		XDR.Translator.Serializer.SaveUInt(stream, this.cash);
		// The two byte fields sit between cash and popcoin on the wire, and a reader that expects
		// a uint here misreads every field after it.
		XDR.Translator.Serializer.SaveByte(stream, this.treasureChestCount);
		XDR.Translator.Serializer.SaveByte(stream, this.treasureKeyCount);
		XDR.Translator.Serializer.SaveUInt(stream, this.popcoin);
		XDR.Translator.Serializer.SaveUInt(stream, this.pocketPlatinum);
		XDR.Translator.Serializer.SaveUInt(stream, this.pocketGold);
		XDR.Translator.Serializer.SaveUInt(stream, this.pocketSilver);
		XDR.Translator.Serializer.SaveUInt(stream, this.pocketBronze);
	}
	public override void Load(BinaryReader stream)
	{
		if (!this.bSubMessageFlag)
		{
			int i = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (i != nMsgID)
			{
				throw new XDR.XDRException("XXP_TELRERO_V9_7_OpenNewYearEventPocketToC.Load() - Invalid message identifier");
			}
		}
		// Fields are assigned one by one as they are read, so if a read fails partway, the fields
		// before it already hold new values while the rest keep their old ones.
		this.errCode = XDR.Translator.Serializer.LoadInt(stream);
		this.rewardResultType = XDR.Translator.Serializer.LoadInt(stream);
		this.rewardCount = XDR.Translator.Serializer.LoadUInt(stream);
		this.cash = XDR.Translator.Serializer.LoadUInt(stream);
		this.treasureChestCount = XDR.Translator.Serializer.LoadByte(stream);
		this.treasureKeyCount = XDR.Translator.Serializer.LoadByte(stream);
		this.popcoin = XDR.Translator.Serializer.LoadUInt(stream);
		this.pocketPlatinum = XDR.Translator.Serializer.LoadUInt(stream);
		this.pocketGold = XDR.Translator.Serializer.LoadUInt(stream);
		this.pocketSilver = XDR.Translator.Serializer.LoadUInt(stream);
		this.pocketBronze = XDR.Translator.Serializer.LoadUInt(stream);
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
