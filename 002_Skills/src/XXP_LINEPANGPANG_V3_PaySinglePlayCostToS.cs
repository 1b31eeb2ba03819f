/// <summary>
/// Binary request message carrying a user number, a game sequence, two item lists and a rare-item
/// choice, serialized through the XDR helpers. Unless the sub-message flag is set, a network-order
/// Int32 identifier comes first, and Load rejects a mismatch with XDRException. Each list is
/// written as a network-order Int32 count followed by its elements. Save, Load and GetLength walk
/// the fields in the same order.
/// </summary>
public sealed class XXP_LINEPANGPANG_V3_PaySinglePlayCostToS : XDR.IMessage
{
	/// <summary>
	/// Written before the fields and checked by Load, so both ends must use the same value.
	/// </summary>
	public const int nMsgID = 80859626;

	/// <summary>
	/// When true, the identifier is skipped by GetLength, Save and Load alike; writer and reader
	/// must agree on it.
	/// </summary>
	private bool bSubMessageFlag;

	public long userNo;

	public uint gameSeq;

	/// <summary>
	/// Item codes are written as longs after their count. Load clears the list before refilling it,
	/// so a reused instance keeps no old entries.
	/// </summary>
	public System.Collections.Generic.List<long> buyGameItemCodeList = new System.Collections.Generic.List<long>();

	/// <summary>
	/// Written one byte per entry after its own count, and also cleared by Load before refilling.
	/// </summary>
	public System.Collections.Generic.List<byte> useInventoryItemList = new System.Collections.Generic.List<byte>();

	public bool buyRareItem;

	public long buyRareItemCode;

	public XXP_LINEPANGPANG_V3_PaySinglePlayCostToS()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "XXP_LINEPANGPANG_V3_PaySinglePlayCostToS";
	}

	public override int GetLength()
	{
		int num = 0;
		if (!this.bSubMessageFlag)
		{
			num += XDR.Translator.Serializer.GetIntLength(nMsgID);
		}
		num += XDR.Translator.Serializer.GetLongLength(this.userNo);
		num += XDR.Translator.Serializer.GetUIntLength(this.gameSeq);
		// The literal 4 is the Int32 count prefix that Save writes directly with BinaryWriter
		// rather than through the serializer.
		num += 4;
		foreach (long num2 in this.buyGameItemCodeList)
		{
			num += XDR.Translator.Serializer.GetLongLength(num2);
		}
		num += 4;
		foreach (byte b in this.useInventoryItemList)
		{
			num += XDR.Translator.Serializer.GetByteLength(b);
		}
		num += XDR.Translator.Serializer.GetBooleanLength(this.buyRareItem);
		return num + XDR.Translator.Serializer.GetLongLength(this.buyRareItemCode);
	}

	public override void Save(System.IO.BinaryWriter stream)
	{
		if (!this.bSubMessageFlag)
		{
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
		}
		XDR.Translator.Serializer.SaveLong(stream, this.userNo);
		XDR.Translator.Serializer.SaveUInt(stream, this.gameSeq);
		// The count goes in network byte order; an empty list writes only this count of zero.
		stream.Write(System.Net.IPAddress.HostToNetworkOrder(this.buyGameItemCodeList.Count));
		foreach (long value in this.buyGameItemCodeList)
		{
			XDR.Translator.Serializer.SaveLong(stream, value);
		}
		// Second count prefix, for the byte list; it sits between the long codes and the rare-item
		// fields.
		stream.Write(System.Net.IPAddress.HostToNetworkOrder(this.useInventoryItemList.Count));
		foreach (byte value2 in this.useInventoryItemList)
		{
			XDR.Translator.Serializer.SaveByte(stream, value2);
		}
		XDR.Translator.Serializer.SaveBoolean(stream, this.buyRareItem);
		XDR.Translator.Serializer.SaveLong(stream, this.buyRareItemCode);
	}

	public override void Load(System.IO.BinaryReader stream)
	{
		if (!this.bSubMessageFlag)
		{
			int num = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (num != nMsgID)
			{
				throw new XDR.XDRException("XXP_LINEPANGPANG_V3_PaySinglePlayCostToS.Load() - Invalid message identifier");
			}
		}
		this.userNo = XDR.Translator.Serializer.LoadLong(stream);
		this.gameSeq = XDR.Translator.Serializer.LoadUInt(stream);
		this.buyGameItemCodeList.Clear();
		// A count of zero or less leaves the list empty after the Clear above.
		int num2 = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i = 0; i < num2; i++)
		{
			long item = XDR.Translator.Serializer.LoadLong(stream);
			this.buyGameItemCodeList.Add(item);
		}
		this.useInventoryItemList.Clear();
		int num3 = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int j = 0; j < num3; j++)
		{
			byte item2 = XDR.Translator.Serializer.LoadByte(stream);
			this.useInventoryItemList.Add(item2);
		}
		this.buyRareItem = XDR.Translator.Serializer.LoadBoolean(stream);
		this.buyRareItemCode = XDR.Translator.Serializer.LoadLong(stream);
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
