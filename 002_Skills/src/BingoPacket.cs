#region Header
// ------------------------------------------------------------------
//  Generate 시각: 2021-11-29 오전 10:45:28
// ------------------------------------------------------------------

// 다음의 파일의 사용:
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;

using XDR;
using XDR.Translator;

// Ignore warnings about obsolete code
#pragma warning disable 618
#endregion

#region Message Classes
// --------------------------------------------------------
//  Message 클래스: XXP_LINEPANGPANG_V43_0_BingoBoard
// --------------------------------------------------------
public sealed class XXP_LINEPANGPANG_V43_0_BingoBoard : IMessage
{
	#region Attributes
	/// <summary>
	/// The identifier goes out as a 4-byte big-endian header ahead of the body, and Load checks it.
	/// Load compares against its own literal copy of this value, so changing the ID means changing
	/// both places.
	/// </summary>
	public const int		nMsgID			= 23182618;
	/// <summary>
	/// When true, the message is embedded in another one, and GetLength, Save and Load all skip the
	/// 4-byte ID header. The writing and reading sides must use the same value, or every later byte
	/// is read at the wrong offset.
	/// </summary>
	private bool			bSubMessageFlag;
	/// <summary>
	/// Goes on the wire as a 4-byte big-endian count taken from petID.Count at save time, followed
	/// by each element in list order.
	/// </summary>
	public System.Collections.Generic.List<uint> petID = new System.Collections.Generic.List<uint>();
	/// <summary>
	/// Uses the same count-then-elements layout as petID but with its own count, so nothing in this
	/// class makes its length equal to petID's.
	/// </summary>
	public System.Collections.Generic.List<sbyte> owned = new System.Collections.Generic.List<sbyte>();
	/// <summary>
	/// The flag arrays have fixed sizes of 5, 5 and 2. They are passed to the Serializer rather
	/// than reassigned, so Load fills the instances created here, and these sizes must agree with
	/// what the peer sends.
	/// </summary>
	public bool[]			horizontal		= new bool[5];
	public bool[]			vertical		= new bool[5];
	public bool[]			diagonal		= new bool[2];
	/// <summary>
	/// Holds a single byte, written last and read last.
	/// </summary>
	public byte						completedLine;
	#endregion
	#region Constructors
	/// <summary>
	/// The flag starts false, so a fresh instance behaves as a top-level message with its ID header
	/// until SetSubMessageFlag(true) is called.
	/// </summary>
	public XXP_LINEPANGPANG_V43_0_BingoBoard()
	{
		bSubMessageFlag = false;
	}
	#endregion
	#region IMessage member
	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "XXP_LINEPANGPANG_V43_0_BingoBoard";
	}

	/// <summary>
	/// Adds up the byte sizes in the same order Save writes them. The two literal 4s stand for the
	/// list counts, which Save writes as raw Int32 values. If a field is added to Save but not
	/// here, a buffer sized from this result comes out wrong.
	/// </summary>
	public override int GetLength()
	{
		int		nLength = 0;

		// Example: as a top-level message the ID header is counted here; after
		// SetSubMessageFlag(true) it is left out, and Save skips writing it to match.
		if( !bSubMessageFlag ) nLength += Serializer.GetIntLength( nMsgID );
		nLength += 4;
		// Each element is sized one by one, so the total grows with petID.Count; an empty list
		// adds only its 4-byte count.
		foreach( uint petID_TempData in this.petID )
		{
			nLength += Serializer.GetUIntLength(petID_TempData);
		}
		nLength += 4;
		foreach( sbyte owned_TempData in this.owned )
		{
			nLength += Serializer.GetSByteLength(owned_TempData);
		}
		// Each flag array adds its size as a whole, in the order horizontal, vertical, diagonal,
		// the same order Save uses.
		nLength += Serializer.GetBooleanLength( horizontal );
		nLength += Serializer.GetBooleanLength( vertical );
		nLength += Serializer.GetBooleanLength( diagonal );
		nLength += Serializer.GetByteLength( completedLine );

		return nLength;
	}

	/// <summary>
	/// Writes in a fixed order that Load reads back field for field: header, petID, owned, the
	/// three flag arrays, then completedLine.
	/// </summary>
	public override void Save(BinaryWriter stream)
	{
		// HostToNetworkOrder makes the ID big-endian, matching the NetworkToHostOrder call in
		// Load.
		if( !bSubMessageFlag ) stream.Write( IPAddress.HostToNetworkOrder(nMsgID) );
		// The count goes before the elements so Load knows how many to read; an empty list writes
		// only this count.
		stream.Write( IPAddress.HostToNetworkOrder(petID.Count) );
		foreach( uint petID_TempData in this.petID )
		{
			Serializer.SaveUInt( stream, petID_TempData );
		}
		// The owned count is written only after every petID element, so the reader meets it at
		// that position and nowhere else.
		stream.Write( IPAddress.HostToNetworkOrder(owned.Count) );
		foreach( sbyte owned_TempData in this.owned )
		{
			Serializer.SaveSByte( stream, owned_TempData );
		}
		// The arrays go after both lists, so their position depends on both list lengths.
		Serializer.SaveBoolean( stream, horizontal );
		Serializer.SaveBoolean( stream, vertical );
		Serializer.SaveBoolean( stream, diagonal );
		Serializer.SaveByte( stream, completedLine );
	}

	/// <summary>
	/// Reads the fields in the same order Save wrote them. A wrong ID throws before any body field
	/// is read, but a failure partway through leaves the fields already read updated.
	/// </summary>
	public override void Load( BinaryReader stream )
	{
		int		nCount;

		if( !bSubMessageFlag )
		{
			// This local shadows the nMsgID constant, which is why the check below uses the
			// literal value.
			int nMsgID = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
			if( nMsgID != 23182618 )
				throw new XDRException( "XXP_LINEPANGPANG_V43_0_BingoBoard.Load() - Invalid message identifier" );
		}
		// Clearing first means a reused instance holds only what this stream carries, instead of
		// adding to entries from an earlier Load.
		this.petID.Clear();
		// The loop runs while the count is above zero. A count of 3 reads three values; a count of
		// 0 or a negative one reads nothing and leaves the list empty.
		for( nCount = IPAddress.NetworkToHostOrder(stream.ReadInt32()); nCount > 0; nCount-- )
		{
			uint		petID_TempData;
			petID_TempData = Serializer.LoadUInt( stream );
			this.petID.Add( petID_TempData );
		}
		// Cleared for the same reason as petID, and only after petID has been fully read, because
		// its count comes next on the wire.
		this.owned.Clear();
		for( nCount = IPAddress.NetworkToHostOrder(stream.ReadInt32()); nCount > 0; nCount-- )
		{
			sbyte		owned_TempData;
			owned_TempData = Serializer.LoadSByte( stream );
			this.owned.Add( owned_TempData );
		}
		// Fills the existing arrays in place, with no assignment, so references to these arrays
		// held elsewhere see the loaded values.
		Serializer.LoadBoolean( stream, horizontal );
		Serializer.LoadBoolean( stream, vertical );
		Serializer.LoadBoolean( stream, diagonal );
		completedLine = Serializer.LoadByte( stream );
	}

	/// <summary>
	/// Set this before calling GetLength, Save or Load. An outer message that embeds this one must
	/// set it the same way on both the writing and the reading side.
	/// </summary>
	public override void SetSubMessageFlag( bool bSubMessageFlag )
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}
	#endregion
}

