/*
 * Serializes paired request and reply messages (names ending ToS and ToC) for pet hatching,
 * evolving, synthesizing and accepting gifted pets from the mailbox, each as a sealed IMessage
 * that turns its public fields into bytes and back. Save writes the fields in a fixed order and
 * Load reads them back in exactly that order. GetLength adds up the sizes of the same fields, so a
 * caller can size a buffer before calling Save. Unless SetSubMessageFlag(true) has been called,
 * every message starts with its 32-bit nMsgID in network byte order, and Load throws if that
 * prefix does not match. The ToS classes carry userNo plus request fields, while the ToC classes
 * start with errCode and embed one or more XXP_LINEPANGPANG_V41_0_HatchPetResultInfo records.
 */
using System;
using System.IO;
using System.Net;
using System.Collections.Generic; 
using XDR;
using XDR.Translator;

/// <summary>
/// Reply layout is optional ID, errCode, a 32-bit count, that many result records, cash, then
/// petEvtType; the layout is positional, so Save and Load must keep the same field order.
/// </summary>
public sealed class XXP_LINEPANGPANG_V41_0_HatchPetGoldCashToC : IMessage
{
	/// <summary>
	/// Save writes this value as the first four bytes and Load compares against it, so a stream
	/// saved under a different value is rejected with XDRException.
	/// </summary>
	public const  int  nMsgID  =  21014346 ; 

	/// <summary>
	/// When true, the ID prefix is neither counted, written nor checked; saver and loader must
	/// agree on the flag, or the reader misinterprets four bytes and every later field is shifted.
	/// </summary>
	private bool bSubMessageFlag ;

	public  int  errCode ;
	/// <summary>
	/// Initialized non-null because GetLength and Save iterate it with foreach; assigning null
	/// makes both throw NullReferenceException.
	/// </summary>
	public  List<XXP_LINEPANGPANG_V41_0_HatchPetResultInfo>  resultList  =  new List<XXP_LINEPANGPANG_V41_0_HatchPetResultInfo>() ;
	public  uint  cash ;
	public  sbyte  petEvtType ;

	public XXP_LINEPANGPANG_V41_0_HatchPetGoldCashToC()
	{
		bSubMessageFlag  =  false ; 
	}

	public override int GetID()
	{
		return nMsgID ;
	} 

	public override string GetName()
	{
		return "XXP_LINEPANGPANG_V41_0_HatchPetGoldCashToC" ;
	} 

	public override int GetLength()
	{
		int nLength = 0 ;

		if( !bSubMessageFlag )
		{
			// Counted only in the same case that Save writes the ID, which keeps the total equal
			// to what Save produces.
			nLength += Serializer.GetIntLength( nMsgID ) ;
		}
		nLength += Serializer.GetIntLength( errCode ) ;
		// These 4 bytes are the Int32 element count that Save writes directly with stream.Write,
		// not through Serializer; with two results the list costs 4 plus the two GetMessageLength
		// values.
		nLength += 4 ;
		foreach( IMessage message in resultList )
		{
			nLength += Serializer.GetMessageLength( message ) ;
		}
		nLength += Serializer.GetUIntLength( cash ) ;
		nLength += Serializer.GetSByteLength( petEvtType ) ;
		return nLength ;
	}

	public override void Save( System.IO.BinaryWriter stream )
	{
		if( !bSubMessageFlag )
		{
			// HostToNetworkOrder makes the written bytes big-endian whatever the host order, and
			// Load applies the reverse swap.
			stream.Write( IPAddress.HostToNetworkOrder( nMsgID ) ) ;
		}
		Serializer.SaveInt( stream, errCode ) ;
		// The count goes before the elements because Load needs it first to know how many records
		// to read; an empty list still writes the four count bytes.
		stream.Write( IPAddress.HostToNetworkOrder( resultList.Count ) ) ;
		foreach( IMessage message in resultList )
		{
			Serializer.SaveMessage( stream, message ) ;
		}
		Serializer.SaveUInt( stream, cash ) ;
		Serializer.SaveSByte( stream, petEvtType ) ;
	}

