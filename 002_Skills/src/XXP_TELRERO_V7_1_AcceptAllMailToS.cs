/// <summary>
/// Carries a single long userNo as one XDR message, prefixed by its message identifier unless the
/// sub-message flag is set. GetLength, Save and Load each test the flag the same way, so the
/// reported length matches what Save writes and what Load expects.
/// </summary>
public sealed class XXP_TELRERO_V7_1_AcceptAllMailToS : XDR.IMessage
{
	public const int nMsgID = 66490458;
	private bool bSubMessageFlag;	
	public long userNo = 0;	

	public XXP_TELRERO_V7_1_AcceptAllMailToS()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return XXP_TELRERO_V7_1_AcceptAllMailToS.nMsgID;
	}

	public override string GetName()
	{
		return "XXP_TELRERO_V7_1_AcceptAllMailToS";
	}

	public override int GetLength()
	{
		int __nLength = 0;
		if (!this.bSubMessageFlag)
		{
			__nLength += XDR.Translator.Serializer.GetIntLength(XXP_TELRERO_V7_1_AcceptAllMailToS.nMsgID);
		}
		__nLength += XDR.Translator.Serializer.GetLongLength(this.userNo);
		return __nLength;
	}

	public override void Save(System.IO.BinaryWriter stream)
	{
		if (!this.bSubMessageFlag)
		{
			// HostToNetworkOrder puts the identifier in big-endian order before BinaryWriter
			// writes it. Load reverses this with NetworkToHostOrder, so both ends agree whatever
			// the machine's own byte order.
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(XXP_TELRERO_V7_1_AcceptAllMailToS.nMsgID));
		}
		XDR.Translator.Serializer.SaveLong(stream, this.userNo);
	}

	public override void Load(System.IO.BinaryReader stream)
	{
		if (!this.bSubMessageFlag)
		{
			int nMsgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMsgID != XXP_TELRERO_V7_1_AcceptAllMailToS.nMsgID)
			{
				throw new XDR.XDRException("XXP_TELRERO_V7_1_AcceptAllMailToS.Load() - Invalid message identifier");
			}
		}
		this.userNo = XDR.Translator.Serializer.LoadLong(stream);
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
