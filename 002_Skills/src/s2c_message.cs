/*
 * Defines network messages that turn their public fields into a binary stream and back through the
 * XDR Serializer helpers. Each class pairs a constant identifier with three methods that must
 * agree on field order: GetLength adds up the sizes, Save writes the fields and Load reads them
 * back in that same sequence. Unless the sub-message flag has been set, every message starts with
 * its identifier as a 4-byte int in network byte order, and Load throws XDRException when that
 * header does not match. Classes ending in ToS carry a single long, the ToC classes open with an
 * int error code, and four of them hold a count-prefixed list.
 */
using System;
using System.Collections.Generic;
using System.IO;
using XDR;
using XDR.Translator;
using System.Net;
/// <summary>
/// Response of fifteen scalar fields written in a fixed order: an int, three uints, six booleans,
/// two uints, two bytes and a final int. It has no lists, so its length changes only with the
/// sub-message flag and whatever the Serializer helpers report for each type.
/// </summary>
public sealed class XXP_TELRERO_V9_6_HatcheryInfoToC : XDR.IMessage
{
    /// <summary>
    /// Written as the header by Save and compared by Load, so both ends must use the same value or
    /// Load throws before reading any field.
    /// </summary>
    public const int nMsgID = 254460186;
    /// <summary>
    /// Set to false by the constructor. When true, GetLength, Save and Load all skip the identifier
    /// header, so the flag must match on the writing and reading sides.
    /// </summary>
    private bool bSubMessageFlag; 
    public int errCode;
    public uint normalCoin;
    public uint normalCash;
    public uint premiumCash;
    public bool onSale_NormalCoin;
    public bool onSale_NormalCash;
    public bool onSale_PremiumCash;
    public bool doubleEvt_NormalCoin;
    public bool doubleEvt_NormalCash;
    public bool doubleEvt_PremiumCash;
    public uint cash;
    public uint coin;
    public byte star2;
    public byte star3;
    public int hatchMode;

	public XXP_TELRERO_V9_6_HatcheryInfoToC()
	{
		bSubMessageFlag = false;
	} 