	public override void Load( System.IO.BinaryReader stream )
	{
		if( !bSubMessageFlag )
		{
			// The four bytes are consumed before the comparison, so on a mismatch the stream has
			// already advanced past them.
			int nMessageID = IPAddress.NetworkToHostOrder( stream.ReadInt32() ) ;
			if( nMessageID != nMsgID)
			{
				// Thrown before any field is assigned, so the instance keeps the values it had
				// before the call.
				throw new XDRException( "XXP_LINEPANGPANG_V41_0_HatchPetGoldCashToC.Load() - Invalid message identifier" ) ;
			}
		}
		errCode = Serializer.LoadInt( stream ) ;
		// Cleared so that loading into a reused instance replaces the old results instead of
		// appending to them.
		resultList.Clear() ;
		// A count of zero or a negative count skips the loop and leaves the list empty.
		int resultListCount = IPAddress.NetworkToHostOrder( stream.ReadInt32() ) ;
		for( int i = 0 ; i < resultListCount ; i++)
		{
			// A new record per element, so list entries never share one object.
			XXP_LINEPANGPANG_V41_0_HatchPetResultInfo tmpXXP_LINEPANGPANG_V41_0_HatchPetResultInfo = new XXP_LINEPANGPANG_V41_0_HatchPetResultInfo();
			Serializer.LoadMessage( stream, tmpXXP_LINEPANGPANG_V41_0_HatchPetResultInfo );
			resultList.Add( tmpXXP_LINEPANGPANG_V41_0_HatchPetResultInfo ) ;
		}
		// Read after the list, matching the Save order; these two fields are read from whatever
		// bytes follow the last result record.
		cash = Serializer.LoadUInt( stream ) ;
		petEvtType = Serializer.LoadSByte( stream ) ;
	}

	public override void SetSubMessageFlag( bool bSubMessageFlag ) 
	{
		this.bSubMessageFlag = bSubMessageFlag ;
	}

	public override bool GetSubMessageFlag() 
	{
		return bSubMessageFlag ;
	}
}

/// <summary>
/// Request holding only userNo, so its length is the optional ID plus GetLongLength(userNo).
/// </summary>
public sealed class XXP_LINEPANGPANG_V41_0_HatchPetGoldCoinToS : IMessage
{
	public const  int  nMsgID  =  125091498 ; 

	private bool bSubMessageFlag ;

	public  long  userNo ;

	public XXP_LINEPANGPANG_V41_0_HatchPetGoldCoinToS()
	{
		bSubMessageFlag  =  false ; 
	}

	public override int GetID()
	{
		return nMsgID ;
	} 

	public override string GetName()
	{
		return "XXP_LINEPANGPANG_V41_0_HatchPetGoldCoinToS" ;
	} 

	public override int GetLength()
	{
		int nLength = 0 ;

		if( !bSubMessageFlag )
		{
			// The ID is counted only when it is also written, matching the condition in Save.
			nLength += Serializer.GetIntLength( nMsgID ) ;
		}
		nLength += Serializer.GetLongLength( userNo ) ;
		return nLength ;
	}

	public override void Save( System.IO.BinaryWriter stream )
	{
		if( !bSubMessageFlag )
		{
			// Big-endian ID prefix, checked again by Load on the receiving side.
			stream.Write( IPAddress.HostToNetworkOrder( nMsgID ) ) ;
		}
		Serializer.SaveLong( stream, userNo ) ;
	}

	public override void Load( System.IO.BinaryReader stream )
	{
		if( !bSubMessageFlag )
		{
			// Reads and swaps the prefix back to host order before comparing it to nMsgID.
			int nMessageID = IPAddress.NetworkToHostOrder( stream.ReadInt32() ) ;
			if( nMessageID != nMsgID)
			{
				throw new XDRException( "XXP_LINEPANGPANG_V41_0_HatchPetGoldCoinToS.Load() - Invalid message identifier" ) ;
			}
		}
		// userNo is the only payload, so a stream cut short after the ID fails here.
		userNo = Serializer.LoadLong( stream ) ;
	}

	public override void SetSubMessageFlag( bool bSubMessageFlag ) 
	{
		this.bSubMessageFlag = bSubMessageFlag ;
	}

	public override bool GetSubMessageFlag() 
	{
		return bSubMessageFlag ;
	}
}

/// <summary>
/// Byte layout is the same as XXP_LINEPANGPANG_V41_0_HatchPetGoldCashToC, with coin in the slot
/// where that class has cash. With the flag false, the ID check keeps the two apart; with it true,
/// Load would read one as the other without error.
/// </summary>
public sealed class XXP_LINEPANGPANG_V41_0_HatchPetGoldCoinToC : IMessage
{
	public const  int  nMsgID  =  222516522 ; 

	private bool bSubMessageFlag ;

	public  int  errCode ;
	public  List<XXP_LINEPANGPANG_V41_0_HatchPetResultInfo>  resultList  =  new List<XXP_LINEPANGPANG_V41_0_HatchPetResultInfo>() ;
	public  uint  coin ;
	public  sbyte  petEvtType ;

	public XXP_LINEPANGPANG_V41_0_HatchPetGoldCoinToC()
	{
		bSubMessageFlag  =  false ; 
	}

	public override int GetID()
	{
		return nMsgID ;
	} 

	public override string GetName()
	{
		return "XXP_LINEPANGPANG_V41_0_HatchPetGoldCoinToC" ;
	} 

