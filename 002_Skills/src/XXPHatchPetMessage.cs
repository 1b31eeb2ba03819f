/*
 * Message classes for pet hatching and rate lists, each implementing IMessage with a fixed numeric
 * ID, a length calculation, and Save/Load methods that must walk the fields in the same order.
 * Unless a message is flagged as a sub-message, Save first writes its ID as a big-endian Int32,
 * and Load reads it back and throws XDRException if it differs. The hatch reply and the three
 * rate-list replies each carry a list, written as a big-endian Int32 count followed by entries
 * through Serializer.SaveMessage. Load reads those entries back into newly created objects through
 * Serializer.LoadMessage. GotchaPetInfo is the entry type used by all three rate-list replies.
 */
using System;
using System.Collections.Generic;

using XDR;
using XDR.Translator;

/// <summary>
/// One entry of a rate-list reply: two byte fields and three flags, kept on the wire in the order
/// id, grade, isLimited, isNew, isFreqUp.
/// </summary>
public sealed class XXP_LINEPANGPANG_V30_8_GotchaPetInfo : IMessage
{
	/// <summary>
	/// Written as the first Int32 of a standalone message and compared on Load, so changing it
	/// makes earlier saved streams of this type fail to load.
	/// </summary>
	public const int nMsgID = 62261530;
	/// <summary>
	/// When true, the ID header is left out of GetLength, Save and Load, so the fields start at the
	/// current stream position; the constructor sets it to false.
	/// </summary>
	private bool bSubMessageFlag;

	public byte id;
	public byte grade;
	public bool isLimited;
	public bool isNew;
	public bool isFreqUp;


	public XXP_LINEPANGPANG_V30_8_GotchaPetInfo()
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "XXP_LINEPANGPANG_V30_8_GotchaPetInfo";
	}

	public override int GetLength()
	{
		int nLength = 0;

		// The ID is counted only when Save will write it, which keeps GetLength equal to the
		// number of bytes Save emits.
		if (!bSubMessageFlag)
			nLength += Serializer.GetIntLength(nMsgID);

		nLength += Serializer.GetByteLength(id);
		nLength += Serializer.GetByteLength(grade);
		nLength += Serializer.GetBooleanLength(isLimited);
		nLength += Serializer.GetBooleanLength(isNew);
		nLength += Serializer.GetBooleanLength(isFreqUp);

		return nLength;
	}

	public override void Save(System.IO.BinaryWriter stream)
	{
		// HostToNetworkOrder makes the ID big-endian before BinaryWriter writes its four bytes, so
		// the header bytes come out in the same order on any host.
		if (!bSubMessageFlag)
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));

		Serializer.SaveByte(stream, id);
		Serializer.SaveByte(stream, grade);
		Serializer.SaveBoolean(stream, isLimited);
		Serializer.SaveBoolean(stream, isNew);
		Serializer.SaveBoolean(stream, isFreqUp);
	}

	public override void Load(System.IO.BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			// The four ID bytes are converted back to host order and checked before any field is
			// assigned, so a mismatch leaves this object's previous values untouched.
			int nMsg = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMsg != XXP_LINEPANGPANG_V30_8_GotchaPetInfo.nMsgID)
				throw new XDRException("XXP_LINEPANGPANG_V30_8_GotchaPetInfo.Load() - Invalid message identifier");
		}

		// This order must match Save exactly; swapping two lines here would shift every later
		// value by the size of the swapped field.
		id = Serializer.LoadByte(stream);
		grade = Serializer.LoadByte(stream);
		isLimited = Serializer.LoadBoolean(stream);
		isNew = Serializer.LoadBoolean(stream);
		isFreqUp = Serializer.LoadBoolean(stream);
	}

	/// <summary>
	/// Set this before GetLength, Save or Load, because all three decide from it whether the ID
	/// header is present.
	/// </summary>
	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}
}

/// <summary>
/// Request with a single long field; its length is the optional ID plus userNo and nothing else.
/// </summary>
public sealed class XXP_LINEPANGPANG_V30_8_HatchPetSilverCashToS : IMessage
{
	public const int nMsgID = 25528474;
	private bool bSubMessageFlag;