// --------------------------------------------------------
//  Message 클래스: XXP_LINEPANGPANG_V43_0_BingoQuestEventMainToS
// --------------------------------------------------------
public sealed class XXP_LINEPANGPANG_V43_0_BingoQuestEventMainToS : IMessage
{
	#region Attributes
	/// <summary>
	/// The ID header is present only when the message is not embedded.
	/// </summary>
	public const int		nMsgID			= 242198362;
	private bool			bSubMessageFlag;
	/// <summary>
	/// The only body field, so the whole body is one long value.
	/// </summary>
	public long						userNo;
	#endregion
	#region Constructors
	public XXP_LINEPANGPANG_V43_0_BingoQuestEventMainToS()
	{
		bSubMessageFlag = false;
	}
	#endregion
	#region IMessage member
	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "XXP_LINEPANGPANG_V43_0_BingoQuestEventMainToS";
	}

	/// <summary>
	/// Example: top-level, the total is the ID's size plus the long's size; embedded, it is the
	/// long's size alone.
	/// </summary>
	public override int GetLength()
	{
		int		nLength = 0;

		if( !bSubMessageFlag ) nLength += Serializer.GetIntLength( nMsgID );
		nLength += Serializer.GetLongLength( userNo );

		return nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		// Header first, then userNo; Load reads them back in that order.
		if( !bSubMessageFlag ) stream.Write( IPAddress.HostToNetworkOrder(nMsgID) );
		Serializer.SaveLong( stream, userNo );
	}

	public override void Load( BinaryReader stream )
	{
		// A stream whose first Int32 is not this message's ID throws before userNo is touched.
		if( !bSubMessageFlag )
		{
			int nMsgID = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
			if( nMsgID != 242198362 )
				throw new XDRException( "XXP_LINEPANGPANG_V43_0_BingoQuestEventMainToS.Load() - Invalid message identifier" );
		}
		userNo = Serializer.LoadLong( stream );
	}

	public override void SetSubMessageFlag( bool bSubMessageFlag )
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}
	#endregion
}