	public override int GetLength()
	{
		int nLength = 0 ;

		if( !bSubMessageFlag )
		{
			nLength += Serializer.GetIntLength( nMsgID ) ;
		}
		nLength += Serializer.GetIntLength( errCode ) ;
		// The 4 is the raw Int32 count prefix of resultList; for an empty list this adds only
		// those four bytes.
		nLength += 4 ;
		foreach( IMessage message in resultList )
		{
			nLength += Serializer.GetMessageLength( message ) ;
		}
		nLength += Serializer.GetUIntLength( coin ) ;
		nLength += Serializer.GetSByteLength( petEvtType ) ;
		return nLength ;
	}

	public override void Save( System.IO.BinaryWriter stream )
	{
		if( !bSubMessageFlag )
		{
			stream.Write( IPAddress.HostToNetworkOrder( nMsgID ) ) ;
		}
		Serializer.SaveInt( stream, errCode ) ;
		// Count written before the records so Load can size its loop.
		stream.Write( IPAddress.HostToNetworkOrder( resultList.Count ) ) ;
		foreach( IMessage message in resultList )
		{
			Serializer.SaveMessage( stream, message ) ;
		}
		Serializer.SaveUInt( stream, coin ) ;
		Serializer.SaveSByte( stream, petEvtType ) ;
	}

	public override void Load( System.IO.BinaryReader stream )
	{
		if( !bSubMessageFlag )
		{
			int nMessageID = IPAddress.NetworkToHostOrder( stream.ReadInt32() ) ;
			if( nMessageID != nMsgID)
			{
				throw new XDRException( "XXP_LINEPANGPANG_V41_0_HatchPetGoldCoinToC.Load() - Invalid message identifier" ) ;
			}
		}
		errCode = Serializer.LoadInt( stream ) ;
		// Cleared so a reused instance does not keep the results from the previous load.
		resultList.Clear() ;
		// Zero or a negative count leaves resultList empty.
		int resultListCount = IPAddress.NetworkToHostOrder( stream.ReadInt32() ) ;
		for( int i = 0 ; i < resultListCount ; i++)
		{
			XXP_LINEPANGPANG_V41_0_HatchPetResultInfo tmpXXP_LINEPANGPANG_V41_0_HatchPetResultInfo = new XXP_LINEPANGPANG_V41_0_HatchPetResultInfo();
			Serializer.LoadMessage( stream, tmpXXP_LINEPANGPANG_V41_0_HatchPetResultInfo );
			resultList.Add( tmpXXP_LINEPANGPANG_V41_0_HatchPetResultInfo ) ;
		}
		// coin and petEvtType come after the records, the same order in which Save wrote them.
		coin = Serializer.LoadUInt( stream ) ;
		petEvtType = Serializer.LoadSByte( stream ) ;
	}

	public override void SetSubMessageFlag( bool bSubMessageFlag ) 
	{
		this.bSubMessageFlag = bSubMessageFlag ;
	}

	public override bool GetSubMessageFlag() 
	{
		return bSubMessageFlag ;
	}
}

/// <summary>
/// Same layout as XXP_LINEPANGPANG_V41_0_HatchPetGoldCoinToS; only nMsgID tells the two requests
/// apart on the wire.
/// </summary>
public sealed class XXP_LINEPANGPANG_V41_0_HatchPetPlatinumCashToS : IMessage
{
	public const  int  nMsgID  =  176044842 ; 

	private bool bSubMessageFlag ;

	public  long  userNo ;

	public XXP_LINEPANGPANG_V41_0_HatchPetPlatinumCashToS()
	{
		bSubMessageFlag  =  false ; 
	}

	public override int GetID()
	{
		return nMsgID ;
	} 

	public override string GetName()
	{
		return "XXP_LINEPANGPANG_V41_0_HatchPetPlatinumCashToS" ;
	} 

	public override int GetLength()
	{
		int nLength = 0 ;

		if( !bSubMessageFlag )
		{
			nLength += Serializer.GetIntLength( nMsgID ) ;
		}
		nLength += Serializer.GetLongLength( userNo ) ;
		return nLength ;
	}

	public override void Save( System.IO.BinaryWriter stream )
	{
		if( !bSubMessageFlag )
		{
			// Prefix skipped when the sub-message flag is set, so the stream then holds only
			// userNo.
			stream.Write( IPAddress.HostToNetworkOrder( nMsgID ) ) ;
		}
		Serializer.SaveLong( stream, userNo ) ;
	}