	public long userNo;


	public XXP_LINEPANGPANG_V30_8_HatchPetSilverCashToS()
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "XXP_LINEPANGPANG_V30_8_HatchPetSilverCashToS";
	}

	public override int GetLength()
	{
		int nLength = 0;

		if (!bSubMessageFlag)
			nLength += Serializer.GetIntLength(nMsgID);

		nLength += Serializer.GetLongLength(userNo);

		return nLength;
	}

	public override void Save(System.IO.BinaryWriter stream)
	{
		if (!bSubMessageFlag)
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));

		// userNo is the only payload, so a standalone message is just the header followed by this
		// value.
		Serializer.SaveLong(stream, userNo);

	}

	public override void Load(System.IO.BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int nMsg = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMsg != XXP_LINEPANGPANG_V30_8_HatchPetSilverCashToS.nMsgID)
				throw new XDRException("XXP_LINEPANGPANG_V30_8_HatchPetSilverCashToS.Load() - Invalid message identifier");
		}

		// After the header check, the only field to read is userNo.
		userNo = Serializer.LoadLong(stream);

	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}
}

/// <summary>
/// Hatch reply laid out as errCode, result count, result entries, cash, petEvtType, in that order
/// on the wire.
/// </summary>
public sealed class XXP_LINEPANGPANG_V30_8_HatchPetSilverCashToC : IMessage
{
	public const int nMsgID = 72133578;
	private bool bSubMessageFlag;

	public int errCode;
	public List<XXP_TELRERO_V30_5_HatchPetResultInfo> resultList;
	public uint cash;
	public sbyte petEvtType;

	public XXP_LINEPANGPANG_V30_8_HatchPetSilverCashToC()
	{
		bSubMessageFlag = false;
		// The list is created here so GetLength and Save can iterate it even when nothing was
		// added; if it is set to null, their foreach loops throw.
		resultList = new List<XXP_TELRERO_V30_5_HatchPetResultInfo>();
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "XXP_LINEPANGPANG_V30_8_HatchPetSilverCashToC";
	}

	public override int GetLength()
	{
		int nLength = 0;

		if (!bSubMessageFlag)
			nLength += Serializer.GetIntLength(nMsgID);

		nLength += Serializer.GetIntLength(errCode);
		// The count goes out through BinaryWriter.Write(int), which always writes four bytes. For
		// example, two results add 4 plus their two GetMessageLength values.
		nLength += 4;	// for fetching count

		foreach (IMessage each in resultList)
			nLength += Serializer.GetMessageLength(each);

		nLength += Serializer.GetUIntLength(cash);
		nLength += Serializer.GetSByteLength(petEvtType);
		return nLength;
	}

	public override void Save(System.IO.BinaryWriter stream)
	{
		if (!bSubMessageFlag)
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));

		Serializer.SaveInt(stream, errCode);
		// The count comes first and is taken from resultList.Count at the time of writing, so Load
		// knows how many entries follow before cash.
		stream.Write(System.Net.IPAddress.HostToNetworkOrder(resultList.Count));
		foreach (IMessage each in resultList)
			Serializer.SaveMessage(stream, each);

		Serializer.SaveUInt(stream, cash);
		Serializer.SaveSByte(stream, petEvtType);
	}

	public override void Load(System.IO.BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int nMsg = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMsg != XXP_LINEPANGPANG_V30_8_HatchPetSilverCashToC.nMsgID)
				throw new XDRException("XXP_LINEPANGPANG_V30_8_HatchPetSilverCashToC.Load() - Invalid message identifier");
		}

		errCode = Serializer.LoadInt(stream);
		// Cleared first so that a reused instance holds only this stream's results instead of
		// appending them to old ones.
		resultList.Clear();
		// A count of zero or less runs the loop no times, and reading goes straight on to cash.
		int count = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i = 0; i < count; ++i)
		{
			// A new object per entry is needed because the list keeps references; reusing one
			// instance would make every slot show the last entry read.
			XXP_TELRERO_V30_5_HatchPetResultInfo each = new XXP_TELRERO_V30_5_HatchPetResultInfo();
			Serializer.LoadMessage(stream, each);
			resultList.Add(each);
		}
		// cash and petEvtType follow the list, so they are read correctly only if every entry
		// above consumed exactly its own bytes.
		cash = Serializer.LoadUInt(stream);
		petEvtType = Serializer.LoadSByte(stream);
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}
}

