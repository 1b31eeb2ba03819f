/// <summary>
/// Binary message carrying an error code, a game sequence, HP and cash values, a long startDate,
/// three byte counters, a rare-item flag and a list of XXP_TELRERO_V7_RareItemInfo entries. Fields
/// go on the wire in declaration order, after an optional network-order Int32 identifier that is
/// skipped when the sub-message flag is set. The rare-item list comes last, as an Int32 count
/// followed by each entry written through the serializer's nested-message calls. GetLength sizes
/// each entry the same way.
/// </summary>
public sealed class XXP_LINEPANGPANG_V9_6_PreSinglePlayStartToC : XDR.IMessage
{
	/// <summary>
	/// Leads the serialized form and is compared in Load, which throws XDRException on any other
	/// value.
	/// </summary>
	public const int nMsgID = 35915290;

	/// <summary>
	/// When true, the identifier is not counted, written or read; both sides must agree or the
	/// fields shift.
	/// </summary>
	private bool bSubMessageFlag;

	public int errCode;

	public uint gameSeq;

	public bool isEnoughHP;

	public ushort hp;

	public uint cash;

	public long startDate;

	public byte lv;

	public byte treasure;

	public byte xmasBell;

	public bool enableRareItem;

	/// <summary>
	/// Load replaces the contents. It clears the list, builds a new XXP_TELRERO_V7_RareItemInfo for
	/// each counted entry, and fills it with LoadMessage.
	/// </summary>
	public System.Collections.Generic.List<XXP_TELRERO_V7_RareItemInfo> rareItemInfo = new System.Collections.Generic.List<XXP_TELRERO_V7_RareItemInfo>();

	public XXP_LINEPANGPANG_V9_6_PreSinglePlayStartToC()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "XXP_LINEPANGPANG_V9_6_PreSinglePlayStartToC";
	}

	public override int GetLength()
	{
		int num = 0;
		if (!this.bSubMessageFlag)
		{
			num += XDR.Translator.Serializer.GetIntLength(nMsgID);
		}
		num += XDR.Translator.Serializer.GetIntLength(this.errCode);
		num += XDR.Translator.Serializer.GetUIntLength(this.gameSeq);
		num += XDR.Translator.Serializer.GetBooleanLength(this.isEnoughHP);
		num += XDR.Translator.Serializer.GetUShortLength(this.hp);
		num += XDR.Translator.Serializer.GetUIntLength(this.cash);
		num += XDR.Translator.Serializer.GetLongLength(this.startDate);
		num += XDR.Translator.Serializer.GetByteLength(this.lv);
		num += XDR.Translator.Serializer.GetByteLength(this.treasure);
		num += XDR.Translator.Serializer.GetByteLength(this.xmasBell);
		num += XDR.Translator.Serializer.GetBooleanLength(this.enableRareItem);
		// 4 bytes for the Int32 count that Save writes with BinaryWriter ahead of the entries.
		num += 4;
		foreach (XDR.IMessage iMessage in this.rareItemInfo)
		{
			num += XDR.Translator.Serializer.GetMessageLength(iMessage);
		}
		return num;
	}

	public override void Save(System.IO.BinaryWriter stream)
	{
		if (!this.bSubMessageFlag)
		{
			// HostToNetworkOrder gives big-endian order before BinaryWriter writes the identifier.
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
		}
		XDR.Translator.Serializer.SaveInt(stream, this.errCode);
		XDR.Translator.Serializer.SaveUInt(stream, this.gameSeq);
		XDR.Translator.Serializer.SaveBoolean(stream, this.isEnoughHP);
		XDR.Translator.Serializer.SaveUShort(stream, this.hp);
		XDR.Translator.Serializer.SaveUInt(stream, this.cash);
		XDR.Translator.Serializer.SaveLong(stream, this.startDate);
		XDR.Translator.Serializer.SaveByte(stream, this.lv);
		XDR.Translator.Serializer.SaveByte(stream, this.treasure);
		XDR.Translator.Serializer.SaveByte(stream, this.xmasBell);
		XDR.Translator.Serializer.SaveBoolean(stream, this.enableRareItem);
		// The count comes first so Load knows how many nested entries to read, since nothing else
		// marks where the list ends.
		stream.Write(System.Net.IPAddress.HostToNetworkOrder(this.rareItemInfo.Count));
		foreach (XDR.IMessage message in this.rareItemInfo)
		{
			XDR.Translator.Serializer.SaveMessage(stream, message);
		}
	}

	public override void Load(System.IO.BinaryReader stream)
	{
		if (!this.bSubMessageFlag)
		{
			int num = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (num != nMsgID)
			{
				throw new XDR.XDRException("XXP_LINEPANGPANG_V9_6_PreSinglePlayStartToC.Load() - Invalid message identifier");
			}
		}
		// Read order matches Save exactly; any field added must go in the same slot in GetLength,
		// Save and Load.
		this.errCode = XDR.Translator.Serializer.LoadInt(stream);
		this.gameSeq = XDR.Translator.Serializer.LoadUInt(stream);
		this.isEnoughHP = XDR.Translator.Serializer.LoadBoolean(stream);
		this.hp = XDR.Translator.Serializer.LoadUShort(stream);
		this.cash = XDR.Translator.Serializer.LoadUInt(stream);
		this.startDate = XDR.Translator.Serializer.LoadLong(stream);
		this.lv = XDR.Translator.Serializer.LoadByte(stream);
		this.treasure = XDR.Translator.Serializer.LoadByte(stream);
		this.xmasBell = XDR.Translator.Serializer.LoadByte(stream);
		this.enableRareItem = XDR.Translator.Serializer.LoadBoolean(stream);
		this.rareItemInfo.Clear();
		int num2 = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
		// A count of zero or less adds no entries.
		for (int i = 0; i < num2; i++)
		{
			XXP_TELRERO_V7_RareItemInfo xxp_LINEPANGPANG_V7_RareItemInfo = new XXP_TELRERO_V7_RareItemInfo();
			XDR.Translator.Serializer.LoadMessage(stream, xxp_LINEPANGPANG_V7_RareItemInfo);
			this.rareItemInfo.Add(xxp_LINEPANGPANG_V7_RareItemInfo);
		}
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