	public override int GetID()
	{
		return nMsgID;
	} 
	public override string GetName()
	{
		return "XXP_TELRERO_V9_6_HatcheryInfoToC";
	} 
	/// <summary>
	/// Sums the same fields in the same order as Save. A field added to Save and Load must also be
	/// added here, or the reported length will be wrong.
	/// </summary>
	public override int GetLength()
	{
        int nSize = 0;

        // The header is counted only for a standalone message, in step with the check in Save.
        if (!bSubMessageFlag)
            nSize += Serializer.GetIntLength(XXP_TELRERO_V9_6_HatcheryInfoToC.nMsgID);

        nSize += Serializer.GetIntLength(this.errCode); 

        nSize += Serializer.GetUIntLength(this.normalCoin); 

        nSize += Serializer.GetUIntLength(this.normalCash); 

        nSize += Serializer.GetUIntLength(this.premiumCash); 

        // The six booleans follow the three uints and come before the next two uints. Moving one
        // shifts every later field on the wire.
        nSize += Serializer.GetBooleanLength(this.onSale_NormalCoin); 

        nSize += Serializer.GetBooleanLength(this.onSale_NormalCash); 

        nSize += Serializer.GetBooleanLength(this.onSale_PremiumCash); 

        nSize += Serializer.GetBooleanLength(this.doubleEvt_NormalCoin); 

        nSize += Serializer.GetBooleanLength(this.doubleEvt_NormalCash); 

        nSize += Serializer.GetBooleanLength(this.doubleEvt_PremiumCash); 

        nSize += Serializer.GetUIntLength(this.cash); 

        nSize += Serializer.GetUIntLength(this.coin); 

        nSize += Serializer.GetByteLength(this.star2); 

        nSize += Serializer.GetByteLength(this.star3); 

        nSize += Serializer.GetIntLength(this.hatchMode); 
        return nSize;
	} 
	/// <summary>
	/// Field order here is the wire format and must be mirrored exactly by Load and GetLength.
	/// </summary>
	public override void Save(System.IO.BinaryWriter stream)
	{
        // The header is written with stream.Write rather than a Serializer call, after
        // IPAddress.HostToNetworkOrder, so on a little-endian host its bytes go out most
        // significant first.
        if (!bSubMessageFlag)
            stream.Write(IPAddress.HostToNetworkOrder(XXP_TELRERO_V9_6_HatcheryInfoToC.nMsgID));

        Serializer.SaveInt(stream, this.errCode); 

        Serializer.SaveUInt(stream, this.normalCoin); 

        Serializer.SaveUInt(stream, this.normalCash); 

        Serializer.SaveUInt(stream, this.premiumCash); 

        Serializer.SaveBoolean(stream, this.onSale_NormalCoin); 

        Serializer.SaveBoolean(stream, this.onSale_NormalCash); 

        Serializer.SaveBoolean(stream, this.onSale_PremiumCash); 

        Serializer.SaveBoolean(stream, this.doubleEvt_NormalCoin); 

        Serializer.SaveBoolean(stream, this.doubleEvt_NormalCash); 

        Serializer.SaveBoolean(stream, this.doubleEvt_PremiumCash); 

        Serializer.SaveUInt(stream, this.cash); 

        Serializer.SaveUInt(stream, this.coin); 

        Serializer.SaveByte(stream, this.star2); 

        Serializer.SaveByte(stream, this.star3); 

        Serializer.SaveInt(stream, this.hatchMode); 
        return;
	} 
	public override void Load(System.IO.BinaryReader stream)
	{
        // Only a standalone message has a header to read. If fewer than 4 bytes remain,
        // BinaryReader.ReadInt32 throws EndOfStreamException.
        if (!bSubMessageFlag)
        {
            int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            
            // By the time this check throws, the 4 header bytes have already been consumed and no
            // field has been changed.
            if (nMessageID != XXP_TELRERO_V9_6_HatcheryInfoToC.nMsgID)
                throw (new XDRException(
                    "XXP_TELRERO_V9_6_HatcheryInfoToC.Load() - Invalid message identifier"));
        } 
        // Fields are assigned one at a time, so if a read fails partway through, the earlier
        // fields hold new values and the later ones keep their old ones.
        this.errCode = Serializer.LoadInt(stream); 

        this.normalCoin = Serializer.LoadUInt(stream); 

        this.normalCash = Serializer.LoadUInt(stream); 

        this.premiumCash = Serializer.LoadUInt(stream); 

        this.onSale_NormalCoin = Serializer.LoadBoolean(stream); 

        this.onSale_NormalCash = Serializer.LoadBoolean(stream); 

        this.onSale_PremiumCash = Serializer.LoadBoolean(stream); 

        this.doubleEvt_NormalCoin = Serializer.LoadBoolean(stream); 

        this.doubleEvt_NormalCash = Serializer.LoadBoolean(stream); 

        this.doubleEvt_PremiumCash = Serializer.LoadBoolean(stream); 

        this.cash = Serializer.LoadUInt(stream); 

        this.coin = Serializer.LoadUInt(stream); 

        this.star2 = Serializer.LoadByte(stream); 

        this.star3 = Serializer.LoadByte(stream); 

        this.hatchMode = Serializer.LoadInt(stream); 
        return;
	} 
	/// <summary>
	/// If Save ran with the flag off and Load runs with it on (or the reverse), every field is
	/// shifted by the 4-byte header and the data is misread.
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
/// Response holding one boolean after the optional header.
/// </summary>
public sealed class XXP_TELRERO_V9_6_OpenHatchPetEventToC : XDR.IMessage
{
    public const int nMsgID = 17592250;
    private bool bSubMessageFlag; 
    public bool isOpen;

	public XXP_TELRERO_V9_6_OpenHatchPetEventToC()
	{
		bSubMessageFlag = false;
	} 

