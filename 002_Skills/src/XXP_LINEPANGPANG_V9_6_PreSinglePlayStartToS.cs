/// <summary>
/// Binary request message with a user number, two item lists and an equipPet byte, serialized
/// through the XDR helpers. Unless the sub-message flag is set, an optional network-order Int32
/// identifier leads, and Load throws XDRException on a mismatch. Each list is an Int32 count
/// followed by its elements. On the wire equipPet comes after both lists, even though it is
/// declared before them, and GetLength, Save and Load all follow that order.
/// </summary>
public sealed class XXP_LINEPANGPANG_V9_6_PreSinglePlayStartToS : XDR.IMessage
{
	/// <summary>
	/// Written before the fields and checked by Load, so both ends need the same value.
	/// </summary>
	public const int nMsgID = 161865322;

	/// <summary>
	/// When true, the identifier is omitted from length, output and input alike; writer and reader
	/// must match.
	/// </summary>
	private bool bSubMessageFlag;

	public long userNo;

	/// <summary>
	/// Serialized last, after the inventory list, not at its declared position.
	/// </summary>
	public byte equipPet;

	/// <summary>
	/// Load clears this list and the byte list before refilling them, so a reused instance keeps no
	/// old entries.
	/// </summary>
	public System.Collections.Generic.List<long> buyGameItemCodeList = new System.Collections.Generic.List<long>();

	public System.Collections.Generic.List<byte> useInventoryItemList = new System.Collections.Generic.List<byte>();

	public XXP_LINEPANGPANG_V9_6_PreSinglePlayStartToS()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "XXP_LINEPANGPANG_V9_6_PreSinglePlayStartToS";
	}

	public override int GetLength()
	{
		int num = 0;
		if (!this.bSubMessageFlag)
		{
			num += XDR.Translator.Serializer.GetIntLength(nMsgID);
		}
		num += XDR.Translator.Serializer.GetLongLength(this.userNo);
		// The literal 4 is the Int32 count prefix that Save writes directly with BinaryWriter.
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
		return num + XDR.Translator.Serializer.GetByteLength(this.equipPet);
	}

	public override void Save(System.IO.BinaryWriter stream)
	{
		if (!this.bSubMessageFlag)
		{
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
		}
		XDR.Translator.Serializer.SaveLong(stream, this.userNo);
		stream.Write(System.Net.IPAddress.HostToNetworkOrder(this.buyGameItemCodeList.Count));
		foreach (long value in this.buyGameItemCodeList)
		{
			XDR.Translator.Serializer.SaveLong(stream, value);
		}
		stream.Write(System.Net.IPAddress.HostToNetworkOrder(this.useInventoryItemList.Count));
		foreach (byte value2 in this.useInventoryItemList)
		{
			XDR.Translator.Serializer.SaveByte(stream, value2);
		}
		// Written after both lists; Load reads it in the same final position.
		XDR.Translator.Serializer.SaveByte(stream, this.equipPet);
	}

	public override void Load(System.IO.BinaryReader stream)
	{
		if (!this.bSubMessageFlag)
		{
			int num = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (num != nMsgID)
			{
				throw new XDR.XDRException("XXP_LINEPANGPANG_V9_6_PreSinglePlayStartToS.Load() - Invalid message identifier");
			}
		}
		this.userNo = XDR.Translator.Serializer.LoadLong(stream);
		this.buyGameItemCodeList.Clear();
		// Count in network byte order; zero or less leaves the list empty after the Clear above.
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
		this.equipPet = XDR.Translator.Serializer.LoadByte(stream);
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