	public override void Load( System.IO.BinaryReader stream )
	{
		if( !bSubMessageFlag )
		{
			// The swapped ID is compared to this class's constant, so a GoldCoin request with the
			// same layout is rejected here.
			int nMessageID = IPAddress.NetworkToHostOrder( stream.ReadInt32() ) ;
			if( nMessageID != nMsgID)
			{
				throw new XDRException( "XXP_LINEPANGPANG_V41_0_HatchPetPlatinumCashToS.Load() - Invalid message identifier" ) ;
			}
		}
		userNo = Serializer.LoadLong( stream ) ;
	}

	public override void SetSubMessageFlag( bool bSubMessageFlag ) 
	{
		this.bSubMessageFlag = bSubMessageFlag ;
	}

	public override bool GetSubMessageFlag() 
	{
		return bSubMessageFlag ;
	}
}

/// <summary>
/// Same layout as XXP_LINEPANGPANG_V41_0_HatchPetGoldCashToC, with cash after the result records;
/// only the ID differs.
/// </summary>
public sealed class XXP_LINEPANGPANG_V41_0_HatchPetPlatinumCashToC : IMessage
{
	public const  int  nMsgID  =  214241082 ; 

	private bool bSubMessageFlag ;

	public  int  errCode ;
	public  List<XXP_LINEPANGPANG_V41_0_HatchPetResultInfo>  resultList  =  new List<XXP_LINEPANGPANG_V41_0_HatchPetResultInfo>() ;
	public  uint  cash ;
	public  sbyte  petEvtType ;

	public XXP_LINEPANGPANG_V41_0_HatchPetPlatinumCashToC()
	{
		bSubMessageFlag  =  false ; 
	}

	public override int GetID()
	{
		return nMsgID ;
	} 

	public override string GetName()
	{
		return "XXP_LINEPANGPANG_V41_0_HatchPetPlatinumCashToC" ;
	} 

	public override int GetLength()
	{
		int nLength = 0 ;

		if( !bSubMessageFlag )
		{
			nLength += Serializer.GetIntLength( nMsgID ) ;
		}
		nLength += Serializer.GetIntLength( errCode ) ;
		// Four bytes for the count written by Save, plus each record's own length in the loop
		// below.
		nLength += 4 ;
		foreach( IMessage message in resultList )
		{
			nLength += Serializer.GetMessageLength( message ) ;
		}
		nLength += Serializer.GetUIntLength( cash ) ;
		nLength += Serializer.GetSByteLength( petEvtType ) ;
		return nLength ;
	}

	public override void Save( System.IO.BinaryWriter stream )
	{
		if( !bSubMessageFlag )
		{
			stream.Write( IPAddress.HostToNetworkOrder( nMsgID ) ) ;
		}
		Serializer.SaveInt( stream, errCode ) ;
		// The count must match the number of records that follow, which holds because both come
		// from the same list.
		stream.Write( IPAddress.HostToNetworkOrder( resultList.Count ) ) ;
		foreach( IMessage message in resultList )
		{
			Serializer.SaveMessage( stream, message ) ;
		}
		Serializer.SaveUInt( stream, cash ) ;
		Serializer.SaveSByte( stream, petEvtType ) ;
	}

	public override void Load( System.IO.BinaryReader stream )
	{
		if( !bSubMessageFlag )
		{
			int nMessageID = IPAddress.NetworkToHostOrder( stream.ReadInt32() ) ;
			if( nMessageID != nMsgID)
			{
				throw new XDRException( "XXP_LINEPANGPANG_V41_0_HatchPetPlatinumCashToC.Load() - Invalid message identifier" ) ;
			}
		}
		errCode = Serializer.LoadInt( stream ) ;
		// Cleared before reading, so a failed load can leave a partly filled list.
		resultList.Clear() ;
		int resultListCount = IPAddress.NetworkToHostOrder( stream.ReadInt32() ) ;
		for( int i = 0 ; i < resultListCount ; i++)
		{
			XXP_LINEPANGPANG_V41_0_HatchPetResultInfo tmpXXP_LINEPANGPANG_V41_0_HatchPetResultInfo = new XXP_LINEPANGPANG_V41_0_HatchPetResultInfo();
			Serializer.LoadMessage( stream, tmpXXP_LINEPANGPANG_V41_0_HatchPetResultInfo );
			resultList.Add( tmpXXP_LINEPANGPANG_V41_0_HatchPetResultInfo ) ;
		}
		cash = Serializer.LoadUInt( stream ) ;
		petEvtType = Serializer.LoadSByte( stream ) ;
	}

	public override void SetSubMessageFlag( bool bSubMessageFlag ) 
	{
		this.bSubMessageFlag = bSubMessageFlag ;
	}

	public override bool GetSubMessageFlag() 
	{
		return bSubMessageFlag ;
	}
}

