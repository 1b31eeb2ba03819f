/// <summary>
/// Carries an error code, a ushort hp and a uint cash value as one XDR message. GetLength, Save and
/// Load walk the same three fields in the same order: errCode, then hp, then cash. A change to one
/// method must be made in all three, or a reader will take bytes meant for a different field.
/// Unless the sub-message flag is set, each method also accounts for a leading message identifier.
/// </summary>
public sealed class XXP_TELRERO_V7_1_AcceptAllMailToC : XDR.IMessage
{
	public const int nMsgID = 200075386;
	private bool bSubMessageFlag;	
	public int errCode = 0;	
	public ushort hp = 0;	
	public uint cash = 0;	

	public XXP_TELRERO_V7_1_AcceptAllMailToC()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return XXP_TELRERO_V7_1_AcceptAllMailToC.nMsgID;
	}

	public override string GetName()
	{
		return "XXP_TELRERO_V7_1_AcceptAllMailToC";
	}

	public override int GetLength()
	{
		int __nLength = 0;
		if (!this.bSubMessageFlag)
		{
			__nLength += XDR.Translator.Serializer.GetIntLength(XXP_TELRERO_V7_1_AcceptAllMailToC.nMsgID);
		}
		__nLength += XDR.Translator.Serializer.GetIntLength(this.errCode);
		__nLength += XDR.Translator.Serializer.GetUShortLength(this.hp);
		__nLength += XDR.Translator.Serializer.GetUIntLength(this.cash);
		return __nLength;
	}

	public override void Save(System.IO.BinaryWriter stream)
	{
		if (!this.bSubMessageFlag)
		{
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(XXP_TELRERO_V7_1_AcceptAllMailToC.nMsgID));
		}
		XDR.Translator.Serializer.SaveInt(stream, this.errCode);
		XDR.Translator.Serializer.SaveUShort(stream, this.hp);
		XDR.Translator.Serializer.SaveUInt(stream, this.cash);
	}

	public override void Load(System.IO.BinaryReader stream)
	{
		if (!this.bSubMessageFlag)
		{
			// The identifier is read before it is checked, because ReadInt32 always consumes four
			// bytes. On a mismatch, the exception therefore leaves the reader past the identifier.
			int nMsgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMsgID != XXP_TELRERO_V7_1_AcceptAllMailToC.nMsgID)
			{
				throw new XDR.XDRException("XXP_TELRERO_V7_1_AcceptAllMailToC.Load() - Invalid message identifier");
			}
		}
		this.errCode = XDR.Translator.Serializer.LoadInt(stream);
		this.hp = XDR.Translator.Serializer.LoadUShort(stream);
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