// --------------------------------------------------------
//  Message 클래스: XXP_LINEPANGPANG_V43_0_BingoQuestEventMainToC
// --------------------------------------------------------
public sealed class XXP_LINEPANGPANG_V43_0_BingoQuestEventMainToC : IMessage
{
	#region Attributes
	/// <summary>
	/// The ID header is checked on Load and left out when the message is embedded.
	/// </summary>
	public const int		nMsgID			= 17920586;
	private bool			bSubMessageFlag;
	/// <summary>
	/// The first body field, read right after the header, so it is always read first from the body.
	/// </summary>
	public int						errCode;
	/// <summary>
	/// The four date bytes are written and read in the order startMon, startDay, endMon, endDay;
	/// swapping any two mixes up the dates on the other side.
	/// </summary>
	public byte						startMon;
	public byte						startDay;
	public byte						endMon;
	public byte						endDay;
	/// <summary>
	/// The nested board is created once here. Load fills this same instance through LoadMessage
	/// instead of replacing it, so a reference to the board taken earlier sees the newly loaded
	/// contents.
	/// </summary>
	public XXP_LINEPANGPANG_V43_0_BingoBoard bingoBoard = new XXP_LINEPANGPANG_V43_0_BingoBoard();
	public ushort					petNo;
	/// <summary>
	/// Both strings use "utf-8" in GetLength, Save and Load; the encoding name must be the same in
	/// all three, or the computed size will not match the bytes written.
	/// </summary>
	public string					missionTitle;
	public uint						curPoint;
	public uint						goalPoint;
	public uint						immediateCommitCash;
	public uint						cancelMissionCoin;
	public byte						resetTreasureKey;
	public string					url;
	public ushort					maxLine;
	#endregion
	#region Constructors
	public XXP_LINEPANGPANG_V43_0_BingoQuestEventMainToC()
	{
		bSubMessageFlag = false;
	}
	#endregion
	#region IMessage member
	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "XXP_LINEPANGPANG_V43_0_BingoQuestEventMainToC";
	}

	/// <summary>
	/// Sizes every field in Save's order. The board sits in the middle, so its variable length,
	/// driven by its two lists, moves every field after it.
	/// </summary>
	public override int GetLength()
	{
		int		nLength = 0;

		if( !bSubMessageFlag ) nLength += Serializer.GetIntLength( nMsgID );
		nLength += Serializer.GetIntLength( errCode );
		nLength += Serializer.GetByteLength( startMon );
		nLength += Serializer.GetByteLength( startDay );
		nLength += Serializer.GetByteLength( endMon );
		nLength += Serializer.GetByteLength( endDay );
		// The board adds its own length here, so adding a field to the board class also changes
		// this message's total.
		nLength += Serializer.GetMessageLength( bingoBoard );
		nLength += Serializer.GetUShortLength( petNo );
		// The string's encoded size depends on its content, not its character count, so the total
		// can differ for titles of equal length.
		nLength += Serializer.GetStringLength( missionTitle, "utf-8" );
		nLength += Serializer.GetUIntLength( curPoint );
		nLength += Serializer.GetUIntLength( goalPoint );
		nLength += Serializer.GetUIntLength( immediateCommitCash );
		nLength += Serializer.GetUIntLength( cancelMissionCoin );
		nLength += Serializer.GetByteLength( resetTreasureKey );
		nLength += Serializer.GetStringLength( url, "utf-8" );
		nLength += Serializer.GetUShortLength( maxLine );

		return nLength;
	}

	/// <summary>
	/// The order here is the wire format: any reordering must be repeated in Load and GetLength.
	/// </summary>
	public override void Save(BinaryWriter stream)
	{
		if( !bSubMessageFlag ) stream.Write( IPAddress.HostToNetworkOrder(nMsgID) );
		Serializer.SaveInt( stream, errCode );
		Serializer.SaveByte( stream, startMon );
		Serializer.SaveByte( stream, startDay );
		Serializer.SaveByte( stream, endMon );
		Serializer.SaveByte( stream, endDay );
		// Writes the board inline in the middle of this message. Its fields come before petNo, so
		// the reader must take the whole board before reading petNo.
		Serializer.SaveMessage( stream, bingoBoard );
		Serializer.SaveUShort( stream, petNo );
		Serializer.SaveString( stream, missionTitle, "utf-8" );
		Serializer.SaveUInt( stream, curPoint );
		Serializer.SaveUInt( stream, goalPoint );
		Serializer.SaveUInt( stream, immediateCommitCash );
		Serializer.SaveUInt( stream, cancelMissionCoin );
		Serializer.SaveByte( stream, resetTreasureKey );
		Serializer.SaveString( stream, url, "utf-8" );
		Serializer.SaveUShort( stream, maxLine );
	}

	/// <summary>
	/// Mirrors Save's order field by field. A short stream fails partway, leaving the earlier
	/// fields already replaced.
	/// </summary>
	public override void Load( BinaryReader stream )
	{
		if( !bSubMessageFlag )
		{
			int nMsgID = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
			if( nMsgID != 17920586 )
				throw new XDRException( "XXP_LINEPANGPANG_V43_0_BingoQuestEventMainToC.Load() - Invalid message identifier" );
		}
		errCode = Serializer.LoadInt( stream );
		startMon = Serializer.LoadByte( stream );
		startDay = Serializer.LoadByte( stream );
		endMon = Serializer.LoadByte( stream );
		endDay = Serializer.LoadByte( stream );
		// Reads into the existing bingoBoard, which first clears its own lists, so no earlier
		// board data survives.
		Serializer.LoadMessage( stream, bingoBoard );
		petNo = Serializer.LoadUShort( stream );
		missionTitle = Serializer.LoadString( stream, "utf-8" );
		curPoint = Serializer.LoadUInt( stream );
		goalPoint = Serializer.LoadUInt( stream );
		immediateCommitCash = Serializer.LoadUInt( stream );
		cancelMissionCoin = Serializer.LoadUInt( stream );
		resetTreasureKey = Serializer.LoadByte( stream );
		// url comes after resetTreasureKey and before maxLine, as Save writes it.
		url = Serializer.LoadString( stream, "utf-8" );
		maxLine = Serializer.LoadUShort( stream );
	}

	public override void SetSubMessageFlag( bool bSubMessageFlag )
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}
	#endregion
}

