/*
 * Defines binary message types: each sealed class implements XDR.IMessage, holds public fields,
 * and turns them into a stream and back. Save writes a 4-byte big-endian identifier, unless the
 * instance is flagged as a sub-message, and then each field through Serializer. Load reads the
 * same sequence back and throws on a mismatched identifier. GetLength adds up the sizes of that
 * same sequence. Two reply classes add a counted list, one of them holding another message type
 * from this file, so the field order shared by the three methods is the wire layout that both ends
 * must follow.
 */
using System;
using System.IO;
using System.Net;
using System.Collections.Generic;
using XDR;
using XDR.Translator;
/// <summary>
/// Carries two signed 64-bit values after the header, userNo then itemCode, in that order on the
/// wire.
/// </summary>
public sealed class XXP_LINEPANGPANG_BuyRareItemToS : XDR.IMessage
{
	/// <summary>
	/// Written ahead of the fields and compared on Load; changing it stops this class from reading
	/// streams that were written with the old value.
	/// </summary>
	public const int         nMsgID  = 1296970;
	/// <summary>
	/// When true, the identifier is neither counted, written nor read, so writer and reader must
	/// agree on the flag; the constructor starts it false.
	/// </summary>
	private bool			 bSubMessageFlag;
		public long userNo;
		public long itemCode;
	public XXP_LINEPANGPANG_BuyRareItemToS()
	{
		bSubMessageFlag = false;
	}
	public override int GetID()
	{
		return nMsgID;
	}
	public override string GetName()
	{
		return "XXP_LINEPANGPANG_BuyRareItemToS";
	}
	public override int GetLength()
	{
		// Adds up the header and field sizes in the same order Save writes them; a field added to
		// Save and Load but not here leaves the reported size out of step with the bytes written.
		int nLength = 0;
		if( !bSubMessageFlag ) 
			nLength += Serializer.GetIntLength( XXP_LINEPANGPANG_BuyRareItemToS.nMsgID );
		nLength += Serializer.GetLongLength( userNo );
		nLength += Serializer.GetLongLength( itemCode );
		return nLength;
	}
	public override void Save( BinaryWriter stream )
	{
		if( !bSubMessageFlag) 
			stream.Write( IPAddress.HostToNetworkOrder( XXP_LINEPANGPANG_BuyRareItemToS.nMsgID ) );
		Serializer.SaveLong( stream, userNo );
		Serializer.SaveLong( stream, itemCode );
	}
	public override void Load( BinaryReader stream )
	{
		if( !bSubMessageFlag) 
		{
			// Reads the 4 header bytes and restores host order before comparing; on a mismatch the
			// exception is thrown before any field is assigned, so the old values stay, but those
			// 4 bytes are already consumed.
			int nMessageID = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
			if( nMessageID != XXP_LINEPANGPANG_BuyRareItemToS.nMsgID ) 
				throw new XDRException("XXP_LINEPANGPANG_BuyRareItemToS.Load() - Invalid message identifier");
		}
		// Fields are read in exactly the order Save wrote them; swapping these two lines would
		// silently exchange userNo and itemCode.
		userNo = Serializer.LoadLong( stream );
		itemCode = Serializer.LoadLong( stream );
	   return;
	}
	public override void SetSubMessageFlag( bool bSubMessageFlag )
	{
		// Set this before GetLength, Save or Load, since all three consult it; changing it between
		// GetLength and Save makes them disagree by the size of the header.
		this.bSubMessageFlag = bSubMessageFlag;
	}
	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}
}
/// <summary>
/// Holds a signed errCode followed by an unsigned cash value, with the same header rule as every
/// class here.
/// </summary>
public sealed class XXP_LINEPANGPANG_BuyRareItemToC : XDR.IMessage
{
	public const int         nMsgID  = 112983674;
	private bool			 bSubMessageFlag;
		public int errCode;
		public uint cash;
	public XXP_LINEPANGPANG_BuyRareItemToC()
	{
		bSubMessageFlag = false;
	}
	public override int GetID()
	{
		return nMsgID;
	}
	public override string GetName()
	{
		return "XXP_LINEPANGPANG_BuyRareItemToC";
	}
	public override int GetLength()
	{
		int nLength = 0;
		if( !bSubMessageFlag ) 
			nLength += Serializer.GetIntLength( XXP_LINEPANGPANG_BuyRareItemToC.nMsgID );
		nLength += Serializer.GetIntLength( errCode );
		// cash is a uint, so the UInt variants are used in GetLength, Save and Load; changing the
		// field's type means changing all three together.
		nLength += Serializer.GetUIntLength( cash );
		return nLength;
	}
	public override void Save( BinaryWriter stream )
	{
		if( !bSubMessageFlag) 
			stream.Write( IPAddress.HostToNetworkOrder( XXP_LINEPANGPANG_BuyRareItemToC.nMsgID ) );
		Serializer.SaveInt( stream, errCode );
		Serializer.SaveUInt( stream, cash );
	}
	public override void Load( BinaryReader stream )
	{
		if( !bSubMessageFlag) 
		{
			int nMessageID = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
			if( nMessageID != XXP_LINEPANGPANG_BuyRareItemToC.nMsgID ) 
				throw new XDRException("XXP_LINEPANGPANG_BuyRareItemToC.Load() - Invalid message identifier");
		}
		errCode = Serializer.LoadInt( stream );
		cash = Serializer.LoadUInt( stream );
	   return;
	}
	public override void SetSubMessageFlag( bool bSubMessageFlag )
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}
	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}
}
/// <summary>
/// Two ushort values, a uint and a UTF-8 string, written in declaration order after the header.
/// </summary>
public sealed class XXP_LINEPANGPANG_PlayCountEventToC : XDR.IMessage
{
	public const int         nMsgID  = 60090986;
	private bool			 bSubMessageFlag;
		public ushort hp;
		public ushort remainHPSec;
		public uint cash;
		public string desc;
	public XXP_LINEPANGPANG_PlayCountEventToC()
	{
		bSubMessageFlag = false;
	}
	public override int GetID()
	{
		return nMsgID;
	}
	public override string GetName()
	{
		return "XXP_LINEPANGPANG_PlayCountEventToC";
	}
	public override int GetLength()
	{
		int nLength = 0;
		if( !bSubMessageFlag ) 
			nLength += Serializer.GetIntLength( XXP_LINEPANGPANG_PlayCountEventToC.nMsgID );
		nLength += Serializer.GetUShortLength( hp );
		nLength += Serializer.GetUShortLength( remainHPSec );
		nLength += Serializer.GetUIntLength( cash );
		// The string's contribution depends on its contents, so GetLength gives a current answer
		// only after desc is set; the same encoding name goes to Save and Load so both sides
		// agree.
		nLength += Serializer.GetStringLength( desc, "utf-8" );
		return nLength;
	}
	public override void Save( BinaryWriter stream )
	{
		if( !bSubMessageFlag) 
			stream.Write( IPAddress.HostToNetworkOrder( XXP_LINEPANGPANG_PlayCountEventToC.nMsgID ) );
		Serializer.SaveUShort( stream, hp );
		Serializer.SaveUShort( stream, remainHPSec );
		Serializer.SaveUInt( stream, cash );
		Serializer.SaveString( stream, desc, "utf-8" );
	}
	public override void Load( BinaryReader stream )
	{
		if( !bSubMessageFlag) 
		{
			int nMessageID = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
			if( nMessageID != XXP_LINEPANGPANG_PlayCountEventToC.nMsgID ) 
				throw new XDRException("XXP_LINEPANGPANG_PlayCountEventToC.Load() - Invalid message identifier");
		}
		hp = Serializer.LoadUShort( stream );
		remainHPSec = Serializer.LoadUShort( stream );
		cash = Serializer.LoadUInt( stream );
		// Read with the same "utf-8" encoding Save used; decoding with another encoding would
		// garble non-ASCII text.
		desc = Serializer.LoadString( stream, "utf-8" );
	   return;
	}
	public override void SetSubMessageFlag( bool bSubMessageFlag )
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}
	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}
}
/// <summary>
/// A single unsigned 64-bit userNo after the header; unlike the long userNo in BuyRareItemToS, it
/// goes through the ULong Serializer calls.
/// </summary>
public sealed class XXP_LINEPANGPANG_V5_DailyBonusSpinToS : XDR.IMessage
{
	public const int         nMsgID  = 251275530;
	private bool			 bSubMessageFlag;
		public ulong userNo;
	public XXP_LINEPANGPANG_V5_DailyBonusSpinToS()
	{
		bSubMessageFlag = false;
	}
	public override int GetID()
	{
		return nMsgID;
	}
	public override string GetName()
	{
		return "XXP_LINEPANGPANG_V5_DailyBonusSpinToS";
	}
	public override int GetLength()
	{
		int nLength = 0;
		if( !bSubMessageFlag ) 
			nLength += Serializer.GetIntLength( XXP_LINEPANGPANG_V5_DailyBonusSpinToS.nMsgID );
		nLength += Serializer.GetULongLength( userNo );
		return nLength;
	}
	public override void Save( BinaryWriter stream )
	{
		if( !bSubMessageFlag) 
			stream.Write( IPAddress.HostToNetworkOrder( XXP_LINEPANGPANG_V5_DailyBonusSpinToS.nMsgID ) );
		Serializer.SaveULong( stream, userNo );
	}
	public override void Load( BinaryReader stream )
	{
		if( !bSubMessageFlag) 
		{
			int nMessageID = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
			if( nMessageID != XXP_LINEPANGPANG_V5_DailyBonusSpinToS.nMsgID ) 
				throw new XDRException("XXP_LINEPANGPANG_V5_DailyBonusSpinToS.Load() - Invalid message identifier");
		}
		userNo = Serializer.LoadULong( stream );
	   return;
	}
	public override void SetSubMessageFlag( bool bSubMessageFlag )
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}
	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}
}
/// <summary>
/// Scalar fields, then a counted list of ushort values, then a trailing byte; the list is the only
/// part whose size varies.
/// </summary>
public sealed class XXP_LINEPANGPANG_V5_DailyBonusSpinToC : XDR.IMessage
{
	public const int         nMsgID  = 247277642;
	private bool			 bSubMessageFlag;
		public int errCode;
		public ushort result;
		public uint cash;
		public ushort hp;
		public System.Collections.Generic.List<ushort> inventory;
		public byte limitLv;
	public XXP_LINEPANGPANG_V5_DailyBonusSpinToC()
	{
		bSubMessageFlag = false;
		// Allocated here so GetLength, Save and Load can enumerate or clear it straight away; if
		// it is later set to null, those calls throw NullReferenceException.
		inventory = new System.Collections.Generic.List<ushort>();
	}
	public override int GetID()
	{
		return nMsgID;
	}
	public override string GetName()
	{
		return "XXP_LINEPANGPANG_V5_DailyBonusSpinToC";
	}
	public override int GetLength()
	{
		int nLength = 0;
		if( !bSubMessageFlag ) 
			nLength += Serializer.GetIntLength( XXP_LINEPANGPANG_V5_DailyBonusSpinToC.nMsgID );
		nLength += Serializer.GetIntLength( errCode );
		nLength += Serializer.GetUShortLength( result );
		nLength += Serializer.GetUIntLength( cash );
		nLength += Serializer.GetUShortLength( hp );
		// The literal 4 covers the element count, which Save writes as a raw Int32 and not through
		// Serializer; with three entries the list contributes 4 plus three GetUShortLength
		// results.
		nLength += 4;
		foreach(ushort _inventory in inventory)
		{
			nLength += Serializer.GetUShortLength(_inventory);
		}
		nLength += Serializer.GetByteLength( limitLv );
		return nLength;
	}
	public override void Save( BinaryWriter stream )
	{
		if( !bSubMessageFlag) 
			stream.Write( IPAddress.HostToNetworkOrder( XXP_LINEPANGPANG_V5_DailyBonusSpinToC.nMsgID ) );
		Serializer.SaveInt( stream, errCode );
		Serializer.SaveUShort( stream, result );
		Serializer.SaveUInt( stream, cash );
		Serializer.SaveUShort( stream, hp );
		// The count goes out big-endian before the elements so Load knows how many ushorts to
		// read; an empty list still writes a 4-byte count of zero.
		stream.Write(IPAddress.HostToNetworkOrder(inventory.Count));
		foreach (ushort _inventory in inventory)
		{
			Serializer.SaveUShort(stream, _inventory);
		}
		// limitLv comes after the list, so a reader reaches it only after consuming every element.
		Serializer.SaveByte( stream, limitLv );
	}
	public override void Load( BinaryReader stream )
	{
		if( !bSubMessageFlag) 
		{
			int nMessageID = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
			if( nMessageID != XXP_LINEPANGPANG_V5_DailyBonusSpinToC.nMsgID ) 
				throw new XDRException("XXP_LINEPANGPANG_V5_DailyBonusSpinToC.Load() - Invalid message identifier");
		}
		errCode = Serializer.LoadInt( stream );
		result = Serializer.LoadUShort( stream );
		cash = Serializer.LoadUInt( stream );
		hp = Serializer.LoadUShort( stream );
		// Clearing first lets an instance be loaded again without appending to entries from an
		// earlier Load.
		inventory.Clear();
		// The count comes back in host order; a negative value makes the loop run zero times,
		// leaving the list empty, and reading goes on with limitLv.
		int __inventoryLen = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i = 0; i < __inventoryLen; i++)
		{
			ushort data = Serializer.LoadUShort(stream);
			inventory.Add(data);
		}
		limitLv = Serializer.LoadByte( stream );
	   return;
	}
	public override void SetSubMessageFlag( bool bSubMessageFlag )
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}
	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}
}
/// <summary>
/// Has no fields, so its whole encoding is the identifier; with the sub-message flag set, GetLength
/// returns 0 and Save writes nothing.
/// </summary>
public sealed class XXP_LINEPANGPANG_V5_OpenStickerMissionToC : XDR.IMessage
{
	public const int         nMsgID  = 230312026;
	private bool			 bSubMessageFlag;
	public XXP_LINEPANGPANG_V5_OpenStickerMissionToC()
	{
		bSubMessageFlag = false;
	}
	public override int GetID()
	{
		return nMsgID;
	}
	public override string GetName()
	{
		return "XXP_LINEPANGPANG_V5_OpenStickerMissionToC";
	}
	public override int GetLength()
	{
		int nLength = 0;
		if( !bSubMessageFlag ) 
			nLength += Serializer.GetIntLength( XXP_LINEPANGPANG_V5_OpenStickerMissionToC.nMsgID );
		return nLength;
	}
	public override void Save( BinaryWriter stream )
	{
		if( !bSubMessageFlag) 
			stream.Write( IPAddress.HostToNetworkOrder( XXP_LINEPANGPANG_V5_OpenStickerMissionToC.nMsgID ) );
	}
	public override void Load( BinaryReader stream )
	{
		if( !bSubMessageFlag) 
		{
			// The identifier check is the only thing this Load reads or verifies.
			int nMessageID = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
			if( nMessageID != XXP_LINEPANGPANG_V5_OpenStickerMissionToC.nMsgID ) 
				throw new XDRException("XXP_LINEPANGPANG_V5_OpenStickerMissionToC.Load() - Invalid message identifier");
		}
	   return;
	}
	public override void SetSubMessageFlag( bool bSubMessageFlag )
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}
	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}
}
/// <summary>
/// Element type stored in StickerMissionToC.missionList; it still has its own identifier and
/// sub-message flag, like the top-level messages.
/// </summary>
public sealed class XXP_LINEPANGPANG_V5_StickerMission : XDR.IMessage
{
	public const int         nMsgID  = 179331482;
	private bool			 bSubMessageFlag;
		public string title;
		public bool isCompleted;
		public uint curAchievement;
		public uint goalAchievement;
	public XXP_LINEPANGPANG_V5_StickerMission()
	{
		bSubMessageFlag = false;
	}
	public override int GetID()
	{
		return nMsgID;
	}
	public override string GetName()
	{
		return "XXP_LINEPANGPANG_V5_StickerMission";
	}
	public override int GetLength()
	{
		int nLength = 0;
		if( !bSubMessageFlag ) 
			nLength += Serializer.GetIntLength( XXP_LINEPANGPANG_V5_StickerMission.nMsgID );
		// title is measured with UTF-8 ahead of the bool and the two uints, matching the order in
		// Save and Load.
		nLength += Serializer.GetStringLength( title, "utf-8" );
		nLength += Serializer.GetBooleanLength( isCompleted );
		nLength += Serializer.GetUIntLength( curAchievement );
		nLength += Serializer.GetUIntLength( goalAchievement );
		return nLength;
	}
	public override void Save( BinaryWriter stream )
	{
		if( !bSubMessageFlag) 
			stream.Write( IPAddress.HostToNetworkOrder( XXP_LINEPANGPANG_V5_StickerMission.nMsgID ) );
		Serializer.SaveString( stream, title, "utf-8" );
		Serializer.SaveBoolean( stream, isCompleted );
		Serializer.SaveUInt( stream, curAchievement );
		Serializer.SaveUInt( stream, goalAchievement );
	}
	public override void Load( BinaryReader stream )
	{
		if( !bSubMessageFlag) 
		{
			int nMessageID = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
			if( nMessageID != XXP_LINEPANGPANG_V5_StickerMission.nMsgID ) 
				throw new XDRException("XXP_LINEPANGPANG_V5_StickerMission.Load() - Invalid message identifier");
		}
		title = Serializer.LoadString( stream, "utf-8" );
		isCompleted = Serializer.LoadBoolean( stream );
		curAchievement = Serializer.LoadUInt( stream );
		goalAchievement = Serializer.LoadUInt( stream );
	   return;
	}
	public override void SetSubMessageFlag( bool bSubMessageFlag )
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}
	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}
}
/// <summary>
/// Same layout as DailyBonusSpinToS, a header and then one ulong userNo; only nMsgID and the name
/// tell the two apart.
/// </summary>
public sealed class XXP_LINEPANGPANG_V5_StickerMissionToS : XDR.IMessage
{
	public const int         nMsgID  = 92739514;
	private bool			 bSubMessageFlag;
		public ulong userNo;
	public XXP_LINEPANGPANG_V5_StickerMissionToS()
	{
		bSubMessageFlag = false;
	}
	public override int GetID()
	{
		return nMsgID;
	}
	public override string GetName()
	{
		return "XXP_LINEPANGPANG_V5_StickerMissionToS";
	}
	public override int GetLength()
	{
		int nLength = 0;
		if( !bSubMessageFlag ) 
			nLength += Serializer.GetIntLength( XXP_LINEPANGPANG_V5_StickerMissionToS.nMsgID );
		nLength += Serializer.GetULongLength( userNo );
		return nLength;
	}
	public override void Save( BinaryWriter stream )
	{
		if( !bSubMessageFlag) 
			stream.Write( IPAddress.HostToNetworkOrder( XXP_LINEPANGPANG_V5_StickerMissionToS.nMsgID ) );
		Serializer.SaveULong( stream, userNo );
	}
	public override void Load( BinaryReader stream )
	{
		if( !bSubMessageFlag) 
		{
			int nMessageID = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
			if( nMessageID != XXP_LINEPANGPANG_V5_StickerMissionToS.nMsgID ) 
				throw new XDRException("XXP_LINEPANGPANG_V5_StickerMissionToS.Load() - Invalid message identifier");
		}
		userNo = Serializer.LoadULong( stream );
	   return;
	}
	public override void SetSubMessageFlag( bool bSubMessageFlag )
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}
	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}
}
/// <summary>
/// Reply with an int, two bools, four single-byte values and a counted list of nested
/// StickerMission messages.
/// </summary>
public sealed class XXP_LINEPANGPANG_V5_StickerMissionToC : XDR.IMessage
{
	public const int         nMsgID  = 101146506;
	private bool			 bSubMessageFlag;
		public int errCode;
		public bool isOpen;
		/// <summary>
		/// These four are plain bytes, and no range is checked here, so any value from 0 to 255
		/// round-trips unchanged.
		/// </summary>
		public byte startMonth;
		public byte startDay;
		public byte endMonth;
		public byte endDay;
		public bool isAllCompleted;
		public System.Collections.Generic.List<XXP_LINEPANGPANG_V5_StickerMission> missionList;
	public XXP_LINEPANGPANG_V5_StickerMissionToC()
	{
		bSubMessageFlag = false;
		// Allocated up front for the same reason as inventory: Load clears and fills it, while
		// Save and GetLength enumerate it.
		missionList = new System.Collections.Generic.List<XXP_LINEPANGPANG_V5_StickerMission>();
	}
	public override int GetID()
	{
		return nMsgID;
	}
	public override string GetName()
	{
		return "XXP_LINEPANGPANG_V5_StickerMissionToC";
	}
	public override int GetLength()
	{
		int nLength = 0;
		if( !bSubMessageFlag ) 
			nLength += Serializer.GetIntLength( XXP_LINEPANGPANG_V5_StickerMissionToC.nMsgID );
		nLength += Serializer.GetIntLength( errCode );
		nLength += Serializer.GetBooleanLength( isOpen );
		nLength += Serializer.GetByteLength( startMonth );
		nLength += Serializer.GetByteLength( startDay );
		nLength += Serializer.GetByteLength( endMonth );
		nLength += Serializer.GetByteLength( endDay );
		nLength += Serializer.GetBooleanLength( isAllCompleted );
		// 4 for the raw Int32 element count, then for each entry whatever
		// Serializer.GetMessageLength reports for it.
		nLength += 4;
		foreach(XDR.IMessage _message in missionList)
			nLength += Serializer.GetMessageLength( _message );
		return nLength;
	}
	public override void Save( BinaryWriter stream )
	{
		if( !bSubMessageFlag) 
			stream.Write( IPAddress.HostToNetworkOrder( XXP_LINEPANGPANG_V5_StickerMissionToC.nMsgID ) );
		Serializer.SaveInt( stream, errCode );
		Serializer.SaveBoolean( stream, isOpen );
		Serializer.SaveByte( stream, startMonth );
		Serializer.SaveByte( stream, startDay );
		Serializer.SaveByte( stream, endMonth );
		Serializer.SaveByte( stream, endDay );
		Serializer.SaveBoolean( stream, isAllCompleted );
		// Writes the count and then each element through Serializer.SaveMessage; this method does
		// not change the nested objects' sub-message flags.
		stream.Write(IPAddress.HostToNetworkOrder(missionList.Count));
		foreach (XDR.IMessage message in missionList)
			Serializer.SaveMessage(stream,message);
	}
	public override void Load( BinaryReader stream )
	{
		if( !bSubMessageFlag) 
		{
			int nMessageID = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
			if( nMessageID != XXP_LINEPANGPANG_V5_StickerMissionToC.nMsgID ) 
				throw new XDRException("XXP_LINEPANGPANG_V5_StickerMissionToC.Load() - Invalid message identifier");
		}
		errCode = Serializer.LoadInt( stream );
		isOpen = Serializer.LoadBoolean( stream );
		startMonth = Serializer.LoadByte( stream );
		startDay = Serializer.LoadByte( stream );
		endMonth = Serializer.LoadByte( stream );
		endDay = Serializer.LoadByte( stream );
		isAllCompleted = Serializer.LoadBoolean( stream );
		// Cleared so that a repeated Load replaces the list rather than extending it.
		missionList.Clear();
		int __missionListLen = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i = 0; i < __missionListLen; i++)
		{
			// A new instance for each entry, with its flag false from the constructor, is filled
			// by Serializer.LoadMessage and then added; reusing one instance would make every list
			// slot the same object.
			XXP_LINEPANGPANG_V5_StickerMission data = new XXP_LINEPANGPANG_V5_StickerMission();
			Serializer.LoadMessage(stream,(XDR.IMessage)data);
			missionList.Add(data);
		}
	}
	public override void SetSubMessageFlag( bool bSubMessageFlag )
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}
	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}
}
/// <summary>
/// A header and then userNo as a signed long, unlike the ulong userNo in the V5 spin and
/// sticker-mission requests.
/// </summary>
public sealed class XXP_LINEPANGPANG_V5_ApproveStickerDownloadToS : XDR.IMessage
{
	public const int         nMsgID  = 125317530;
	private bool			 bSubMessageFlag;
		public long userNo;
	public XXP_LINEPANGPANG_V5_ApproveStickerDownloadToS()
	{
		bSubMessageFlag = false;
	}
	public override int GetID()
	{
		return nMsgID;
	}
	public override string GetName()
	{
		return "XXP_LINEPANGPANG_V5_ApproveStickerDownloadToS";
	}
	public override int GetLength()
	{
		int nLength = 0;
		if( !bSubMessageFlag ) 
			nLength += Serializer.GetIntLength( XXP_LINEPANGPANG_V5_ApproveStickerDownloadToS.nMsgID );
		nLength += Serializer.GetLongLength( userNo );
		return nLength;
	}
	public override void Save( BinaryWriter stream )
	{
		if( !bSubMessageFlag) 
			stream.Write( IPAddress.HostToNetworkOrder( XXP_LINEPANGPANG_V5_ApproveStickerDownloadToS.nMsgID ) );
		Serializer.SaveLong( stream, userNo );
	}
	public override void Load( BinaryReader stream )
	{
		if( !bSubMessageFlag) 
		{
			int nMessageID = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
			if( nMessageID != XXP_LINEPANGPANG_V5_ApproveStickerDownloadToS.nMsgID ) 
				throw new XDRException("XXP_LINEPANGPANG_V5_ApproveStickerDownloadToS.Load() - Invalid message identifier");
		}
		userNo = Serializer.LoadLong( stream );
	   return;
	}
	public override void SetSubMessageFlag( bool bSubMessageFlag )
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}
	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}
}
/// <summary>
/// errCode followed by a UTF-8 packageID string, in that order.
/// </summary>
public sealed class XXP_LINEPANGPANG_V5_ApproveStickerDownloadToC : XDR.IMessage
{
	public const int         nMsgID  = 178882698;
	private bool			 bSubMessageFlag;
		public int errCode;
		public string packageID;
	public XXP_LINEPANGPANG_V5_ApproveStickerDownloadToC()
	{
		bSubMessageFlag = false;
	}
	public override int GetID()
	{
		return nMsgID;
	}
	public override string GetName()
	{
		return "XXP_LINEPANGPANG_V5_ApproveStickerDownloadToC";
	}
	public override int GetLength()
	{
		int nLength = 0;
		if( !bSubMessageFlag ) 
			nLength += Serializer.GetIntLength( XXP_LINEPANGPANG_V5_ApproveStickerDownloadToC.nMsgID );
		nLength += Serializer.GetIntLength( errCode );
		// Measured with the same encoding name that Save and Load pass, so the counted size
		// matches what is written.
		nLength += Serializer.GetStringLength( packageID, "utf-8" );
		return nLength;
	}
	public override void Save( BinaryWriter stream )
	{
		if( !bSubMessageFlag) 
			stream.Write( IPAddress.HostToNetworkOrder( XXP_LINEPANGPANG_V5_ApproveStickerDownloadToC.nMsgID ) );
		Serializer.SaveInt( stream, errCode );
		Serializer.SaveString( stream, packageID, "utf-8" );
	}
	public override void Load( BinaryReader stream )
	{
		if( !bSubMessageFlag) 
		{
			int nMessageID = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
			if( nMessageID != XXP_LINEPANGPANG_V5_ApproveStickerDownloadToC.nMsgID ) 
				throw new XDRException("XXP_LINEPANGPANG_V5_ApproveStickerDownloadToC.Load() - Invalid message identifier");
		}
		errCode = Serializer.LoadInt( stream );
		packageID = Serializer.LoadString( stream, "utf-8" );
	   return;
	}
	public override void SetSubMessageFlag( bool bSubMessageFlag )
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}
	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}
}
/// <summary>
/// Seven fields per entry; nothing here checks cur against goal or isRewarded against isCompleted,
/// so each value is kept exactly as sent.
/// </summary>
public sealed class XXP_LINEPANGPANG_V6_DailyMission : XDR.IMessage
{
	public const int         nMsgID  = 48074506;
	private bool			 bSubMessageFlag;
		public string title;
		public uint cur;
		public uint goal;
		public ushort rewardType;
		public uint rewardCount;
		public bool isCompleted;
		public bool isRewarded;
	public XXP_LINEPANGPANG_V6_DailyMission()
	{
		bSubMessageFlag = false;
	}
	public override int GetID()
	{
		return nMsgID;
	}
	public override string GetName()
	{
		return "XXP_LINEPANGPANG_V6_DailyMission";
	}
	public override int GetLength()
	{
		int nLength = 0;
		if( !bSubMessageFlag ) 
			nLength += Serializer.GetIntLength( XXP_LINEPANGPANG_V6_DailyMission.nMsgID );
		// The order here (title, cur, goal, rewardType, rewardCount, then the two bools) must stay
		// the same as in Save and Load.
		nLength += Serializer.GetStringLength( title, "utf-8" );
		nLength += Serializer.GetUIntLength( cur );
		nLength += Serializer.GetUIntLength( goal );
		nLength += Serializer.GetUShortLength( rewardType );
		nLength += Serializer.GetUIntLength( rewardCount );
		nLength += Serializer.GetBooleanLength( isCompleted );
		nLength += Serializer.GetBooleanLength( isRewarded );
		return nLength;
	}
	public override void Save( BinaryWriter stream )
	{
		if( !bSubMessageFlag) 
			stream.Write( IPAddress.HostToNetworkOrder( XXP_LINEPANGPANG_V6_DailyMission.nMsgID ) );
		Serializer.SaveString( stream, title, "utf-8" );
		Serializer.SaveUInt( stream, cur );
		Serializer.SaveUInt( stream, goal );
		Serializer.SaveUShort( stream, rewardType );
		Serializer.SaveUInt( stream, rewardCount );
		Serializer.SaveBoolean( stream, isCompleted );
		Serializer.SaveBoolean( stream, isRewarded );
	}
	public override void Load( BinaryReader stream )
	{
		if( !bSubMessageFlag) 
		{
			int nMessageID = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
			if( nMessageID != XXP_LINEPANGPANG_V6_DailyMission.nMsgID ) 
				throw new XDRException("XXP_LINEPANGPANG_V6_DailyMission.Load() - Invalid message identifier");
		}
		title = Serializer.LoadString( stream, "utf-8" );
		cur = Serializer.LoadUInt( stream );
		goal = Serializer.LoadUInt( stream );
		rewardType = Serializer.LoadUShort( stream );
		rewardCount = Serializer.LoadUInt( stream );
		isCompleted = Serializer.LoadBoolean( stream );
		isRewarded = Serializer.LoadBoolean( stream );
	   return;
	}
	public override void SetSubMessageFlag( bool bSubMessageFlag )
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}
	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}
}
/// <summary>
/// Signed long userNo followed by one byte; dayOfWeek is kept as given, with no range check on its
/// 256 possible values.
/// </summary>
public sealed class XXP_LINEPANGPANG_V6_DailyMissionToS : XDR.IMessage
{
	public const int         nMsgID  = 221570474;
	private bool			 bSubMessageFlag;
		public long userNo;
		public byte dayOfWeek;
	public XXP_LINEPANGPANG_V6_DailyMissionToS()
	{
		bSubMessageFlag = false;
	}
	public override int GetID()
	{
		return nMsgID;
	}
	public override string GetName()
	{
		return "XXP_LINEPANGPANG_V6_DailyMissionToS";
	}
	public override int GetLength()
	{
		int nLength = 0;
		if( !bSubMessageFlag ) 
			nLength += Serializer.GetIntLength( XXP_LINEPANGPANG_V6_DailyMissionToS.nMsgID );
		nLength += Serializer.GetLongLength( userNo );
		nLength += Serializer.GetByteLength( dayOfWeek );
		return nLength;
	}
	public override void Save( BinaryWriter stream )
	{
		if( !bSubMessageFlag) 
			stream.Write( IPAddress.HostToNetworkOrder( XXP_LINEPANGPANG_V6_DailyMissionToS.nMsgID ) );
		Serializer.SaveLong( stream, userNo );
		Serializer.SaveByte( stream, dayOfWeek );
	}
	public override void Load( BinaryReader stream )
	{
		if( !bSubMessageFlag) 
		{
			int nMessageID = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
			if( nMessageID != XXP_LINEPANGPANG_V6_DailyMissionToS.nMsgID ) 
				throw new XDRException("XXP_LINEPANGPANG_V6_DailyMissionToS.Load() - Invalid message identifier");
		}
		userNo = Serializer.LoadLong( stream );
		// Read after userNo, as Save writes it; reordering these two reads would shift every byte
		// of the message.
		dayOfWeek = Serializer.LoadByte( stream );
	   return;
	}
	public override void SetSubMessageFlag( bool bSubMessageFlag )
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}
	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}
}