/// <summary>
/// Request carrying userNo followed by a single petId; Load reads them in that order.
/// </summary>
public sealed class XXP_LINEPANGPANG_V41_0_EvolvePetToS : IMessage
{
	public const  int  nMsgID  =  108926666 ; 

	private bool bSubMessageFlag ;

	public  long  userNo ;
	public  ushort  petId ;

	public XXP_LINEPANGPANG_V41_0_EvolvePetToS()
	{
		bSubMessageFlag  =  false ; 
	}

	public override int GetID()
	{
		return nMsgID ;
	} 

	public override string GetName()
	{
		return "XXP_LINEPANGPANG_V41_0_EvolvePetToS" ;
	} 

	public override int GetLength()
	{
		int nLength = 0 ;

		if( !bSubMessageFlag )
		{
			nLength += Serializer.GetIntLength( nMsgID ) ;
		}
		nLength += Serializer.GetLongLength( userNo ) ;
		// petId is counted through GetUShortLength, matching SaveUShort and LoadUShort below.
		nLength += Serializer.GetUShortLength( petId ) ;
		return nLength ;
	}

	public override void Save( System.IO.BinaryWriter stream )
	{
		if( !bSubMessageFlag )
		{
			stream.Write( IPAddress.HostToNetworkOrder( nMsgID ) ) ;
		}
		Serializer.SaveLong( stream, userNo ) ;
		// Written after userNo, and Load must read it in the same position.
		Serializer.SaveUShort( stream, petId ) ;
	}

	public override void Load( System.IO.BinaryReader stream )
	{
		if( !bSubMessageFlag )
		{
			int nMessageID = IPAddress.NetworkToHostOrder( stream.ReadInt32() ) ;
			if( nMessageID != nMsgID)
			{
				throw new XDRException( "XXP_LINEPANGPANG_V41_0_EvolvePetToS.Load() - Invalid message identifier" ) ;
			}
		}
		userNo = Serializer.LoadLong( stream ) ;
		petId = Serializer.LoadUShort( stream ) ;
	}

	public override void SetSubMessageFlag( bool bSubMessageFlag ) 
	{
		this.bSubMessageFlag = bSubMessageFlag ;
	}

	public override bool GetSubMessageFlag() 
	{
		return bSubMessageFlag ;
	}
}

/// <summary>
/// Reply that embeds one result record and ends with a counted list of ushort inventory entries,
/// after errCode and four uint balances.
/// </summary>
public sealed class XXP_LINEPANGPANG_V41_0_EvolvePetToC : IMessage
{
	public const  int  nMsgID  =  30212970 ; 

	private bool bSubMessageFlag ;

	public  int  errCode ;
	public  uint  cash ;
	public  uint  treasureKey ;
	public  uint  treasureChest ;
	public  uint  coin ;
	/// <summary>
	/// Created up front so GetLength, Save and Load always have an object to work on; Load fills
	/// this same instance rather than replacing it.
	/// </summary>
	public  XXP_LINEPANGPANG_V41_0_HatchPetResultInfo  result  =  new XXP_LINEPANGPANG_V41_0_HatchPetResultInfo() ;
	public  List<ushort>  itemInventory  =  new List<ushort>() ;

	public XXP_LINEPANGPANG_V41_0_EvolvePetToC()
	{
		bSubMessageFlag  =  false ; 
	}

	public override int GetID()
	{
		return nMsgID ;
	} 

	public override string GetName()
	{
		return "XXP_LINEPANGPANG_V41_0_EvolvePetToC" ;
	} 

	public override int GetLength()
	{
		int nLength = 0 ;

		if( !bSubMessageFlag )
		{
			nLength += Serializer.GetIntLength( nMsgID ) ;
		}
		nLength += Serializer.GetIntLength( errCode ) ;
		// Added right after errCode, in the same position as in Save.
		nLength += Serializer.GetMessageLength( result ) ;
		nLength += Serializer.GetUIntLength( cash ) ;
		nLength += Serializer.GetUIntLength( treasureKey ) ;
		nLength += Serializer.GetUIntLength( treasureChest ) ;
		nLength += Serializer.GetUIntLength( coin ) ;
		// Four bytes for the itemInventory count; with three entries the list costs 4 plus three
		// GetUShortLength values.
		nLength += 4 ;
		foreach( ushort element in itemInventory )
		{
			nLength += Serializer.GetUShortLength( element ) ;
		}
		return nLength ;
	}