// --------------------------------------------------------
//  Message 클래스: XXP_LINEPANGPANG_V43_0_UserSelectBingoQuestEventToS
// --------------------------------------------------------
public sealed class XXP_LINEPANGPANG_V43_0_UserSelectBingoQuestEventToS : IMessage
{
	#region Attributes
	/// <summary>
	/// The body is a long followed by a ushort.
	/// </summary>
	public const int		nMsgID			= 265443866;
	private bool			bSubMessageFlag;
	/// <summary>
	/// userNo is written before petNo, and Load reads them back in that order.
	/// </summary>
	public long						userNo;
	public ushort					petNo;
	#endregion
	#region Constructors
	public XXP_LINEPANGPANG_V43_0_UserSelectBingoQuestEventToS()
	{
		bSubMessageFlag = false;
	}
	#endregion
	#region IMessage member
	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "XXP_LINEPANGPANG_V43_0_UserSelectBingoQuestEventToS";
	}

	/// <summary>
	/// Example: embedded, the total is the long's size plus the ushort's size; top-level, the ID's
	/// size is added.
	/// </summary>
	public override int GetLength()
	{
		int		nLength = 0;

		if( !bSubMessageFlag ) nLength += Serializer.GetIntLength( nMsgID );
		nLength += Serializer.GetLongLength( userNo );
		nLength += Serializer.GetUShortLength( petNo );

		return nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		if( !bSubMessageFlag ) stream.Write( IPAddress.HostToNetworkOrder(nMsgID) );
		Serializer.SaveLong( stream, userNo );
		Serializer.SaveUShort( stream, petNo );
	}

	/// <summary>
	/// Rejects any other message ID before reading the two body fields.
	/// </summary>
	public override void Load( BinaryReader stream )
	{
		if( !bSubMessageFlag )
		{
			int nMsgID = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
			if( nMsgID != 265443866 )
				throw new XDRException( "XXP_LINEPANGPANG_V43_0_UserSelectBingoQuestEventToS.Load() - Invalid message identifier" );
		}
		userNo = Serializer.LoadLong( stream );
		petNo = Serializer.LoadUShort( stream );
	}

	public override void SetSubMessageFlag( bool bSubMessageFlag )
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}
	#endregion
}

