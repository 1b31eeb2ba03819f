/// <summary>
/// Binary reply message carrying errCode, hp, cash and remainSec through the XDR serializer. Unless
/// the sub-message flag is set, Save first writes nMsgID as a network-order Int32, and Load throws
/// XDRException when the value read differs. GetLength counts the same optional identifier. The
/// wire order is errCode, hp, remainSec, cash, which differs from the declaration order.
/// </summary>
public sealed class XXP_LINEPANGPANG_V4_PayLeaguePlayCostToC : XDR.IMessage
{
	/// <summary>
	/// Leads the serialized form and is compared in Load, so both ends need the same value.
	/// </summary>
	public const int nMsgID = 138973802;

	/// <summary>
	/// When true, the identifier is left out of GetLength, Save and Load; a mismatch between the
	/// two sides shifts every field.
	/// </summary>
	private bool bSubMessageFlag;

	public int errCode;

	public ushort hp;

	public uint cash;

	public ushort remainSec;

	public XXP_LINEPANGPANG_V4_PayLeaguePlayCostToC()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "XXP_LINEPANGPANG_V4_PayLeaguePlayCostToC";
	}

	public override int GetLength()
	{
		int num = 0;
		if (!this.bSubMessageFlag)
		{
			num += XDR.Translator.Serializer.GetIntLength(nMsgID);
		}
		num += XDR.Translator.Serializer.GetIntLength(this.errCode);
		num += XDR.Translator.Serializer.GetUShortLength(this.hp);
		num += XDR.Translator.Serializer.GetUShortLength(this.remainSec);
		return num + XDR.Translator.Serializer.GetUIntLength(this.cash);
	}

	public override void Save(System.IO.BinaryWriter stream)
	{
		if (!this.bSubMessageFlag)
		{
			// HostToNetworkOrder converts the identifier to big-endian order before BinaryWriter
			// writes it.
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
		}
		XDR.Translator.Serializer.SaveInt(stream, this.errCode);
		XDR.Translator.Serializer.SaveUShort(stream, this.hp);
		// remainSec precedes cash, matching Load and GetLength.
		XDR.Translator.Serializer.SaveUShort(stream, this.remainSec);
		XDR.Translator.Serializer.SaveUInt(stream, this.cash);
	}

	public override void Load(System.IO.BinaryReader stream)
	{
		if (!this.bSubMessageFlag)
		{
			int num = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (num != nMsgID)
			{
				throw new XDR.XDRException("XXP_LINEPANGPANG_V4_PayLeaguePlayCostToC.Load() - Invalid message identifier");
			}
		}
		// Fields are read in Save's order; reading cash before remainSec would misread both.
		this.errCode = XDR.Translator.Serializer.LoadInt(stream);
		this.hp = XDR.Translator.Serializer.LoadUShort(stream);
		this.remainSec = XDR.Translator.Serializer.LoadUShort(stream);
		this.cash = XDR.Translator.Serializer.LoadUInt(stream);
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