/// <summary>
/// Same layout as HatchPetSilverCashToS, the optional ID and then userNo; only nMsgID tells the two
/// apart on the wire.
/// </summary>
public sealed class XXP_LINEPANGPANG_V30_8_SilverHatchPetRateListToS : IMessage
{
	public const int nMsgID = 53543002;
	private bool bSubMessageFlag;

	public long userNo;


	public XXP_LINEPANGPANG_V30_8_SilverHatchPetRateListToS()
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "XXP_LINEPANGPANG_V30_8_SilverHatchPetRateListToS";
	}

	public override int GetLength()
	{
		int nLength = 0;

		if (!bSubMessageFlag)
			nLength += Serializer.GetIntLength(nMsgID);

		nLength += Serializer.GetLongLength(userNo);

		return nLength;
	}

	public override void Save(System.IO.BinaryWriter stream)
	{
		if (!bSubMessageFlag)
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));

		Serializer.SaveLong(stream, userNo);

	}

	public override void Load(System.IO.BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int nMsg = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMsg != XXP_LINEPANGPANG_V30_8_SilverHatchPetRateListToS.nMsgID)
				throw new XDRException("XXP_LINEPANGPANG_V30_8_SilverHatchPetRateListToS.Load() - Invalid message identifier");
		}

		userNo = Serializer.LoadLong(stream);

	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}
}

/// <summary>
/// Reply with errCode followed by a counted list of GotchaPetInfo entries; no field follows the
/// list, so the last entry ends the message.
/// </summary>
public sealed class XXP_LINEPANGPANG_V30_8_SilverHatchPetRateListToC : IMessage
{
	public const int nMsgID = 160453978;
	private bool bSubMessageFlag;

	public int errCode;
    public List<XXP_LINEPANGPANG_V30_8_GotchaPetInfo> petinfoList;


	public XXP_LINEPANGPANG_V30_8_SilverHatchPetRateListToC()
	{
		bSubMessageFlag = false;
        // Created up front so that an empty reply still saves a count of zero instead of failing
        // in GetLength or Save.
        petinfoList = new List<XXP_LINEPANGPANG_V30_8_GotchaPetInfo>();

    }

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "XXP_LINEPANGPANG_V30_8_SilverHatchPetRateListToC";
	}

	public override int GetLength()
	{
		int nLength = 0;

		if (!bSubMessageFlag)
			nLength += Serializer.GetIntLength(nMsgID);

		nLength += Serializer.GetIntLength(errCode);
        // Four bytes for the Int32 count. With three entries, the list part is 4 plus three
        // GetMessageLength results.
        nLength += 4;	// for fetching count

        foreach (IMessage each in petinfoList)
            nLength += Serializer.GetMessageLength(each);

        return nLength;
	}

	public override void Save(System.IO.BinaryWriter stream)
	{
		if (!bSubMessageFlag)
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));

		Serializer.SaveInt(stream, errCode);
		// The count is converted to big-endian like the ID, and Load applies NetworkToHostOrder to
		// turn it back.
		stream.Write(System.Net.IPAddress.HostToNetworkOrder(petinfoList.Count));
		foreach (IMessage each in petinfoList)
			Serializer.SaveMessage(stream, each);
	}

	public override void Load(System.IO.BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int nMsg = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMsg != XXP_LINEPANGPANG_V30_8_SilverHatchPetRateListToC.nMsgID)
				throw new XDRException("XXP_LINEPANGPANG_V30_8_SilverHatchPetRateListToC.Load() - Invalid message identifier");
		}

		errCode = Serializer.LoadInt(stream);
		// With a count of 0 the list stays empty after this clear, and errCode is the only field
		// this call changes.
		petinfoList.Clear();
		int count = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i = 0; i < count; ++i)
		{
            // Each GotchaPetInfo is filled through Serializer.LoadMessage in the field order given
            // in that class's own Load.
            XXP_LINEPANGPANG_V30_8_GotchaPetInfo each = new XXP_LINEPANGPANG_V30_8_GotchaPetInfo();
			Serializer.LoadMessage(stream, each);
			petinfoList.Add(each);
		}
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}
}