// --------------------------------------------------------
//  Message 클래스: XXP_LINEPANGPANG_V43_0_UserSelectBingoQuestEventToC
// --------------------------------------------------------
public sealed class XXP_LINEPANGPANG_V43_0_UserSelectBingoQuestEventToC : IMessage
{
	#region Attributes
	/// <summary>
	/// Its body layout matches the AutoSelect reply exactly, so this ID is the only thing on the
	/// wire that tells the two apart; the check in Load is what stops one from being read as the
	/// other.
	/// </summary>
	public const int		nMsgID			= 27733066;
	private bool			bSubMessageFlag;
	public int						errCode;
	public ushort					petNo;
	/// <summary>
	/// A variable-length utf-8 string sits between two fixed-size fields, so goalPoint's offset
	/// depends on the title's encoded length.
	/// </summary>
	public string					missionTitle;
	public uint						goalPoint;
	#endregion
	#region Constructors
	public XXP_LINEPANGPANG_V43_0_UserSelectBingoQuestEventToC()
	{
		bSubMessageFlag = false;
	}
	#endregion
	#region IMessage member
	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "XXP_LINEPANGPANG_V43_0_UserSelectBingoQuestEventToC";
	}

	/// <summary>
	/// The string is sized with the same "utf-8" name used in Save, so the total matches the bytes
	/// actually written.
	/// </summary>
	public override int GetLength()
	{
		int		nLength = 0;

		if( !bSubMessageFlag ) nLength += Serializer.GetIntLength( nMsgID );
		nLength += Serializer.GetIntLength( errCode );
		nLength += Serializer.GetUShortLength( petNo );
		nLength += Serializer.GetStringLength( missionTitle, "utf-8" );
		nLength += Serializer.GetUIntLength( goalPoint );

		return nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		if( !bSubMessageFlag ) stream.Write( IPAddress.HostToNetworkOrder(nMsgID) );
		Serializer.SaveInt( stream, errCode );
		Serializer.SaveUShort( stream, petNo );
		Serializer.SaveString( stream, missionTitle, "utf-8" );
		Serializer.SaveUInt( stream, goalPoint );
	}

	/// <summary>
	/// Reads errCode, petNo, missionTitle and goalPoint in Save's order.
	/// </summary>
	public override void Load( BinaryReader stream )
	{
		if( !bSubMessageFlag )
		{
			int nMsgID = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
			if( nMsgID != 27733066 )
				throw new XDRException( "XXP_LINEPANGPANG_V43_0_UserSelectBingoQuestEventToC.Load() - Invalid message identifier" );
		}
		errCode = Serializer.LoadInt( stream );
		petNo = Serializer.LoadUShort( stream );
		missionTitle = Serializer.LoadString( stream, "utf-8" );
		goalPoint = Serializer.LoadUInt( stream );
	}

	public override void SetSubMessageFlag( bool bSubMessageFlag )
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}
	#endregion
}

// --------------------------------------------------------
//  Message 클래스: XXP_LINEPANGPANG_V43_0_AutoSelectBingoQuestEventToS
// --------------------------------------------------------
public sealed class XXP_LINEPANGPANG_V43_0_AutoSelectBingoQuestEventToS : IMessage
{
	#region Attributes
	/// <summary>
	/// The body is a single long, the same layout as BingoQuestEventMainToS and ResetBingoBoardToS;
	/// only this ID tells them apart.
	/// </summary>
	public const int		nMsgID			= 80893034;
	private bool			bSubMessageFlag;
	public long						userNo;
	#endregion
	#region Constructors
	public XXP_LINEPANGPANG_V43_0_AutoSelectBingoQuestEventToS()
	{
		bSubMessageFlag = false;
	}
	#endregion
	#region IMessage member
	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "XXP_LINEPANGPANG_V43_0_AutoSelectBingoQuestEventToS";
	}

	/// <summary>
	/// Example: top-level, the total is the ID's size plus the long's size; embedded, the long's
	/// size alone.
	/// </summary>
	public override int GetLength()
	{
		int		nLength = 0;

		if( !bSubMessageFlag ) nLength += Serializer.GetIntLength( nMsgID );
		nLength += Serializer.GetLongLength( userNo );

		return nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		if( !bSubMessageFlag ) stream.Write( IPAddress.HostToNetworkOrder(nMsgID) );
		Serializer.SaveLong( stream, userNo );
	}

	/// <summary>
	/// An ID mismatch throws XDRException before userNo is read.
	/// </summary>
	public override void Load( BinaryReader stream )
	{
		if( !bSubMessageFlag )
		{
			int nMsgID = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
			if( nMsgID != 80893034 )
				throw new XDRException( "XXP_LINEPANGPANG_V43_0_AutoSelectBingoQuestEventToS.Load() - Invalid message identifier" );
		}
		userNo = Serializer.LoadLong( stream );
	}

	public override void SetSubMessageFlag( bool bSubMessageFlag )
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}
	#endregion
}

