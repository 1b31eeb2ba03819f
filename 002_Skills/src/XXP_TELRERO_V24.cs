/*
 * Each sealed class here is one binary message. Its public fields hold the payload. GetLength
 * predicts how many bytes Save will produce, Save writes the fields in a fixed order to a
 * BinaryWriter, and Load reads them back in that same order from a BinaryReader. Unless the
 * sub-message flag is set, a message begins with a 32-bit identifier in network byte order, and
 * Load rejects a mismatch with an XDRException. Scalars and strings go through the shared
 * Serializer helpers, lists carry their own big-endian element count, and fixed arrays are handed
 * to the serializer as existing objects. Writer and reader must agree on both the class and the
 * flag for the bytes to line up.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Net;
using XDR;
using XDR.Translator;

#pragma warning disable 0108 // 'object' hides inherited member 'object'. Use the new keyword if hiding was intended.
#pragma warning disable 0219 // The variable is assigned but its value is never used.

///////////////////////////////////////////////////////////////////////////
//
// Message 'XXP_TELRERO_V24_AcceptGiftPackageInMailBoxToS'
//
public sealed class XXP_TELRERO_V24_AcceptGiftPackageInMailBoxToS : IMessage
{
	
	// Message ID
	public const int nMsgID = 33703466;
	
	/// <summary>
	/// When true, GetLength, Save and Load all skip the identifier header, so the message can sit
	/// inside another one. It starts false and changes only through SetSubMessageFlag.
	/// </summary>
	bool bSubMessageFlag;

// Message members
	
	public long userNo;
	public uint mailIndex;
	public long mailID;
	public long sendUserNo;
	public long recvUserNo;

	/// <summary>
	/// A new message starts with the flag false, so by default it carries its own identifier
	/// header.
	/// </summary>
	public XXP_TELRERO_V24_AcceptGiftPackageInMailBoxToS()
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "XXP_TELRERO_V24_AcceptGiftPackageInMailBoxToS";
	}

	/// <summary>
	/// Sums the sizes of the header and of every field, in the same order Save writes them. Any
	/// field added to Save or Load must be added here too, or a buffer sized from this result will
	/// not match the bytes actually written.
	/// </summary>
	public override int GetLength()
	{
		int nLength = 0;
		
		// add message id length if it's not a sub-message
		if(!bSubMessageFlag) {
			// Counted only when Save will actually write the identifier, which keeps this total
			// equal to the bytes Save emits in either flag state.
			nLength += Serializer.GetIntLength(nMsgID);
		}

// end of message header
		
		nLength += Serializer.GetLongLength(userNo);
		nLength += Serializer.GetUIntLength(mailIndex);
		nLength += Serializer.GetLongLength(mailID);
		nLength += Serializer.GetLongLength(sendUserNo);
		nLength += Serializer.GetLongLength(recvUserNo);

		return(nLength);
	}

	/// <summary>
	/// Field order here is the wire layout. Load reads in exactly this sequence with no tags or
	/// separators, so reordering, inserting or retyping a field breaks every peer that still uses
	/// the old order.
	/// </summary>
	public override void Save(BinaryWriter stream)
	{
		// save message id if it's not a sub-message
		if(!bSubMessageFlag) {
			// HostToNetworkOrder swaps the bytes on a little-endian host, and BinaryWriter then
			// writes little-endian, so the identifier lands on the wire most significant byte
			// first whatever the host.
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}

// end of message header
		
		Serializer.SaveLong(stream, userNo);
		Serializer.SaveUInt(stream, mailIndex);
		Serializer.SaveLong(stream, mailID);
		Serializer.SaveLong(stream, sendUserNo);
		Serializer.SaveLong(stream, recvUserNo);
	}

	/// <summary>
	/// Overwrites the fields from the stream. The caller must set the sub-message flag to match how
	/// the bytes were written. Otherwise the first four payload bytes are misread as the
	/// identifier, or a real identifier is misread as the start of userNo.
	/// </summary>
	public override void Load(BinaryReader stream)
	{
		// load and check the message id 
		if(!bSubMessageFlag) {
			// ReadInt32 consumes four little-endian bytes, and NetworkToHostOrder undoes the swap
			// done in Save, so the value compares correctly against nMsgID on any host.
			int msgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			// On a mismatch the exception is thrown before any field is read, so the object keeps
			// whatever values it held before the call.
			if( msgID != nMsgID ) {
				throw new XDRException("XXP_TELRERO_V24_AcceptGiftPackageInMailBoxToS.Load() - Invalid message identifier");
			}
		}

// end of message header
		
		userNo = Serializer.LoadLong(stream);
		mailIndex = Serializer.LoadUInt(stream);
		mailID = Serializer.LoadLong(stream);
		sendUserNo = Serializer.LoadLong(stream);
		recvUserNo = Serializer.LoadLong(stream);
	}

	
	/// <summary>
	/// Must be called before GetLength, Save or Load when this message is embedded, because all
	/// three consult the flag at call time.
	/// </summary>
	public override void SetSubMessageFlag(bool bSubMessageFlag) { this.bSubMessageFlag = bSubMessageFlag; }
	public override bool GetSubMessageFlag() { return this.bSubMessageFlag; }


}


///////////////////////////////////////////////////////////////////////////
//
// Message 'XXP_TELRERO_V24_AcceptGiftPackageInMailBoxToC'
//
public sealed class XXP_TELRERO_V24_AcceptGiftPackageInMailBoxToC : IMessage
{
	
	// Message ID
	public const int nMsgID = 145382586;
	
	bool bSubMessageFlag;

// Message members
	
	public int errCode;
	public uint mailIndex;
	public uint newMailCount;
	public int rewardParam;
	public uint popCoin;
	public uint treasureKey;
	/// <summary>
	/// Starts as an empty list so Save and GetLength work on a fresh object. Load clears and
	/// refills this same instance rather than replacing it, so references held elsewhere see the
	/// loaded contents.
	/// </summary>
	public List<UInt16> inventory = new List<UInt16>();

	public XXP_TELRERO_V24_AcceptGiftPackageInMailBoxToC()
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "XXP_TELRERO_V24_AcceptGiftPackageInMailBoxToC";
	}

	public override int GetLength()
	{
		int nLength = 0;
		
		// add message id length if it's not a sub-message
		if(!bSubMessageFlag) {
			nLength += Serializer.GetIntLength(nMsgID);
		}

// end of message header
		
		nLength += Serializer.GetIntLength(errCode);
		nLength += Serializer.GetUIntLength(mailIndex);
		nLength += Serializer.GetUIntLength(newMailCount);
		nLength += Serializer.GetIntLength(rewardParam);
		nLength += Serializer.GetUIntLength(popCoin);
		nLength += Serializer.GetUIntLength(treasureKey);
		// Four bytes for the element count, which Save writes with stream.Write(int). That call
		// always emits exactly four bytes, and the count bypasses Serializer, hence the literal
		// here.
		nLength += 4;
		// Each element adds its own Serializer length. For three entries the list contributes 4
		// plus three GetUShortLength results; an empty list contributes only the 4-byte count.
		foreach( UInt16 inventory_UInt16 in inventory) {
			nLength += Serializer.GetUShortLength(inventory_UInt16);
		}

		return(nLength);
	}

	public override void Save(BinaryWriter stream)
	{
		// save message id if it's not a sub-message
		if(!bSubMessageFlag) {
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}

// end of message header
		
		Serializer.SaveInt(stream, errCode);
		Serializer.SaveUInt(stream, mailIndex);
		Serializer.SaveUInt(stream, newMailCount);
		Serializer.SaveInt(stream, rewardParam);
		Serializer.SaveUInt(stream, popCoin);
		Serializer.SaveUInt(stream, treasureKey);
		// The count precedes the elements and uses the same network-order conversion as the
		// identifier, so a count of 3 goes out as the bytes 00 00 00 03.
		stream.Write(IPAddress.HostToNetworkOrder(inventory.Count));
		foreach( UInt16 inventory_UInt16 in inventory) {
			Serializer.SaveUShort(stream, inventory_UInt16);
		}
	}

	public override void Load(BinaryReader stream)
	{
		// load and check the message id 
		if(!bSubMessageFlag) {
			int msgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if( msgID != nMsgID ) {
				throw new XDRException("XXP_TELRERO_V24_AcceptGiftPackageInMailBoxToC.Load() - Invalid message identifier");
			}
		}

// end of message header
		
		errCode = Serializer.LoadInt(stream);
		mailIndex = Serializer.LoadUInt(stream);
		newMailCount = Serializer.LoadUInt(stream);
		rewardParam = Serializer.LoadInt(stream);
		popCoin = Serializer.LoadUInt(stream);
		treasureKey = Serializer.LoadUInt(stream);
		// Reads the element count written by Save, converting it back from network order. It is a
		// signed int, and a negative value makes the loop below run zero times, leaving the list
		// empty.
		int LoadinventoryCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		// Clearing first means a reused message object ends up with exactly the loaded elements,
		// instead of appending them to those from an earlier Load.
		inventory.Clear();
		for(int i = 0 ; i < LoadinventoryCount ; ++i)
		{
			UInt16 inventory_UInt16 = 0;
			inventory_UInt16 = Serializer.LoadUShort(stream);
			inventory.Add( inventory_UInt16 );
		}
	}

	
	public override void SetSubMessageFlag(bool bSubMessageFlag) { this.bSubMessageFlag = bSubMessageFlag; }
	public override bool GetSubMessageFlag() { return this.bSubMessageFlag; }


}


///////////////////////////////////////////////////////////////////////////
//
// Message 'XXP_TELRERO_V24_AcceptLeagueGiftInMailBoxToS'
//
public sealed class XXP_TELRERO_V24_AcceptLeagueGiftInMailBoxToS : IMessage
{
	
	// Message ID
	public const int nMsgID = 231734794;
	
	bool bSubMessageFlag;

// Message members
	
	public long userNo;
	public uint mailIndex;
	public long mailID;
	public long sendUserNo;
	public long recvUserNo;

	public XXP_TELRERO_V24_AcceptLeagueGiftInMailBoxToS()
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "XXP_TELRERO_V24_AcceptLeagueGiftInMailBoxToS";
	}

	public override int GetLength()
	{
		int nLength = 0;
		
		// add message id length if it's not a sub-message
		if(!bSubMessageFlag) {
			nLength += Serializer.GetIntLength(nMsgID);
		}

// end of message header
		
		nLength += Serializer.GetLongLength(userNo);
		nLength += Serializer.GetUIntLength(mailIndex);
		nLength += Serializer.GetLongLength(mailID);
		nLength += Serializer.GetLongLength(sendUserNo);
		nLength += Serializer.GetLongLength(recvUserNo);

		return(nLength);
	}

	/// <summary>
	/// Same field sequence as the package-gift request above; only the identifier written first
	/// tells the two apart on the wire.
	/// </summary>
	public override void Save(BinaryWriter stream)
	{
		// save message id if it's not a sub-message
		if(!bSubMessageFlag) {
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}

// end of message header
		
		Serializer.SaveLong(stream, userNo);
		Serializer.SaveUInt(stream, mailIndex);
		Serializer.SaveLong(stream, mailID);
		Serializer.SaveLong(stream, sendUserNo);
		Serializer.SaveLong(stream, recvUserNo);
	}

	/// <summary>
	/// Because the payload layout matches the package-gift request, the identifier check here is
	/// what stops bytes of one from loading as the other. With the flag set, that check is skipped
	/// and either class would accept the same bytes.
	/// </summary>
	public override void Load(BinaryReader stream)
	{
		// load and check the message id 
		if(!bSubMessageFlag) {
			int msgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if( msgID != nMsgID ) {
				throw new XDRException("XXP_TELRERO_V24_AcceptLeagueGiftInMailBoxToS.Load() - Invalid message identifier");
			}
		}

// end of message header
		
		userNo = Serializer.LoadLong(stream);
		mailIndex = Serializer.LoadUInt(stream);
		mailID = Serializer.LoadLong(stream);
		sendUserNo = Serializer.LoadLong(stream);
		recvUserNo = Serializer.LoadLong(stream);
	}

	
	public override void SetSubMessageFlag(bool bSubMessageFlag) { this.bSubMessageFlag = bSubMessageFlag; }
	public override bool GetSubMessageFlag() { return this.bSubMessageFlag; }


}


///////////////////////////////////////////////////////////////////////////
//
// Message 'XXP_TELRERO_V24_AcceptLeagueGiftInMailBoxToC'
//
public sealed class XXP_TELRERO_V24_AcceptLeagueGiftInMailBoxToC : IMessage
{
	
	// Message ID
	public const int nMsgID = 141379850;
	
	bool bSubMessageFlag;

// Message members
	
	public int errCode;
	public uint mailIndex;
	public uint newMailCount;
	public int titleType;
	public int itemType;
	public int rewardCount;
	public UInt16 hp;
	public uint cash;
	public uint popCoin;
	public uint TreasureKey;
	/// <summary>
	/// This list sits in the middle of the message, so every field after it starts at an offset
	/// that depends on the list's count. The three league fields can only be located by reading the
	/// whole list first.
	/// </summary>
	public List<UInt16> inventory = new List<UInt16>();
	public uint leagueSeq;
	public int leagueType;
	public uint leagueRanking;

	public XXP_TELRERO_V24_AcceptLeagueGiftInMailBoxToC()
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "XXP_TELRERO_V24_AcceptLeagueGiftInMailBoxToC";
	}

	public override int GetLength()
	{
		int nLength = 0;
		
		// add message id length if it's not a sub-message
		if(!bSubMessageFlag) {
			nLength += Serializer.GetIntLength(nMsgID);
		}

// end of message header
		
		nLength += Serializer.GetIntLength(errCode);
		nLength += Serializer.GetUIntLength(mailIndex);
		nLength += Serializer.GetUIntLength(newMailCount);
		nLength += Serializer.GetIntLength(titleType);
		nLength += Serializer.GetIntLength(itemType);
		nLength += Serializer.GetIntLength(rewardCount);
		nLength += Serializer.GetUShortLength(hp);
		nLength += Serializer.GetUIntLength(cash);
		nLength += Serializer.GetUIntLength(popCoin);
		nLength += Serializer.GetUIntLength(TreasureKey);
		// Count prefix for the inventory list, matching the four bytes Save writes directly.
		nLength += 4;
		foreach( UInt16 inventory_UInt16 in inventory) {
			nLength += Serializer.GetUShortLength(inventory_UInt16);
		}
		// Counted after the list loop to mirror Save, where these three fields follow the
		// inventory elements.
		nLength += Serializer.GetUIntLength(leagueSeq);
		nLength += Serializer.GetIntLength(leagueType);
		nLength += Serializer.GetUIntLength(leagueRanking);

		return(nLength);
	}

	public override void Save(BinaryWriter stream)
	{
		// save message id if it's not a sub-message
		if(!bSubMessageFlag) {
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}

// end of message header
		
		Serializer.SaveInt(stream, errCode);
		Serializer.SaveUInt(stream, mailIndex);
		Serializer.SaveUInt(stream, newMailCount);
		Serializer.SaveInt(stream, titleType);
		Serializer.SaveInt(stream, itemType);
		Serializer.SaveInt(stream, rewardCount);
		Serializer.SaveUShort(stream, hp);
		Serializer.SaveUInt(stream, cash);
		Serializer.SaveUInt(stream, popCoin);
		Serializer.SaveUInt(stream, TreasureKey);
		stream.Write(IPAddress.HostToNetworkOrder(inventory.Count));
		foreach( UInt16 inventory_UInt16 in inventory) {
			Serializer.SaveUShort(stream, inventory_UInt16);
		}
		// Moving the list in Save without moving it the same way in GetLength and Load would shift
		// these trailing fields onto the wrong bytes.
		Serializer.SaveUInt(stream, leagueSeq);
		Serializer.SaveInt(stream, leagueType);
		Serializer.SaveUInt(stream, leagueRanking);
	}

	public override void Load(BinaryReader stream)
	{
		// load and check the message id 
		if(!bSubMessageFlag) {
			int msgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if( msgID != nMsgID ) {
				throw new XDRException("XXP_TELRERO_V24_AcceptLeagueGiftInMailBoxToC.Load() - Invalid message identifier");
			}
		}

// end of message header
		
		errCode = Serializer.LoadInt(stream);
		mailIndex = Serializer.LoadUInt(stream);
		newMailCount = Serializer.LoadUInt(stream);
		titleType = Serializer.LoadInt(stream);
		itemType = Serializer.LoadInt(stream);
		rewardCount = Serializer.LoadInt(stream);
		hp = Serializer.LoadUShort(stream);
		cash = Serializer.LoadUInt(stream);
		popCoin = Serializer.LoadUInt(stream);
		TreasureKey = Serializer.LoadUInt(stream);
		int LoadinventoryCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		// Cleared before refilling, as in the package-gift response, so a reused object does not
		// accumulate entries across loads.
		inventory.Clear();
		for(int i = 0 ; i < LoadinventoryCount ; ++i)
		{
			UInt16 inventory_UInt16 = 0;
			inventory_UInt16 = Serializer.LoadUShort(stream);
			inventory.Add( inventory_UInt16 );
		}
		// These three are read only after the full inventory loop. A count that does not match the
		// elements actually written shifts them onto the wrong bytes.
		leagueSeq = Serializer.LoadUInt(stream);
		leagueType = Serializer.LoadInt(stream);
		leagueRanking = Serializer.LoadUInt(stream);
	}

	
	public override void SetSubMessageFlag(bool bSubMessageFlag) { this.bSubMessageFlag = bSubMessageFlag; }
	public override bool GetSubMessageFlag() { return this.bSubMessageFlag; }


}


///////////////////////////////////////////////////////////////////////////
//
// Message 'XXP_TELRERO_V24_AcceptCouponInMailBoxToS'
//
public sealed class XXP_TELRERO_V24_AcceptCouponInMailBoxToS : IMessage
{
	
	// Message ID
	public const int nMsgID = 73985178;
	
	bool bSubMessageFlag;

// Message members
	
	public long userNo;
	public long mailID;
	public long sendUserNo;
	public long recvUserNo;

	public XXP_TELRERO_V24_AcceptCouponInMailBoxToS()
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "XXP_TELRERO_V24_AcceptCouponInMailBoxToS";
	}

	/// <summary>
	/// Unlike the gift requests, this one has no mailIndex. Its payload is four longs with no list
	/// or string, so the total is the header plus four GetLongLength results.
	/// </summary>
	public override int GetLength()
	{
		int nLength = 0;
		
		// add message id length if it's not a sub-message
		if(!bSubMessageFlag) {
			nLength += Serializer.GetIntLength(nMsgID);
		}

// end of message header
		
		nLength += Serializer.GetLongLength(userNo);
		nLength += Serializer.GetLongLength(mailID);
		nLength += Serializer.GetLongLength(sendUserNo);
		nLength += Serializer.GetLongLength(recvUserNo);

		return(nLength);
	}

	public override void Save(BinaryWriter stream)
	{
		// save message id if it's not a sub-message
		if(!bSubMessageFlag) {
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}

// end of message header
		
		Serializer.SaveLong(stream, userNo);
		Serializer.SaveLong(stream, mailID);
		Serializer.SaveLong(stream, sendUserNo);
		Serializer.SaveLong(stream, recvUserNo);
	}

	public override void Load(BinaryReader stream)
	{
		// load and check the message id 
		if(!bSubMessageFlag) {
			int msgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if( msgID != nMsgID ) {
				throw new XDRException("XXP_TELRERO_V24_AcceptCouponInMailBoxToS.Load() - Invalid message identifier");
			}
		}

// end of message header
		
		userNo = Serializer.LoadLong(stream);
		mailID = Serializer.LoadLong(stream);
		sendUserNo = Serializer.LoadLong(stream);
		recvUserNo = Serializer.LoadLong(stream);
	}

	
	public override void SetSubMessageFlag(bool bSubMessageFlag) { this.bSubMessageFlag = bSubMessageFlag; }
	public override bool GetSubMessageFlag() { return this.bSubMessageFlag; }


}


///////////////////////////////////////////////////////////////////////////
//
// Message 'XXP_TELRERO_V24_AcceptCouponInMailBoxToC'
//
public sealed class XXP_TELRERO_V24_AcceptCouponInMailBoxToC : IMessage
{
	
	// Message ID
	public const int nMsgID = 65978442;
	
	bool bSubMessageFlag;

// Message members
	
	public int errCode;
	public uint remainSec;
	public int titleType;
	public int rewardType;
	public int rewardParam;
	/// <summary>
	/// Fixed at two elements by this initializer. Load passes the existing array to
	/// Serializer.LoadMessage rather than assigning the field, so the array keeps this length
	/// through a Load.
	/// </summary>
	public XXP_LINEPANGPANG_V21_CouponProductInfo[] product = new XXP_LINEPANGPANG_V21_CouponProductInfo[2];

	public XXP_TELRERO_V24_AcceptCouponInMailBoxToC()
	{
		bSubMessageFlag = false;
		// Both slots get new instances here, so the serializer calls receive constructed elements
		// rather than null entries on a freshly created message.
		product[0] = new XXP_LINEPANGPANG_V21_CouponProductInfo();
		product[1] = new XXP_LINEPANGPANG_V21_CouponProductInfo();
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "XXP_TELRERO_V24_AcceptCouponInMailBoxToC";
	}

	public override int GetLength()
	{
		int nLength = 0;
		
		// add message id length if it's not a sub-message
		if(!bSubMessageFlag) {
			nLength += Serializer.GetIntLength(nMsgID);
		}

// end of message header
		
		nLength += Serializer.GetIntLength(errCode);
		nLength += Serializer.GetUIntLength(remainSec);
		nLength += Serializer.GetIntLength(titleType);
		nLength += Serializer.GetIntLength(rewardType);
		nLength += Serializer.GetIntLength(rewardParam);
		// The embedded products are measured by one GetMessageLength call over the whole array,
		// after the five scalar fields, matching their place at the end of Save.
		nLength += Serializer.GetMessageLength(product);

		return(nLength);
	}

	public override void Save(BinaryWriter stream)
	{
		// save message id if it's not a sub-message
		if(!bSubMessageFlag) {
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}

// end of message header
		
		Serializer.SaveInt(stream, errCode);
		Serializer.SaveUInt(stream, remainSec);
		Serializer.SaveInt(stream, titleType);
		Serializer.SaveInt(stream, rewardType);
		Serializer.SaveInt(stream, rewardParam);
		Serializer.SaveMessage(stream, product);
	}

	public override void Load(BinaryReader stream)
	{
		// load and check the message id 
		if(!bSubMessageFlag) {
			int msgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if( msgID != nMsgID ) {
				throw new XDRException("XXP_TELRERO_V24_AcceptCouponInMailBoxToC.Load() - Invalid message identifier");
			}
		}

// end of message header
		
		errCode = Serializer.LoadInt(stream);
		remainSec = Serializer.LoadUInt(stream);
		titleType = Serializer.LoadInt(stream);
		rewardType = Serializer.LoadInt(stream);
		rewardParam = Serializer.LoadInt(stream);
		// Hands the existing product array to the serializer. The reference held in product is not
		// changed by this call.
		Serializer.LoadMessage(stream, product);
	}

	
	public override void SetSubMessageFlag(bool bSubMessageFlag) { this.bSubMessageFlag = bSubMessageFlag; }
	public override bool GetSubMessageFlag() { return this.bSubMessageFlag; }


}


///////////////////////////////////////////////////////////////////////////
//
// Message 'XXP_TELRERO_V24_AcceptGiftStampInMailBoxToS'
//
public sealed class XXP_TELRERO_V24_AcceptGiftStampInMailBoxToS : IMessage
{
	
	// Message ID
	public const int nMsgID = 189999754;
	
	bool bSubMessageFlag;

// Message members
	
	public long userNo;
	public long mailID;
	public long sendUserNo;
	public long recvUserNo;

	public XXP_TELRERO_V24_AcceptGiftStampInMailBoxToS()
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "XXP_TELRERO_V24_AcceptGiftStampInMailBoxToS";
	}

	public override int GetLength()
	{
		int nLength = 0;
		
		// add message id length if it's not a sub-message
		if(!bSubMessageFlag) {
			nLength += Serializer.GetIntLength(nMsgID);
		}

// end of message header
		
		nLength += Serializer.GetLongLength(userNo);
		nLength += Serializer.GetLongLength(mailID);
		nLength += Serializer.GetLongLength(sendUserNo);
		nLength += Serializer.GetLongLength(recvUserNo);

		return(nLength);
	}

	public override void Save(BinaryWriter stream)
	{
		// save message id if it's not a sub-message
		if(!bSubMessageFlag) {
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}

// end of message header
		
		Serializer.SaveLong(stream, userNo);
		Serializer.SaveLong(stream, mailID);
		Serializer.SaveLong(stream, sendUserNo);
		Serializer.SaveLong(stream, recvUserNo);
	}

	public override void Load(BinaryReader stream)
	{
		// load and check the message id 
		if(!bSubMessageFlag) {
			int msgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if( msgID != nMsgID ) {
				throw new XDRException("XXP_TELRERO_V24_AcceptGiftStampInMailBoxToS.Load() - Invalid message identifier");
			}
		}

// end of message header
		
		userNo = Serializer.LoadLong(stream);
		mailID = Serializer.LoadLong(stream);
		sendUserNo = Serializer.LoadLong(stream);
		recvUserNo = Serializer.LoadLong(stream);
	}

	
	public override void SetSubMessageFlag(bool bSubMessageFlag) { this.bSubMessageFlag = bSubMessageFlag; }
	public override bool GetSubMessageFlag() { return this.bSubMessageFlag; }


}


///////////////////////////////////////////////////////////////////////////
//
// Message 'XXP_TELRERO_V24_AcceptGiftStampInMailBoxToC'
//
public sealed class XXP_TELRERO_V24_AcceptGiftStampInMailBoxToC : IMessage
{
	
	// Message ID
	public const int nMsgID = 154888298;
	
	bool bSubMessageFlag;

// Message members
	
	public int errCode;
	/// <summary>
	/// The only string field in these replies, so its size on the wire depends on its content
	/// rather than on its type alone.
	/// </summary>
	public string packageID;

	public XXP_TELRERO_V24_AcceptGiftStampInMailBoxToC()
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "XXP_TELRERO_V24_AcceptGiftStampInMailBoxToC";
	}

	public override int GetLength()
	{
		int nLength = 0;
		
		// add message id length if it's not a sub-message
		if(!bSubMessageFlag) {
			nLength += Serializer.GetIntLength(nMsgID);
		}

// end of message header
		
		nLength += Serializer.GetIntLength(errCode);
		// The encoding name here must match the one given to SaveString and LoadString, so the
		// predicted size agrees with the bytes actually written.
		nLength += Serializer.GetStringLength(packageID, "utf-8");

		return(nLength);
	}

	public override void Save(BinaryWriter stream)
	{
		// save message id if it's not a sub-message
		if(!bSubMessageFlag) {
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}

// end of message header
		
		Serializer.SaveInt(stream, errCode);
		Serializer.SaveString(stream, packageID, "utf-8");
	}

	public override void Load(BinaryReader stream)
	{
		// load and check the message id 
		if(!bSubMessageFlag) {
			int msgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if( msgID != nMsgID ) {
				throw new XDRException("XXP_TELRERO_V24_AcceptGiftStampInMailBoxToC.Load() - Invalid message identifier");
			}
		}

// end of message header
		
		errCode = Serializer.LoadInt(stream);
		// Read with the same utf-8 name that Save uses. A different encoding here would decode the
		// stored bytes differently.
		packageID = Serializer.LoadString(stream, "utf-8");
	}

	
	public override void SetSubMessageFlag(bool bSubMessageFlag) { this.bSubMessageFlag = bSubMessageFlag; }
	public override bool GetSubMessageFlag() { return this.bSubMessageFlag; }


}


///////////////////////////////////////////////////////////////////////////
//
// Message 'XXP_TELRERO_V24_WeeklyMissionInfo'
//
public sealed class XXP_TELRERO_V24_WeeklyMissionInfo : IMessage
{
	
	// Message ID
	public const int nMsgID = 263375834;
	
	bool bSubMessageFlag;

// Message members
	
	public sbyte dayOfWeek;
	public sbyte starCount;
	/// <summary>
	/// Three slots from this initializer. Load hands this same array to the serializer, so after a
	/// Load the field still refers to a three-element array.
	/// </summary>
	public uint[] goal = new uint[3];
	public uint cur;
	public string goalDesc;
	public uint remainSec;
	public int rewardType;
	/// <summary>
	/// Same shape as goal: an existing three-slot array that Save writes and Load fills through the
	/// array overloads.
	/// </summary>
	public uint[] rewardCount = new uint[3];

	/// <summary>
	/// Only the flag is set here. goal and rewardCount get their arrays from the field
	/// initializers, while goalDesc starts null.
	/// </summary>
	public XXP_TELRERO_V24_WeeklyMissionInfo()
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "XXP_TELRERO_V24_WeeklyMissionInfo";
	}

	public override int GetLength()
	{
		int nLength = 0;
		
		// add message id length if it's not a sub-message
		if(!bSubMessageFlag) {
			nLength += Serializer.GetIntLength(nMsgID);
		}

// end of message header
		
		nLength += Serializer.GetSByteLength(dayOfWeek);
		nLength += Serializer.GetSByteLength(starCount);
		// Array overload for goal, placed between starCount and cur exactly as Save and Load order
		// it.
		nLength += Serializer.GetUIntLength(goal);
		nLength += Serializer.GetUIntLength(cur);
		nLength += Serializer.GetStringLength(goalDesc, "utf-8");
		nLength += Serializer.GetUIntLength(remainSec);
		nLength += Serializer.GetIntLength(rewardType);
		nLength += Serializer.GetUIntLength(rewardCount);

		return(nLength);
	}

	public override void Save(BinaryWriter stream)
	{
		// save message id if it's not a sub-message
		if(!bSubMessageFlag) {
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}

// end of message header
		
		Serializer.SaveSByte(stream, dayOfWeek);
		Serializer.SaveSByte(stream, starCount);
		Serializer.SaveUInt(stream, goal);
		Serializer.SaveUInt(stream, cur);
		Serializer.SaveString(stream, goalDesc, "utf-8");
		Serializer.SaveUInt(stream, remainSec);
		Serializer.SaveInt(stream, rewardType);
		Serializer.SaveUInt(stream, rewardCount);
	}

	/// <summary>
	/// Reads into goal and rewardCount without reassigning those fields, while every other field is
	/// replaced by the value returned from the serializer.
	/// </summary>
	public override void Load(BinaryReader stream)
	{
		// load and check the message id 
		if(!bSubMessageFlag) {
			int msgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if( msgID != nMsgID ) {
				throw new XDRException("XXP_TELRERO_V24_WeeklyMissionInfo.Load() - Invalid message identifier");
			}
		}

// end of message header
		
		dayOfWeek = Serializer.LoadSByte(stream);
		starCount = Serializer.LoadSByte(stream);
		// The result of this call is not assigned; instead the existing goal array is passed in.
		// That array must therefore already exist before Load is called.
		Serializer.LoadUInt(stream, goal);
		cur = Serializer.LoadUInt(stream);
		goalDesc = Serializer.LoadString(stream, "utf-8");
		remainSec = Serializer.LoadUInt(stream);
		rewardType = Serializer.LoadInt(stream);
		// Last field of the message, read into the existing rewardCount array the same way as
		// goal.
		Serializer.LoadUInt(stream, rewardCount);
	}

	
	public override void SetSubMessageFlag(bool bSubMessageFlag) { this.bSubMessageFlag = bSubMessageFlag; }
	public override bool GetSubMessageFlag() { return this.bSubMessageFlag; }


}


///////////////////////////////////////////////////////////////////////////
//
// Message 'XXP_TELRERO_V24_WeeklyMissionMainToS'
//
public sealed class XXP_TELRERO_V24_WeeklyMissionMainToS : IMessage
{
	
	// Message ID
	public const int nMsgID = 201759770;
	
	bool bSubMessageFlag;

// Message members
	
	public long userNo;

	public XXP_TELRERO_V24_WeeklyMissionMainToS()
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "XXP_TELRERO_V24_WeeklyMissionMainToS";
	}

	/// <summary>
	/// With a single long payload, the total is the header length plus GetLongLength(userNo), or
	/// only the latter when the flag is set.
	/// </summary>
	public override int GetLength()
	{
		int nLength = 0;
		
		// add message id length if it's not a sub-message
		if(!bSubMessageFlag) {
			nLength += Serializer.GetIntLength(nMsgID);
		}

// end of message header
		
		nLength += Serializer.GetLongLength(userNo);

		return(nLength);
	}

	public override void Save(BinaryWriter stream)
	{
		// save message id if it's not a sub-message
		if(!bSubMessageFlag) {
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}

// end of message header
		
		Serializer.SaveLong(stream, userNo);
	}

	public override void Load(BinaryReader stream)
	{
		// load and check the message id 
		if(!bSubMessageFlag) {
			int msgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if( msgID != nMsgID ) {
				throw new XDRException("XXP_TELRERO_V24_WeeklyMissionMainToS.Load() - Invalid message identifier");
			}
		}

// end of message header
		
		userNo = Serializer.LoadLong(stream);
	}

	
	public override void SetSubMessageFlag(bool bSubMessageFlag) { this.bSubMessageFlag = bSubMessageFlag; }
	public override bool GetSubMessageFlag() { return this.bSubMessageFlag; }


}

#pragma warning restore 0108
#pragma warning restore 0219