	public override void Save( System.IO.BinaryWriter stream )
	{
		if( !bSubMessageFlag )
		{
			stream.Write( IPAddress.HostToNetworkOrder( nMsgID ) ) ;
		}
		Serializer.SaveInt( stream, errCode ) ;
		Serializer.SaveMessage( stream, result ) ;
		Serializer.SaveUInt( stream, cash ) ;
		Serializer.SaveUInt( stream, treasureKey ) ;
		Serializer.SaveUInt( stream, treasureChest ) ;
		Serializer.SaveUInt( stream, coin ) ;
		// The inventory count comes last among the scalars, immediately before the entries it
		// counts.
		stream.Write( IPAddress.HostToNetworkOrder( itemInventory.Count ) ) ;
		foreach( ushort element in itemInventory )
		{
			Serializer.SaveUShort( stream, element ) ;
		}
	}

	public override void Load( System.IO.BinaryReader stream )
	{
		if( !bSubMessageFlag )
		{
			int nMessageID = IPAddress.NetworkToHostOrder( stream.ReadInt32() ) ;
			if( nMessageID != nMsgID)
			{
				throw new XDRException( "XXP_LINEPANGPANG_V41_0_EvolvePetToC.Load() - Invalid message identifier" ) ;
			}
		}
		errCode = Serializer.LoadInt( stream ) ;
		// result is filled in place, so any reference already held to it sees the newly loaded
		// values.
		Serializer.LoadMessage( stream, result ) ;
		cash = Serializer.LoadUInt( stream ) ;
		treasureKey = Serializer.LoadUInt( stream ) ;
		treasureChest = Serializer.LoadUInt( stream ) ;
		coin = Serializer.LoadUInt( stream ) ;
		// Cleared before reading so reloading does not append to an earlier inventory.
		itemInventory.Clear() ;
		// Zero or a negative count leaves itemInventory empty.
		int itemInventoryCount = IPAddress.NetworkToHostOrder( stream.ReadInt32() ) ;
		for( int i = 0 ; i < itemInventoryCount ; i++)
		{
			ushort tmpushort = Serializer.LoadUShort( stream ) ;
			itemInventory.Add( tmpushort ) ;
		}
	}

	public override void SetSubMessageFlag( bool bSubMessageFlag ) 
	{
		this.bSubMessageFlag = bSubMessageFlag ;
	}

	public override bool GetSubMessageFlag() 
	{
		return bSubMessageFlag ;
	}
}

/// <summary>
/// Request whose petId field is a list of ushort ids preceded by a count, after userNo.
/// </summary>
public sealed class XXP_LINEPANGPANG_V41_0_SynthesizePetToS : IMessage
{
	public const  int  nMsgID  =  207349114 ; 

	private bool bSubMessageFlag ;

	public  long  userNo ;
	public  List<ushort>  petId  =  new List<ushort>() ;

	public XXP_LINEPANGPANG_V41_0_SynthesizePetToS()
	{
		bSubMessageFlag  =  false ; 
	}

	public override int GetID()
	{
		return nMsgID ;
	} 

	public override string GetName()
	{
		return "XXP_LINEPANGPANG_V41_0_SynthesizePetToS" ;
	} 

	public override int GetLength()
	{
		int nLength = 0 ;

		if( !bSubMessageFlag )
		{
			nLength += Serializer.GetIntLength( nMsgID ) ;
		}
		nLength += Serializer.GetLongLength( userNo ) ;
		// The four count bytes, plus GetUShortLength per id in the loop.
		nLength += 4 ;
		foreach( ushort element in petId )
		{
			nLength += Serializer.GetUShortLength( element ) ;
		}
		return nLength ;
	}

	public override void Save( System.IO.BinaryWriter stream )
	{
		if( !bSubMessageFlag )
		{
			stream.Write( IPAddress.HostToNetworkOrder( nMsgID ) ) ;
		}
		Serializer.SaveLong( stream, userNo ) ;
		// Count first, then the ids, which is the order Load relies on.
		stream.Write( IPAddress.HostToNetworkOrder( petId.Count ) ) ;
		foreach( ushort element in petId )
		{
			Serializer.SaveUShort( stream, element ) ;
		}
	}

	public override void Load( System.IO.BinaryReader stream )
	{
		if( !bSubMessageFlag )
		{
			int nMessageID = IPAddress.NetworkToHostOrder( stream.ReadInt32() ) ;
			if( nMessageID != nMsgID)
			{
				throw new XDRException( "XXP_LINEPANGPANG_V41_0_SynthesizePetToS.Load() - Invalid message identifier" ) ;
			}
		}
		userNo = Serializer.LoadLong( stream ) ;
		// Emptied so a reused request holds only the ids read from this stream.
		petId.Clear() ;
		// Zero or a negative count yields an empty petId list.
		int petIdCount = IPAddress.NetworkToHostOrder( stream.ReadInt32() ) ;
		for( int i = 0 ; i < petIdCount ; i++)
		{
			ushort tmpushort = Serializer.LoadUShort( stream ) ;
			petId.Add( tmpushort ) ;
		}
	}