// --------------------------------------------------------
//  Message 클래스: XXP_LINEPANGPANG_V43_0_AutoSelectBingoQuestEventToC
// --------------------------------------------------------
public sealed class XXP_LINEPANGPANG_V43_0_AutoSelectBingoQuestEventToC : IMessage
{
	#region Attributes
	/// <summary>
	/// Same body layout as the UserSelect reply, told apart only by this ID.
	/// </summary>
	public const int		nMsgID			= 256113402;
	private bool			bSubMessageFlag;
	public int						errCode;
	public ushort					petNo;
	public string					missionTitle;
	public uint						goalPoint;
	#endregion
	#region Constructors
	public XXP_LINEPANGPANG_V43_0_AutoSelectBingoQuestEventToC()
	{
		bSubMessageFlag = false;
	}
	#endregion
	#region IMessage member
	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "XXP_LINEPANGPANG_V43_0_AutoSelectBingoQuestEventToC";
	}

	/// <summary>
	/// Must list the same fields in the same order as Save and Load; a field added to only one of
	/// them throws off the byte count.
	/// </summary>
	public override int GetLength()
	{
		int		nLength = 0;

		if( !bSubMessageFlag ) nLength += Serializer.GetIntLength( nMsgID );
		nLength += Serializer.GetIntLength( errCode );
		nLength += Serializer.GetUShortLength( petNo );
		nLength += Serializer.GetStringLength( missionTitle, "utf-8" );
		nLength += Serializer.GetUIntLength( goalPoint );

		return nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		if( !bSubMessageFlag ) stream.Write( IPAddress.HostToNetworkOrder(nMsgID) );
		Serializer.SaveInt( stream, errCode );
		Serializer.SaveUShort( stream, petNo );
		Serializer.SaveString( stream, missionTitle, "utf-8" );
		Serializer.SaveUInt( stream, goalPoint );
	}

	/// <summary>
	/// goalPoint is read last, after the variable-length title, so a title of the wrong length
	/// shifts it.
	/// </summary>
	public override void Load( BinaryReader stream )
	{
		if( !bSubMessageFlag )
		{
			int nMsgID = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
			if( nMsgID != 256113402 )
				throw new XDRException( "XXP_LINEPANGPANG_V43_0_AutoSelectBingoQuestEventToC.Load() - Invalid message identifier" );
		}
		errCode = Serializer.LoadInt( stream );
		petNo = Serializer.LoadUShort( stream );
		missionTitle = Serializer.LoadString( stream, "utf-8" );
		goalPoint = Serializer.LoadUInt( stream );
	}

	public override void SetSubMessageFlag( bool bSubMessageFlag )
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}
	#endregion
}

// --------------------------------------------------------
//  Message 클래스: XXP_LINEPANGPANG_V43_0_CancelBingoQuestEventToS
// --------------------------------------------------------
public sealed class XXP_LINEPANGPANG_V43_0_CancelBingoQuestEventToS : IMessage
{
	#region Attributes
	/// <summary>
	/// The long-then-ushort body matches UserSelectBingoQuestEventToS and
	/// BingoQuestImmediateCommitToS; this ID is what routes it.
	/// </summary>
	public const int		nMsgID			= 115915162;
	private bool			bSubMessageFlag;
	public long						userNo;
	public ushort					petNo;
	#endregion
	#region Constructors
	public XXP_LINEPANGPANG_V43_0_CancelBingoQuestEventToS()
	{
		bSubMessageFlag = false;
	}
	#endregion
	#region IMessage member
	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "XXP_LINEPANGPANG_V43_0_CancelBingoQuestEventToS";
	}

	/// <summary>
	/// Both body fields are fixed-size, so the total changes only with the sub-message flag.
	/// </summary>
	public override int GetLength()
	{
		int		nLength = 0;

		if( !bSubMessageFlag ) nLength += Serializer.GetIntLength( nMsgID );
		nLength += Serializer.GetLongLength( userNo );
		nLength += Serializer.GetUShortLength( petNo );

		return nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		if( !bSubMessageFlag ) stream.Write( IPAddress.HostToNetworkOrder(nMsgID) );
		Serializer.SaveLong( stream, userNo );
		Serializer.SaveUShort( stream, petNo );
	}

	/// <summary>
	/// Reads userNo before petNo, as Save wrote them.
	/// </summary>
	public override void Load( BinaryReader stream )
	{
		if( !bSubMessageFlag )
		{
			int nMsgID = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
			if( nMsgID != 115915162 )
				throw new XDRException( "XXP_LINEPANGPANG_V43_0_CancelBingoQuestEventToS.Load() - Invalid message identifier" );
		}
		userNo = Serializer.LoadLong( stream );
		petNo = Serializer.LoadUShort( stream );
	}

	public override void SetSubMessageFlag( bool bSubMessageFlag )
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}
	#endregion
}

