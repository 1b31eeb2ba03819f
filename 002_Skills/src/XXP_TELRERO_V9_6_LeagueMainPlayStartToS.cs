/*
 * Carries a request of a signed 64-bit value, an unsigned 32-bit value and a signed byte, which
 * GetLength sizes, Save writes and Load reads in that same order after an optional leading
 * identifier. Whether that identifier is present depends on the private sub-message flag, which
 * SetSubMessageFlag sets and which must match between writer and reader.
 */
using System.IO;
using XDR;

public sealed class XXP_TELRERO_V9_6_LeagueMainPlayStartToS : XDR.IMessage
{
	public const int nMsgID = 187050682;
	private bool bSubMessageFlag;
	public long userNo;
	public uint leagueSeq;
	public sbyte leagueCategory;
	public XXP_TELRERO_V9_6_LeagueMainPlayStartToS()
	{
		this.bSubMessageFlag = false;
	}
	public override int GetID()
	{
		return nMsgID;
	}
	public override string GetName()
	{
		return "XXP_TELRERO_V9_6_LeagueMainPlayStartToS";
	}
	public override int GetLength()
	{
		int num = 0;
		if (!this.bSubMessageFlag)
		{
			num += XDR.Translator.Serializer.GetIntLength(nMsgID);
		}
		num += XDR.Translator.Serializer.GetLongLength(this.userNo);
		num += XDR.Translator.Serializer.GetUIntLength(this.leagueSeq);
		return num + XDR.Translator.Serializer.GetSByteLength(this.leagueCategory);
	}
	public override void Save(BinaryWriter stream)
	{
		if (!this.bSubMessageFlag)
		{
			// The identifier is swapped to network byte order before writing, and Load swaps it
			// back with NetworkToHostOrder before comparing.
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
		}
		XDR.Translator.Serializer.SaveLong(stream, this.userNo);
		XDR.Translator.Serializer.SaveUInt(stream, this.leagueSeq);
		XDR.Translator.Serializer.SaveSByte(stream, this.leagueCategory);
	}
	public override void Load(BinaryReader stream)
	{
		if (!this.bSubMessageFlag)
		{
			int i = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			// A mismatch stops the load with an XDRException before any field is read, so the
			// fields keep their previous values.
			if (i != nMsgID)
			{
				throw new XDR.XDRException("XXP_TELRERO_V9_6_LeagueMainPlayStartToS.Load() - Invalid message identifier");
			}
		}
		this.userNo = XDR.Translator.Serializer.LoadLong(stream);
		this.leagueSeq = XDR.Translator.Serializer.LoadUInt(stream);
		this.leagueCategory = XDR.Translator.Serializer.LoadSByte(stream);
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