/// <summary>
/// Shares the request layout of the other ToS classes here; a stream carrying another request's ID
/// is rejected by Load unless the sub-message flag is set.
/// </summary>
public sealed class XXP_LINEPANGPANG_V30_8_GoldHatchPetRateListToS : IMessage
{
	public const int nMsgID = 29405802;
	private bool bSubMessageFlag;

	public long userNo;


	public XXP_LINEPANGPANG_V30_8_GoldHatchPetRateListToS()
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "XXP_LINEPANGPANG_V30_8_GoldHatchPetRateListToS";
	}

	public override int GetLength()
	{
		int nLength = 0;

		if (!bSubMessageFlag)
			nLength += Serializer.GetIntLength(nMsgID);

		nLength += Serializer.GetLongLength(userNo);

		return nLength;
	}

	public override void Save(System.IO.BinaryWriter stream)
	{
		if (!bSubMessageFlag)
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));

		Serializer.SaveLong(stream, userNo);

	}

	public override void Load(System.IO.BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int nMsg = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMsg != XXP_LINEPANGPANG_V30_8_GoldHatchPetRateListToS.nMsgID)
				throw new XDRException("XXP_LINEPANGPANG_V30_8_GoldHatchPetRateListToS.Load() - Invalid message identifier");
		}

		userNo = Serializer.LoadLong(stream);

	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}
}

/// <summary>
/// Same wire layout as SilverHatchPetRateListToC. Because each Load compares the leading ID, a
/// standalone stream of one rate-list reply cannot be read as another.
/// </summary>
public sealed class XXP_LINEPANGPANG_V30_8_GoldHatchPetRateListToC : IMessage
{
	public const int nMsgID = 140506858;
	private bool bSubMessageFlag;

	public int errCode;
	public List<XXP_LINEPANGPANG_V30_8_GotchaPetInfo> petinfoList;


	public XXP_LINEPANGPANG_V30_8_GoldHatchPetRateListToC()
	{
		bSubMessageFlag = false;
        petinfoList = new List<XXP_LINEPANGPANG_V30_8_GotchaPetInfo>();

    }

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "XXP_LINEPANGPANG_V30_8_GoldHatchPetRateListToC";
	}

	public override int GetLength()
	{
		int nLength = 0;

		if (!bSubMessageFlag)
			nLength += Serializer.GetIntLength(nMsgID);

		nLength += Serializer.GetIntLength(errCode);
        // Counts the four bytes of the Int32 list length, which Save writes whether or not the
        // list has entries.
        nLength += 4;	// for fetching count

        foreach (IMessage each in petinfoList)
            nLength += Serializer.GetMessageLength(each);

        return nLength;
	}

	public override void Save(System.IO.BinaryWriter stream)
	{
		if (!bSubMessageFlag)
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));

		Serializer.SaveInt(stream, errCode);
		stream.Write(System.Net.IPAddress.HostToNetworkOrder(petinfoList.Count));
		foreach (IMessage each in petinfoList)
			Serializer.SaveMessage(stream, each);
	}

	public override void Load(System.IO.BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int nMsg = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMsg != XXP_LINEPANGPANG_V30_8_GoldHatchPetRateListToC.nMsgID)
				throw new XDRException("XXP_LINEPANGPANG_V30_8_GoldHatchPetRateListToC.Load() - Invalid message identifier");
		}

		errCode = Serializer.LoadInt(stream);
		// Cleared before reading so a reused instance does not mix entries from two replies.
		petinfoList.Clear();
        int count = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
        for (int i = 0; i < count; ++i)
        {
            XXP_LINEPANGPANG_V30_8_GotchaPetInfo each = new XXP_LINEPANGPANG_V30_8_GotchaPetInfo();
            Serializer.LoadMessage(stream, each);
            petinfoList.Add(each);
        }
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}
}