// --------------------------------------------------------
//  Message 클래스: XXP_LINEPANGPANG_V43_0_CancelBingoQuestEventToC
// --------------------------------------------------------
public sealed class XXP_LINEPANGPANG_V43_0_CancelBingoQuestEventToC : IMessage
{
	#region Attributes
	/// <summary>
	/// The reply body is errCode, petNo and coin, all fixed-size.
	/// </summary>
	public const int		nMsgID			= 207562010;
	private bool			bSubMessageFlag;
	public int						errCode;
	public ushort					petNo;
	/// <summary>
	/// coin is the last field both written and read.
	/// </summary>
	public uint						coin;
	#endregion
	#region Constructors
	public XXP_LINEPANGPANG_V43_0_CancelBingoQuestEventToC()
	{
		bSubMessageFlag = false;
	}
	#endregion
	#region IMessage member
	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "XXP_LINEPANGPANG_V43_0_CancelBingoQuestEventToC";
	}

	/// <summary>
	/// Example: embedded, the total is the int, ushort and uint sizes added together; top-level,
	/// the ID's size is added as well.
	/// </summary>
	public override int GetLength()
	{
		int		nLength = 0;

		if( !bSubMessageFlag ) nLength += Serializer.GetIntLength( nMsgID );
		nLength += Serializer.GetIntLength( errCode );
		nLength += Serializer.GetUShortLength( petNo );
		nLength += Serializer.GetUIntLength( coin );

		return nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		if( !bSubMessageFlag ) stream.Write( IPAddress.HostToNetworkOrder(nMsgID) );
		Serializer.SaveInt( stream, errCode );
		Serializer.SaveUShort( stream, petNo );
		Serializer.SaveUInt( stream, coin );
	}

	/// <summary>
	/// A wrong ID throws before any body field changes; otherwise the three fields are replaced in
	/// order.
	/// </summary>
	public override void Load( BinaryReader stream )
	{
		if( !bSubMessageFlag )
		{
			int nMsgID = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
			if( nMsgID != 207562010 )
				throw new XDRException( "XXP_LINEPANGPANG_V43_0_CancelBingoQuestEventToC.Load() - Invalid message identifier" );
		}
		errCode = Serializer.LoadInt( stream );
		petNo = Serializer.LoadUShort( stream );
		coin = Serializer.LoadUInt( stream );
	}

	public override void SetSubMessageFlag( bool bSubMessageFlag )
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}
	#endregion
}

// --------------------------------------------------------
//  Message 클래스: XXP_LINEPANGPANG_V43_0_ResetBingoBoardToS
// --------------------------------------------------------
public sealed class XXP_LINEPANGPANG_V43_0_ResetBingoBoardToS : IMessage
{
	#region Attributes
	/// <summary>
	/// The body is the user number alone.
	/// </summary>
	public const int		nMsgID			= 241410170;
	private bool			bSubMessageFlag;
	public long						userNo;
	#endregion
	#region Constructors
	public XXP_LINEPANGPANG_V43_0_ResetBingoBoardToS()
	{
		bSubMessageFlag = false;
	}
	#endregion
	#region IMessage member
	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "XXP_LINEPANGPANG_V43_0_ResetBingoBoardToS";
	}

	/// <summary>
	/// Header plus one long, or the long alone when embedded.
	/// </summary>
	public override int GetLength()
	{
		int		nLength = 0;

		if( !bSubMessageFlag ) nLength += Serializer.GetIntLength( nMsgID );
		nLength += Serializer.GetLongLength( userNo );

		return nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		if( !bSubMessageFlag ) stream.Write( IPAddress.HostToNetworkOrder(nMsgID) );
		Serializer.SaveLong( stream, userNo );
	}

	/// <summary>
	/// Rejects any ID other than this message's before reading userNo.
	/// </summary>
	public override void Load( BinaryReader stream )
	{
		if( !bSubMessageFlag )
		{
			int nMsgID = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
			if( nMsgID != 241410170 )
				throw new XDRException( "XXP_LINEPANGPANG_V43_0_ResetBingoBoardToS.Load() - Invalid message identifier" );
		}
		userNo = Serializer.LoadLong( stream );
	}

	public override void SetSubMessageFlag( bool bSubMessageFlag )
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}
	#endregion
}