	public override int GetID()
	{
		return nMsgID;
	} 
	public override string GetName()
	{
		return "XXP_TELRERO_V9_6_OpenHatchPetEventToC";
	} 
	public override int GetLength()
	{
        int nSize = 0;

        if (!bSubMessageFlag)
            nSize += Serializer.GetIntLength(XXP_TELRERO_V9_6_OpenHatchPetEventToC.nMsgID);

        // The boolean is the only payload, so apart from the header the whole size is whatever
        // Serializer.GetBooleanLength returns.
        nSize += Serializer.GetBooleanLength(this.isOpen); 
        return nSize;
	} 
	public override void Save(System.IO.BinaryWriter stream)
	{
        if (!bSubMessageFlag)
            stream.Write(IPAddress.HostToNetworkOrder(XXP_TELRERO_V9_6_OpenHatchPetEventToC.nMsgID));

        Serializer.SaveBoolean(stream, this.isOpen); 
        return;
	} 
	public override void Load(System.IO.BinaryReader stream)
	{
        if (!bSubMessageFlag)
        {
            int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            
            if (nMessageID != XXP_TELRERO_V9_6_OpenHatchPetEventToC.nMsgID)
                throw (new XDRException(
                    "XXP_TELRERO_V9_6_OpenHatchPetEventToC.Load() - Invalid message identifier"));
        } 
        // Read only after the header check passes. A mismatched identifier leaves isOpen
        // unchanged.
        this.isOpen = Serializer.LoadBoolean(stream); 
        return;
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
/// Record of two bytes followed by an int. The three ToC hatch responses use it as the element type
/// of their resultList. Those classes pass each entry to Serializer.SaveMessage and
/// Serializer.LoadMessage without setting its flag themselves, so whether its header appears is
/// decided by those helpers and this instance's bSubMessageFlag.
/// </summary>
public sealed class XXP_TELRERO_V9_6_HatchPetResultInfo : XDR.IMessage
{
    /// <summary>
    /// The identifier is checked on Load only when the flag is false, so nested entries rely on the
    /// flag being consistent between writer and reader.
    /// </summary>
    public const int nMsgID = 220989754;
    private bool bSubMessageFlag; 
    public byte petIDResult;
    public byte petGrade;
    public int starResult;

	public XXP_TELRERO_V9_6_HatchPetResultInfo()
	{
		bSubMessageFlag = false;
	} 

	public override int GetID()
	{
		return nMsgID;
	} 
	public override string GetName()
	{
		return "XXP_TELRERO_V9_6_HatchPetResultInfo";
	} 
	public override int GetLength()
	{
        int nSize = 0;

        if (!bSubMessageFlag)
            nSize += Serializer.GetIntLength(XXP_TELRERO_V9_6_HatchPetResultInfo.nMsgID);

        // Two single-byte fields come first, then the int. This order must match Save and Load.
        nSize += Serializer.GetByteLength(this.petIDResult); 

        nSize += Serializer.GetByteLength(this.petGrade); 

        nSize += Serializer.GetIntLength(this.starResult); 
        return nSize;
	} 
	public override void Save(System.IO.BinaryWriter stream)
	{
        if (!bSubMessageFlag)
            stream.Write(IPAddress.HostToNetworkOrder(XXP_TELRERO_V9_6_HatchPetResultInfo.nMsgID));

        Serializer.SaveByte(stream, this.petIDResult); 

        Serializer.SaveByte(stream, this.petGrade); 

        Serializer.SaveInt(stream, this.starResult); 
        return;
	} 
	public override void Load(System.IO.BinaryReader stream)
	{
        if (!bSubMessageFlag)
        {
            int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            
            if (nMessageID != XXP_TELRERO_V9_6_HatchPetResultInfo.nMsgID)
                throw (new XDRException(
                    "XXP_TELRERO_V9_6_HatchPetResultInfo.Load() - Invalid message identifier"));
        } 
        // New values overwrite the instance in place. A reused instance keeps nothing from earlier
        // loads once all three reads succeed.
        this.petIDResult = Serializer.LoadByte(stream); 

        this.petGrade = Serializer.LoadByte(stream); 

        this.starResult = Serializer.LoadInt(stream); 
        return;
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
/// Request carrying only a long after the header.
/// </summary>
public sealed class XXP_TELRERO_V9_6_HatchPetNormalCoinToS : XDR.IMessage
{
    public const int nMsgID = 121198218;
    private bool bSubMessageFlag; 
    public long userNo;

	public XXP_TELRERO_V9_6_HatchPetNormalCoinToS()
	{
		bSubMessageFlag = false;
	} 

	public override int GetID()
	{
		return nMsgID;
	} 
	public override string GetName()
	{
		return "XXP_TELRERO_V9_6_HatchPetNormalCoinToS";
	} 
	public override int GetLength()
	{
        int nSize = 0;

        if (!bSubMessageFlag)
            nSize += Serializer.GetIntLength(XXP_TELRERO_V9_6_HatchPetNormalCoinToS.nMsgID);

        // The payload size is the header plus one long, as reported by the Serializer helpers.
        nSize += Serializer.GetLongLength(this.userNo); 
        return nSize;
	} 
	public override void Save(System.IO.BinaryWriter stream)
	{
        if (!bSubMessageFlag)
            stream.Write(IPAddress.HostToNetworkOrder(XXP_TELRERO_V9_6_HatchPetNormalCoinToS.nMsgID));

        Serializer.SaveLong(stream, this.userNo); 
        return;
	} 
	public override void Load(System.IO.BinaryReader stream)
	{
        if (!bSubMessageFlag)
        {
            int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            
            if (nMessageID != XXP_TELRERO_V9_6_HatchPetNormalCoinToS.nMsgID)
                throw (new XDRException(
                    "XXP_TELRERO_V9_6_HatchPetNormalCoinToS.Load() - Invalid message identifier"));
        } 
        // The long is read only after the identifier check passes.
        this.userNo = Serializer.LoadLong(stream); 
        return;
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
/// Response with an error code, a count-prefixed list of HatchPetResultInfo records, then a uint,
/// two bytes and an int.
/// </summary>
public sealed class XXP_TELRERO_V9_6_HatchPetNormalCoinToC : XDR.IMessage
{
    public const int nMsgID = 206468554;
    private bool bSubMessageFlag; 
    public int errCode;
    /// <summary>
    /// Created together with the object, so an empty list is saved as a count of zero. Assigning
    /// null would make GetLength and Save throw NullReferenceException when they iterate it.
    /// </summary>
    public List<XXP_TELRERO_V9_6_HatchPetResultInfo> resultList = 
					new List<XXP_TELRERO_V9_6_HatchPetResultInfo>();
    public uint coin;
    public byte twoStar;
    public byte threeStar;
    public int hatchMode;

	public XXP_TELRERO_V9_6_HatchPetNormalCoinToC()
	{
		bSubMessageFlag = false;
	} 

	public override int GetID()
	{
		return nMsgID;
	} 
	public override string GetName()
	{
		return "XXP_TELRERO_V9_6_HatchPetNormalCoinToC";
	} 
	public override int GetLength()
	{
        int nSize = 0;

        if (!bSubMessageFlag)
            nSize += Serializer.GetIntLength(XXP_TELRERO_V9_6_HatchPetNormalCoinToC.nMsgID);

        nSize += Serializer.GetIntLength(this.errCode); 

        // A fixed 4 bytes for the list count that Save writes with stream.Write. With two results
        // the list adds 4 plus both entries' GetMessageLength values.
        nSize += sizeof(int);

        // Each entry is measured through Serializer.GetMessageLength, so an entry's own flag
        // affects the total.
        foreach (IMessage messageResultList in this.resultList)
        {
            nSize += Serializer.GetMessageLength(messageResultList);
        }

        nSize += Serializer.GetUIntLength(this.coin); 

        nSize += Serializer.GetByteLength(this.twoStar); 

        nSize += Serializer.GetByteLength(this.threeStar); 

        nSize += Serializer.GetIntLength(this.hatchMode); 
        return nSize;
	} 
	public override void Save(System.IO.BinaryWriter stream)
	{
        if (!bSubMessageFlag)
            stream.Write(IPAddress.HostToNetworkOrder(XXP_TELRERO_V9_6_HatchPetNormalCoinToC.nMsgID));

        Serializer.SaveInt(stream, this.errCode); 

        // The count is written directly in network byte order. For three entries on a
        // little-endian host the bytes are 00 00 00 03, followed by the three messages.
        stream.Write(IPAddress.HostToNetworkOrder(this.resultList.Count));
        foreach (IMessage messageResultList in this.resultList)
        {
            Serializer.SaveMessage(stream, messageResultList);
        }

        Serializer.SaveUInt(stream, this.coin); 

        Serializer.SaveByte(stream, this.twoStar); 

        Serializer.SaveByte(stream, this.threeStar); 

        Serializer.SaveInt(stream, this.hatchMode); 
        return;
	} 
	public override void Load(System.IO.BinaryReader stream)
	{
        if (!bSubMessageFlag)
        {
            int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            
            if (nMessageID != XXP_TELRERO_V9_6_HatchPetNormalCoinToC.nMsgID)
                throw (new XDRException(
                    "XXP_TELRERO_V9_6_HatchPetNormalCoinToC.Load() - Invalid message identifier"));
        } 
        this.errCode = Serializer.LoadInt(stream); 

        // Cleared first so a reused instance does not keep results from an earlier Load.
        this.resultList.Clear();
        // A count of zero or less skips the loop and leaves the list empty. No upper bound is
        // checked, so a corrupt count keeps reading until the stream runs out.
        int nResultListLength = IPAddress.NetworkToHostOrder(stream.ReadInt32());
        for (int i = 0; i < nResultListLength; ++i)
        {
            // A new record is created for each entry, so no two list items share state.
            XXP_TELRERO_V9_6_HatchPetResultInfo _msg = 
							new XXP_TELRERO_V9_6_HatchPetResultInfo();
            Serializer.LoadMessage(stream, _msg);
            this.resultList.Add(_msg);
        }

        // Read only after every list entry is consumed, so a mis-sized entry misaligns all of the
        // fields that follow.
        this.coin = Serializer.LoadUInt(stream); 

        this.twoStar = Serializer.LoadByte(stream); 

        this.threeStar = Serializer.LoadByte(stream); 

        this.hatchMode = Serializer.LoadInt(stream); 
        return;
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
/// Same layout as HatchPetNormalCoinToS: one long after the header. Only the identifier tells the
/// two apart.
/// </summary>
public sealed class XXP_TELRERO_V9_6_HatchPetNormalCashToS : XDR.IMessage
{
    public const int nMsgID = 123519786;
    private bool bSubMessageFlag; 
    public long userNo;

	public XXP_TELRERO_V9_6_HatchPetNormalCashToS()
	{
		bSubMessageFlag = false;
	} 

	public override int GetID()
	{
		return nMsgID;
	} 
	public override string GetName()
	{
		return "XXP_TELRERO_V9_6_HatchPetNormalCashToS";
	} 
	public override int GetLength()
	{
        int nSize = 0;

        if (!bSubMessageFlag)
            nSize += Serializer.GetIntLength(XXP_TELRERO_V9_6_HatchPetNormalCashToS.nMsgID);

        // The size is the optional header plus the long, exactly as for the other ToS requests.
        nSize += Serializer.GetLongLength(this.userNo); 
        return nSize;
	} 
	public override void Save(System.IO.BinaryWriter stream)
	{
        if (!bSubMessageFlag)
            stream.Write(IPAddress.HostToNetworkOrder(XXP_TELRERO_V9_6_HatchPetNormalCashToS.nMsgID));

        Serializer.SaveLong(stream, this.userNo); 
        return;
	} 
	public override void Load(System.IO.BinaryReader stream)
	{
        if (!bSubMessageFlag)
        {
            int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            
            if (nMessageID != XXP_TELRERO_V9_6_HatchPetNormalCashToS.nMsgID)
                throw (new XDRException(
                    "XXP_TELRERO_V9_6_HatchPetNormalCashToS.Load() - Invalid message identifier"));
        } 
        this.userNo = Serializer.LoadLong(stream); 
        return;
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
/// Same layout as HatchPetNormalCoinToC, with the uint after the list named cash instead of coin.
/// </summary>
public sealed class XXP_TELRERO_V9_6_HatchPetNormalCashToC : XDR.IMessage
{
    public const int nMsgID = 201540586;
    private bool bSubMessageFlag; 
    public int errCode;
    public List<XXP_TELRERO_V9_6_HatchPetResultInfo> resultList = 
					new List<XXP_TELRERO_V9_6_HatchPetResultInfo>();
    public uint cash;
    public byte twoStar;
    public byte threeStar;
    public int hatchMode;

	public XXP_TELRERO_V9_6_HatchPetNormalCashToC()
	{
		bSubMessageFlag = false;
	} 

	public override int GetID()
	{
		return nMsgID;
	} 
	public override string GetName()
	{
		return "XXP_TELRERO_V9_6_HatchPetNormalCashToC";
	} 
	public override int GetLength()
	{
        int nSize = 0;

        if (!bSubMessageFlag)
            nSize += Serializer.GetIntLength(XXP_TELRERO_V9_6_HatchPetNormalCashToC.nMsgID);

        nSize += Serializer.GetIntLength(this.errCode); 

        // The 4 bytes for the list count that Save writes before the entries.
        nSize += sizeof(int);

        foreach (IMessage messageResultList in this.resultList)
        {
            nSize += Serializer.GetMessageLength(messageResultList);
        }

        nSize += Serializer.GetUIntLength(this.cash); 

        nSize += Serializer.GetByteLength(this.twoStar); 

        nSize += Serializer.GetByteLength(this.threeStar); 

        nSize += Serializer.GetIntLength(this.hatchMode); 
        return nSize;
	} 
	public override void Save(System.IO.BinaryWriter stream)
	{
        if (!bSubMessageFlag)
            stream.Write(IPAddress.HostToNetworkOrder(XXP_TELRERO_V9_6_HatchPetNormalCashToC.nMsgID));

        Serializer.SaveInt(stream, this.errCode); 

        // The count goes out big-endian before the entries, and Load reads it back to know how
        // many records to create.
        stream.Write(IPAddress.HostToNetworkOrder(this.resultList.Count));
        foreach (IMessage messageResultList in this.resultList)
        {
            Serializer.SaveMessage(stream, messageResultList);
        }

        Serializer.SaveUInt(stream, this.cash); 

        Serializer.SaveByte(stream, this.twoStar); 

        Serializer.SaveByte(stream, this.threeStar); 

        Serializer.SaveInt(stream, this.hatchMode); 
        return;
	} 
	public override void Load(System.IO.BinaryReader stream)
	{
        if (!bSubMessageFlag)
        {
            int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            
            if (nMessageID != XXP_TELRERO_V9_6_HatchPetNormalCashToC.nMsgID)
                throw (new XDRException(
                    "XXP_TELRERO_V9_6_HatchPetNormalCashToC.Load() - Invalid message identifier"));
        } 
        this.errCode = Serializer.LoadInt(stream); 

        // Emptied before loading so the result reflects only this stream.
        this.resultList.Clear();
        // A negative count gives an empty list, and the fields after it are read immediately.
        int nResultListLength = IPAddress.NetworkToHostOrder(stream.ReadInt32());
        for (int i = 0; i < nResultListLength; ++i)
        {
            XXP_TELRERO_V9_6_HatchPetResultInfo _msg = 
							new XXP_TELRERO_V9_6_HatchPetResultInfo();
            Serializer.LoadMessage(stream, _msg);
            this.resultList.Add(_msg);
        }

        this.cash = Serializer.LoadUInt(stream); 

        this.twoStar = Serializer.LoadByte(stream); 

        this.threeStar = Serializer.LoadByte(stream); 

        this.hatchMode = Serializer.LoadInt(stream); 
        return;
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
/// Request of one long. It differs from the other ToS hatch requests only in its identifier.
/// </summary>
public sealed class XXP_TELRERO_V9_6_HatchPetPremiumCashToS : XDR.IMessage
{
    public const int nMsgID = 209834986;
    private bool bSubMessageFlag; 
    public long userNo;

	public XXP_TELRERO_V9_6_HatchPetPremiumCashToS()
	{
		bSubMessageFlag = false;
	} 

	public override int GetID()
	{
		return nMsgID;
	} 
	public override string GetName()
	{
		return "XXP_TELRERO_V9_6_HatchPetPremiumCashToS";
	} 
	public override int GetLength()
	{
        int nSize = 0;

        if (!bSubMessageFlag)
            nSize += Serializer.GetIntLength(XXP_TELRERO_V9_6_HatchPetPremiumCashToS.nMsgID);

        // Contributes the long's size on top of the optional header.
        nSize += Serializer.GetLongLength(this.userNo); 
        return nSize;
	} 
	public override void Save(System.IO.BinaryWriter stream)
	{
        if (!bSubMessageFlag)
            stream.Write(IPAddress.HostToNetworkOrder(XXP_TELRERO_V9_6_HatchPetPremiumCashToS.nMsgID));

        Serializer.SaveLong(stream, this.userNo); 
        return;
	} 
	public override void Load(System.IO.BinaryReader stream)
	{
        if (!bSubMessageFlag)
        {
            int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            
            if (nMessageID != XXP_TELRERO_V9_6_HatchPetPremiumCashToS.nMsgID)
                throw (new XDRException(
                    "XXP_TELRERO_V9_6_HatchPetPremiumCashToS.Load() - Invalid message identifier"));
        } 
        this.userNo = Serializer.LoadLong(stream); 
        return;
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
/// Field for field the same layout as HatchPetNormalCashToC. With the sub-message flag set there is
/// no header, and nothing in the bytes tells the two apart.
/// </summary>
public sealed class XXP_TELRERO_V9_6_HatchPetPremiumCashToC : XDR.IMessage
{
    public const int nMsgID = 200166026;
    private bool bSubMessageFlag; 
    public int errCode;
    public List<XXP_TELRERO_V9_6_HatchPetResultInfo> resultList = 
					new List<XXP_TELRERO_V9_6_HatchPetResultInfo>();
    public uint cash;
    public byte twoStar;
    public byte threeStar;
    public int hatchMode;

	public XXP_TELRERO_V9_6_HatchPetPremiumCashToC()
	{
		bSubMessageFlag = false;
	} 

	public override int GetID()
	{
		return nMsgID;
	} 
	public override string GetName()
	{
		return "XXP_TELRERO_V9_6_HatchPetPremiumCashToC";
	} 
	public override int GetLength()
	{
        int nSize = 0;

        if (!bSubMessageFlag)
            nSize += Serializer.GetIntLength(XXP_TELRERO_V9_6_HatchPetPremiumCashToC.nMsgID);

        nSize += Serializer.GetIntLength(this.errCode); 

        // Fixed 4 bytes for the entry count, independent of how many entries follow.
        nSize += sizeof(int);

        foreach (IMessage messageResultList in this.resultList)
        {
            nSize += Serializer.GetMessageLength(messageResultList);
        }

        nSize += Serializer.GetUIntLength(this.cash); 

        nSize += Serializer.GetByteLength(this.twoStar); 

        nSize += Serializer.GetByteLength(this.threeStar); 

        nSize += Serializer.GetIntLength(this.hatchMode); 
        return nSize;
	} 
	public override void Save(System.IO.BinaryWriter stream)
	{
        if (!bSubMessageFlag)
            stream.Write(IPAddress.HostToNetworkOrder(XXP_TELRERO_V9_6_HatchPetPremiumCashToC.nMsgID));

        Serializer.SaveInt(stream, this.errCode); 

        // Count in network byte order, then each result through Serializer.SaveMessage, mirrored
        // by the loop in Load.
        stream.Write(IPAddress.HostToNetworkOrder(this.resultList.Count));
        foreach (IMessage messageResultList in this.resultList)
        {
            Serializer.SaveMessage(stream, messageResultList);
        }

        Serializer.SaveUInt(stream, this.cash); 

        Serializer.SaveByte(stream, this.twoStar); 

        Serializer.SaveByte(stream, this.threeStar); 

        Serializer.SaveInt(stream, this.hatchMode); 
        return;
	} 
	public override void Load(System.IO.BinaryReader stream)
	{
        if (!bSubMessageFlag)
        {
            int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            
            if (nMessageID != XXP_TELRERO_V9_6_HatchPetPremiumCashToC.nMsgID)
                throw (new XDRException(
                    "XXP_TELRERO_V9_6_HatchPetPremiumCashToC.Load() - Invalid message identifier"));
        } 
        this.errCode = Serializer.LoadInt(stream); 

        // Reset before reading so repeated loads replace the list rather than append to it.
        this.resultList.Clear();
        // Every iteration creates one HatchPetResultInfo and lets Serializer.LoadMessage fill it.
        int nResultListLength = IPAddress.NetworkToHostOrder(stream.ReadInt32());
        for (int i = 0; i < nResultListLength; ++i)
        {
            XXP_TELRERO_V9_6_HatchPetResultInfo _msg = 
							new XXP_TELRERO_V9_6_HatchPetResultInfo();
            Serializer.LoadMessage(stream, _msg);
            this.resultList.Add(_msg);
        }

        this.cash = Serializer.LoadUInt(stream); 

        this.twoStar = Serializer.LoadByte(stream); 

        this.threeStar = Serializer.LoadByte(stream); 

        this.hatchMode = Serializer.LoadInt(stream); 
        return;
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
/// Request holding a single long after the optional header.
/// </summary>
public sealed class XXP_TELRERO_V9_6_MainPlayStartToS : XDR.IMessage
{
    public const int nMsgID = 86300202;
    private bool bSubMessageFlag; 
    public long userNo;

	public XXP_TELRERO_V9_6_MainPlayStartToS()
	{
		bSubMessageFlag = false;
	} 

	public override int GetID()
	{
		return nMsgID;
	} 
	public override string GetName()
	{
		return "XXP_TELRERO_V9_6_MainPlayStartToS";
	} 
	public override int GetLength()
	{
        int nSize = 0;

        if (!bSubMessageFlag)
            nSize += Serializer.GetIntLength(XXP_TELRERO_V9_6_MainPlayStartToS.nMsgID);

        // The length is the header, if present, plus one long.
        nSize += Serializer.GetLongLength(this.userNo); 
        return nSize;
	} 
	public override void Save(System.IO.BinaryWriter stream)
	{
        if (!bSubMessageFlag)
            stream.Write(IPAddress.HostToNetworkOrder(XXP_TELRERO_V9_6_MainPlayStartToS.nMsgID));

        Serializer.SaveLong(stream, this.userNo); 
        return;
	} 
	public override void Load(System.IO.BinaryReader stream)
	{
        if (!bSubMessageFlag)
        {
            int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            
            if (nMessageID != XXP_TELRERO_V9_6_MainPlayStartToS.nMsgID)
                throw (new XDRException(
                    "XXP_TELRERO_V9_6_MainPlayStartToS.Load() - Invalid message identifier"));
        } 
        // The long is assigned only after the identifier matches.
        this.userNo = Serializer.LoadLong(stream); 
        return;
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
/// Response with an int, a boolean, a count-prefixed list of ushort values, two bytes and an sbyte.
/// </summary>
public sealed class XXP_TELRERO_V9_6_MainPlayStartToC : XDR.IMessage
{
    public const int nMsgID = 97252074;
    private bool bSubMessageFlag; 
    public int errCode;
    public bool enableGameItem;
    /// <summary>
    /// Starts empty, so saving without adding items writes a count of zero and no elements.
    /// </summary>
    public List<ushort> inventory = 
					new List<ushort>();
    public byte equipPet;
    public byte petGrade;
    public sbyte petEvetType;

	public XXP_TELRERO_V9_6_MainPlayStartToC()
	{
		bSubMessageFlag = false;
	} 

	public override int GetID()
	{
		return nMsgID;
	} 
	public override string GetName()
	{
		return "XXP_TELRERO_V9_6_MainPlayStartToC";
	} 
	public override int GetLength()
	{
        int nSize = 0;

        if (!bSubMessageFlag)
            nSize += Serializer.GetIntLength(XXP_TELRERO_V9_6_MainPlayStartToC.nMsgID);

        nSize += Serializer.GetIntLength(this.errCode); 

        nSize += Serializer.GetBooleanLength(this.enableGameItem); 

        // The 4-byte count precedes the elements. For five items this adds 4 plus five
        // GetUShortLength values.
        nSize += sizeof(int);

        // Each ushort is sized through the Serializer rather than sizeof, matching the SaveUShort
        // calls in Save.
        foreach (ushort element in this.inventory)
        {
            nSize += Serializer.GetUShortLength(element);
        }

        nSize += Serializer.GetByteLength(this.equipPet); 

        nSize += Serializer.GetByteLength(this.petGrade); 

        nSize += Serializer.GetSByteLength(this.petEvetType); 
        return nSize;
	} 
	public override void Save(System.IO.BinaryWriter stream)
	{
        if (!bSubMessageFlag)
            stream.Write(IPAddress.HostToNetworkOrder(XXP_TELRERO_V9_6_MainPlayStartToC.nMsgID));

        Serializer.SaveInt(stream, this.errCode); 

        Serializer.SaveBoolean(stream, this.enableGameItem); 

        // The count is written big-endian, then each element through Serializer.SaveUShort.
        stream.Write(IPAddress.HostToNetworkOrder(this.inventory.Count));
        foreach (ushort element in this.inventory)
        {
            Serializer.SaveUShort(stream, element);
        }

        Serializer.SaveByte(stream, this.equipPet); 

        Serializer.SaveByte(stream, this.petGrade); 

        Serializer.SaveSByte(stream, this.petEvetType); 
        return;
	} 
	public override void Load(System.IO.BinaryReader stream)
	{
        if (!bSubMessageFlag)
        {
            int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            
            if (nMessageID != XXP_TELRERO_V9_6_MainPlayStartToC.nMsgID)
                throw (new XDRException(
                    "XXP_TELRERO_V9_6_MainPlayStartToC.Load() - Invalid message identifier"));
        } 
        this.errCode = Serializer.LoadInt(stream); 

        this.enableGameItem = Serializer.LoadBoolean(stream); 

        // Cleared so values from a previous load are not kept.
        this.inventory.Clear();
        // A count of zero or less yields an empty inventory. Otherwise exactly that many ushort
        // values are read before equipPet.
        int nInventoryLength = IPAddress.NetworkToHostOrder(stream.ReadInt32());
        for (int i = 0; i < nInventoryLength; ++i)
        {
            ushort element_;
            element_ = Serializer.LoadUShort(stream);
            this.inventory.Add(element_);
        }

        this.equipPet = Serializer.LoadByte(stream); 

        this.petGrade = Serializer.LoadByte(stream); 

        // The last field is signed, read with LoadSByte to match SaveSByte in Save.
        this.petEvetType = Serializer.LoadSByte(stream); 
        return;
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