/// <summary>
/// Request of the same shape as the other rate-list requests: the optional header, then userNo.
/// </summary>
public sealed class XXP_LINEPANGPANG_V30_8_PlatinumHatchPetRateListToS : IMessage
{
	public const int nMsgID = 234646602;
	private bool bSubMessageFlag;

	public long userNo;


	public XXP_LINEPANGPANG_V30_8_PlatinumHatchPetRateListToS()
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "XXP_LINEPANGPANG_V30_8_PlatinumHatchPetRateListToS";
	}

	public override int GetLength()
	{
		int nLength = 0;

		if (!bSubMessageFlag)
			nLength += Serializer.GetIntLength(nMsgID);

		nLength += Serializer.GetLongLength(userNo);

		return nLength;
	}

	public override void Save(System.IO.BinaryWriter stream)
	{
		if (!bSubMessageFlag)
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));

		Serializer.SaveLong(stream, userNo);

	}

	public override void Load(System.IO.BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int nMsg = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMsg != XXP_LINEPANGPANG_V30_8_PlatinumHatchPetRateListToS.nMsgID)
				throw new XDRException("XXP_LINEPANGPANG_V30_8_PlatinumHatchPetRateListToS.Load() - Invalid message identifier");
		}

		userNo = Serializer.LoadLong(stream);

	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}
}

/// <summary>
/// Third rate-list reply with the errCode-then-list layout; it differs from the other two only in
/// nMsgID and name.
/// </summary>
public sealed class XXP_LINEPANGPANG_V30_8_PlatinumHatchPetRateListToC : IMessage
{
	public const int nMsgID = 39894874;
	private bool bSubMessageFlag;

	public int errCode;
	public List<XXP_LINEPANGPANG_V30_8_GotchaPetInfo> petinfoList;


	public XXP_LINEPANGPANG_V30_8_PlatinumHatchPetRateListToC()
	{
		bSubMessageFlag = false;
		petinfoList = new List<XXP_LINEPANGPANG_V30_8_GotchaPetInfo>();

    }

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "XXP_LINEPANGPANG_V30_8_PlatinumHatchPetRateListToC";
	}

	public override int GetLength()
	{
		int nLength = 0;

		if (!bSubMessageFlag)
			nLength += Serializer.GetIntLength(nMsgID);

		nLength += Serializer.GetIntLength(errCode);
        nLength += 4;	// for fetching count

        foreach (IMessage each in petinfoList)
            nLength += Serializer.GetMessageLength(each);

        return nLength;
	}

	public override void Save(System.IO.BinaryWriter stream)
	{
		if (!bSubMessageFlag)
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));

		Serializer.SaveInt(stream, errCode);
		// The count written here must equal the number of SaveMessage calls below, which holds
		// because both come from the same list.
		stream.Write(System.Net.IPAddress.HostToNetworkOrder(petinfoList.Count));
		foreach (IMessage each in petinfoList)
			Serializer.SaveMessage(stream, each);
	}

	public override void Load(System.IO.BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int nMsg = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMsg != XXP_LINEPANGPANG_V30_8_PlatinumHatchPetRateListToC.nMsgID)
				throw new XDRException("XXP_LINEPANGPANG_V30_8_PlatinumHatchPetRateListToC.Load() - Invalid message identifier");
		}

		errCode = Serializer.LoadInt(stream);
		petinfoList.Clear();
        // Entries are read until count is reached; a stream that ends early makes the reader stop
        // partway with the list partly filled.
        int count = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
        for (int i = 0; i < count; ++i)
        {
            XXP_LINEPANGPANG_V30_8_GotchaPetInfo each = new XXP_LINEPANGPANG_V30_8_GotchaPetInfo();
            Serializer.LoadMessage(stream, each);
            petinfoList.Add(each);
        }
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}
}