// --------------------------------------------------------
//  Message 클래스: XXP_LINEPANGPANG_V43_0_ResetBingoBoardToC
// --------------------------------------------------------
public sealed class XXP_LINEPANGPANG_V43_0_ResetBingoBoardToC : IMessage
{
	#region Attributes
	/// <summary>
	/// Checked on Load and left out when embedded, like the other messages here.
	/// </summary>
	public const int		nMsgID			= 251288570;
	private bool			bSubMessageFlag;
	public int						errCode;
	/// <summary>
	/// Created once and filled in place by Load, as in BingoQuestEventMainToC, so an earlier
	/// reference to this board sees the new layout after each reset reply.
	/// </summary>
	public XXP_LINEPANGPANG_V43_0_BingoBoard bingoBoard = new XXP_LINEPANGPANG_V43_0_BingoBoard();
	public ushort					petNo;
	public string					missionTitle;
	public uint						goalPoint;
	/// <summary>
	/// The name is used as it stands; it is the last field on the wire.
	/// </summary>
	public byte						treausureKey;
	#endregion
	#region Constructors
	public XXP_LINEPANGPANG_V43_0_ResetBingoBoardToC()
	{
		bSubMessageFlag = false;
	}
	#endregion
	#region IMessage member
	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "XXP_LINEPANGPANG_V43_0_ResetBingoBoardToC";
	}

	/// <summary>
	/// The board's variable length comes second in the body, so petNo and everything after it move
	/// with the board's list sizes.
	/// </summary>
	public override int GetLength()
	{
		int		nLength = 0;

		if( !bSubMessageFlag ) nLength += Serializer.GetIntLength( nMsgID );
		nLength += Serializer.GetIntLength( errCode );
		nLength += Serializer.GetMessageLength( bingoBoard );
		nLength += Serializer.GetUShortLength( petNo );
		nLength += Serializer.GetStringLength( missionTitle, "utf-8" );
		nLength += Serializer.GetUIntLength( goalPoint );
		nLength += Serializer.GetByteLength( treausureKey );

		return nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		if( !bSubMessageFlag ) stream.Write( IPAddress.HostToNetworkOrder(nMsgID) );
		Serializer.SaveInt( stream, errCode );
		// The board is written right after errCode, and Load reads it back at the same position.
		Serializer.SaveMessage( stream, bingoBoard );
		Serializer.SaveUShort( stream, petNo );
		Serializer.SaveString( stream, missionTitle, "utf-8" );
		Serializer.SaveUInt( stream, goalPoint );
		Serializer.SaveByte( stream, treausureKey );
	}

	/// <summary>
	/// Reads errCode, the board, petNo, missionTitle, goalPoint and treausureKey, in Save's order.
	/// </summary>
	public override void Load( BinaryReader stream )
	{
		if( !bSubMessageFlag )
		{
			int nMsgID = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
			if( nMsgID != 251288570 )
				throw new XDRException( "XXP_LINEPANGPANG_V43_0_ResetBingoBoardToC.Load() - Invalid message identifier" );
		}
		errCode = Serializer.LoadInt( stream );
		Serializer.LoadMessage( stream, bingoBoard );
		petNo = Serializer.LoadUShort( stream );
		missionTitle = Serializer.LoadString( stream, "utf-8" );
		goalPoint = Serializer.LoadUInt( stream );
		treausureKey = Serializer.LoadByte( stream );
	}

	public override void SetSubMessageFlag( bool bSubMessageFlag )
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}
	#endregion
}

// --------------------------------------------------------
//  Message 클래스: XXP_LINEPANGPANG_V43_0_BingoQuestImmediateCommitToS
// --------------------------------------------------------
public sealed class XXP_LINEPANGPANG_V43_0_BingoQuestImmediateCommitToS : IMessage
{
	#region Attributes
	/// <summary>
	/// Same long-then-ushort body as the Cancel and UserSelect requests; this ID alone tells them
	/// apart.
	/// </summary>
	public const int		nMsgID			= 267732954;
	private bool			bSubMessageFlag;
	public long						userNo;
	public ushort					petNo;
	#endregion
	#region Constructors
	public XXP_LINEPANGPANG_V43_0_BingoQuestImmediateCommitToS()
	{
		bSubMessageFlag = false;
	}
	#endregion
	#region IMessage member
	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "XXP_LINEPANGPANG_V43_0_BingoQuestImmediateCommitToS";
	}

	/// <summary>
	/// Example: embedded, the total is the long plus the ushort; top-level, the ID's size is added.
	/// </summary>
	public override int GetLength()
	{
		int		nLength = 0;

		if( !bSubMessageFlag ) nLength += Serializer.GetIntLength( nMsgID );
		nLength += Serializer.GetLongLength( userNo );
		nLength += Serializer.GetUShortLength( petNo );

		return nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		if( !bSubMessageFlag ) stream.Write( IPAddress.HostToNetworkOrder(nMsgID) );
		Serializer.SaveLong( stream, userNo );
		Serializer.SaveUShort( stream, petNo );
	}

	/// <summary>
	/// Rejects other IDs before reading userNo and petNo, in that order.
	/// </summary>
	public override void Load( BinaryReader stream )
	{
		if( !bSubMessageFlag )
		{
			int nMsgID = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
			if( nMsgID != 267732954 )
				throw new XDRException( "XXP_LINEPANGPANG_V43_0_BingoQuestImmediateCommitToS.Load() - Invalid message identifier" );
		}
		userNo = Serializer.LoadLong( stream );
		petNo = Serializer.LoadUShort( stream );
	}

	/// <summary>
	/// Like every message here, the flag must be set the same way on the writer and the reader
	/// before any length, save or load call.
	/// </summary>
	public override void SetSubMessageFlag( bool bSubMessageFlag )
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}
	#endregion
}
#endregion