	public override void SetSubMessageFlag( bool bSubMessageFlag ) 
	{
		this.bSubMessageFlag = bSubMessageFlag ;
	}

	public override bool GetSubMessageFlag() 
	{
		return bSubMessageFlag ;
	}
}

/// <summary>
/// Reply with errCode, one embedded result record, then cash and coin; there is no list, so the
/// length is fixed apart from the ID and the record's own length.
/// </summary>
public sealed class XXP_LINEPANGPANG_V41_0_SynthesizePetToC : IMessage
{
	public const  int  nMsgID  =  188737002 ; 

	private bool bSubMessageFlag ;

	public  int  errCode ;
	public  uint  cash ;
	public  uint  coin ;
	public  XXP_LINEPANGPANG_V41_0_HatchPetResultInfo  result  =  new XXP_LINEPANGPANG_V41_0_HatchPetResultInfo() ;

	public XXP_LINEPANGPANG_V41_0_SynthesizePetToC()
	{
		bSubMessageFlag  =  false ; 
	}

	public override int GetID()
	{
		return nMsgID ;
	} 

	public override string GetName()
	{
		return "XXP_LINEPANGPANG_V41_0_SynthesizePetToC" ;
	} 

	public override int GetLength()
	{
		int nLength = 0 ;

		if( !bSubMessageFlag )
		{
			nLength += Serializer.GetIntLength( nMsgID ) ;
		}
		nLength += Serializer.GetIntLength( errCode ) ;
		nLength += Serializer.GetMessageLength( result ) ;
		nLength += Serializer.GetUIntLength( cash ) ;
		nLength += Serializer.GetUIntLength( coin ) ;
		return nLength ;
	}

	public override void Save( System.IO.BinaryWriter stream )
	{
		if( !bSubMessageFlag )
		{
			stream.Write( IPAddress.HostToNetworkOrder( nMsgID ) ) ;
		}
		Serializer.SaveInt( stream, errCode ) ;
		// The record is written between errCode and cash, the same position Load reads it from.
		Serializer.SaveMessage( stream, result ) ;
		Serializer.SaveUInt( stream, cash ) ;
		Serializer.SaveUInt( stream, coin ) ;
	}

	public override void Load( System.IO.BinaryReader stream )
	{
		if( !bSubMessageFlag )
		{
			int nMessageID = IPAddress.NetworkToHostOrder( stream.ReadInt32() ) ;
			if( nMessageID != nMsgID)
			{
				throw new XDRException( "XXP_LINEPANGPANG_V41_0_SynthesizePetToC.Load() - Invalid message identifier" ) ;
			}
		}
		errCode = Serializer.LoadInt( stream ) ;
		// Fills the existing result object before the two balances are read.
		Serializer.LoadMessage( stream, result ) ;
		cash = Serializer.LoadUInt( stream ) ;
		coin = Serializer.LoadUInt( stream ) ;
	}

	public override void SetSubMessageFlag( bool bSubMessageFlag ) 
	{
		this.bSubMessageFlag = bSubMessageFlag ;
	}

	public override bool GetSubMessageFlag() 
	{
		return bSubMessageFlag ;
	}
}

/// <summary>
/// Request with five scalars in the order userNo, mailIndex, mailID, sendUserNo, recvUserNo;
/// mailIndex is the only uint among four longs.
/// </summary>
public sealed class XXP_LINEPANGPANG_V41_0_AcceptGiftPetInMailBoxToS : IMessage
{
	public const  int  nMsgID  =  56895754 ; 

	private bool bSubMessageFlag ;

	public  long  userNo ;
	public  uint  mailIndex ;
	public  long  mailID ;
	public  long  sendUserNo ;
	public  long  recvUserNo ;

	public XXP_LINEPANGPANG_V41_0_AcceptGiftPetInMailBoxToS()
	{
		bSubMessageFlag  =  false ; 
	}

	public override int GetID()
	{
		return nMsgID ;
	} 

	public override string GetName()
	{
		return "XXP_LINEPANGPANG_V41_0_AcceptGiftPetInMailBoxToS" ;
	} 

	public override int GetLength()
	{
		int nLength = 0 ;

		if( !bSubMessageFlag )
		{
			nLength += Serializer.GetIntLength( nMsgID ) ;
		}
		nLength += Serializer.GetLongLength( userNo ) ;
		// The uint mailIndex is sized with GetUIntLength, the other four fields with
		// GetLongLength.
		nLength += Serializer.GetUIntLength( mailIndex ) ;
		nLength += Serializer.GetLongLength( mailID ) ;
		nLength += Serializer.GetLongLength( sendUserNo ) ;
		nLength += Serializer.GetLongLength( recvUserNo ) ;
		return nLength ;
	}

	public override void Save( System.IO.BinaryWriter stream )
	{
		if( !bSubMessageFlag )
		{
			stream.Write( IPAddress.HostToNetworkOrder( nMsgID ) ) ;
		}
		Serializer.SaveLong( stream, userNo ) ;
		Serializer.SaveUInt( stream, mailIndex ) ;
		// The order here must stay in step with Load, because adjacent longs would silently swap
		// values if reordered on one side only.
		Serializer.SaveLong( stream, mailID ) ;
		Serializer.SaveLong( stream, sendUserNo ) ;
		Serializer.SaveLong( stream, recvUserNo ) ;
	}

	public override void Load( System.IO.BinaryReader stream )
	{
		if( !bSubMessageFlag )
		{
			int nMessageID = IPAddress.NetworkToHostOrder( stream.ReadInt32() ) ;
			if( nMessageID != nMsgID)
			{
				throw new XDRException( "XXP_LINEPANGPANG_V41_0_AcceptGiftPetInMailBoxToS.Load() - Invalid message identifier" ) ;
			}
		}
		// Read in the same sequence Save wrote them.
		userNo = Serializer.LoadLong( stream ) ;
		mailIndex = Serializer.LoadUInt( stream ) ;
		mailID = Serializer.LoadLong( stream ) ;
		sendUserNo = Serializer.LoadLong( stream ) ;
		recvUserNo = Serializer.LoadLong( stream ) ;
	}

	public override void SetSubMessageFlag( bool bSubMessageFlag ) 
	{
		this.bSubMessageFlag = bSubMessageFlag ;
	}

	public override bool GetSubMessageFlag() 
	{
		return bSubMessageFlag ;
	}
}

/// <summary>
/// Unlike the other replies, the result record comes last, after errCode, mailIndex and
/// newMailCount.
/// </summary>
public sealed class XXP_LINEPANGPANG_V41_0_AcceptGiftPetInMailBoxToC : IMessage
{
	public const  int  nMsgID  =  201333386 ; 

	private bool bSubMessageFlag ;

	public  int  errCode ;
	public  uint  mailIndex ;
	public  uint  newMailCount ;
	public  XXP_LINEPANGPANG_V41_0_HatchPetResultInfo  result  =  new XXP_LINEPANGPANG_V41_0_HatchPetResultInfo() ;

	public XXP_LINEPANGPANG_V41_0_AcceptGiftPetInMailBoxToC()
	{
		bSubMessageFlag  =  false ; 
	}

	public override int GetID()
	{
		return nMsgID ;
	} 

	public override string GetName()
	{
		return "XXP_LINEPANGPANG_V41_0_AcceptGiftPetInMailBoxToC" ;
	} 

	public override int GetLength()
	{
		int nLength = 0 ;

		if( !bSubMessageFlag )
		{
			nLength += Serializer.GetIntLength( nMsgID ) ;
		}
		nLength += Serializer.GetIntLength( errCode ) ;
		nLength += Serializer.GetUIntLength( mailIndex ) ;
		nLength += Serializer.GetUIntLength( newMailCount ) ;
		// Counted last, in the same position in which Save writes the record.
		nLength += Serializer.GetMessageLength( result ) ;
		return nLength ;
	}

	public override void Save( System.IO.BinaryWriter stream )
	{
		if( !bSubMessageFlag )
		{
			stream.Write( IPAddress.HostToNetworkOrder( nMsgID ) ) ;
		}
		Serializer.SaveInt( stream, errCode ) ;
		Serializer.SaveUInt( stream, mailIndex ) ;
		Serializer.SaveUInt( stream, newMailCount ) ;
		// Written after newMailCount; moving it would shift every field for a reader using the
		// current order.
		Serializer.SaveMessage( stream, result ) ;
	}

	public override void Load( System.IO.BinaryReader stream )
	{
		if( !bSubMessageFlag )
		{
			int nMessageID = IPAddress.NetworkToHostOrder( stream.ReadInt32() ) ;
			if( nMessageID != nMsgID)
			{
				throw new XDRException( "XXP_LINEPANGPANG_V41_0_AcceptGiftPetInMailBoxToC.Load() - Invalid message identifier" ) ;
			}
		}
		errCode = Serializer.LoadInt( stream ) ;
		mailIndex = Serializer.LoadUInt( stream ) ;
		newMailCount = Serializer.LoadUInt( stream ) ;
		// Filled in place into the instance created at construction, after the three scalars.
		Serializer.LoadMessage( stream, result ) ;
	}

	public override void SetSubMessageFlag( bool bSubMessageFlag ) 
	{
		this.bSubMessageFlag = bSubMessageFlag ;
	}

	public override bool GetSubMessageFlag() 
	{
		return bSubMessageFlag ;
	}
}
