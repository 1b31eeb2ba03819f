/*
 * Holds the lucky-coin event open notice, an open flag plus a map from string keys to coin counts,
 * and serializes it. After the optional message ID and the flag, the map goes out as a 4-byte
 * big-endian entry count followed by each key as a UTF-8 string and its uint value. Load clears
 * the map and rebuilds it from that count.
 */
using System;
using System.IO;
using System.Net;
using System.Collections.Generic;
using XDR;
using XDR.Translator;
using System.Collections.Generic;

public sealed class XXP_LINEPANGPANG_V29_2_OpenLuckyCoinEventToC : IMessage
{

	public const int	nMsgID = 190999994;
	private bool		bSubMessageFlag;
	
	public bool	isOpen;

	public Dictionary<string, uint>	luckyCoinCount = new Dictionary<string, uint>();


	public XXP_LINEPANGPANG_V29_2_OpenLuckyCoinEventToC( )
	{
		this.bSubMessageFlag = false;
	}
	public override int GetID( )
	{
		return nMsgID;
	}
	public override string GetName( )
	{
		return "XXP_LINEPANGPANG_V29_2_OpenLuckyCoinEventToC";
	}
	public override int GetLength( )
	{
		int iLength = 0;
		if( !this.bSubMessageFlag )
			iLength += Serializer.GetIntLength( nMsgID );
		iLength += Serializer.GetBooleanLength( this.isOpen );
		// This fixed 4 covers the entry count, which Save writes with BinaryWriter.Write(int) as a
		// raw four-byte Int32. The entries are then sized one by one.
		iLength += 4;
		foreach( KeyValuePair<string, uint> iKeyValue in this.luckyCoinCount )
		{
		iLength += Serializer.GetStringLength( iKeyValue.Key, "utf-8" );
		iLength += Serializer.GetUIntLength( iKeyValue.Value );
		}

		return iLength;
	}
	public override void Save( BinaryWriter stream )
	{
		if( !this.bSubMessageFlag )
			stream.Write( IPAddress.HostToNetworkOrder( nMsgID ));
		Serializer.SaveBoolean( stream, this.isOpen );
		// Entries are written in the Dictionary's enumeration order, and Load does not depend on
		// that order. For example, two entries give a count of 2 followed by key, value, key,
		// value.
		stream.Write( IPAddress.HostToNetworkOrder( this.luckyCoinCount.Count));
		foreach( KeyValuePair<string, uint> iKeyValue in this.luckyCoinCount )
		{
		Serializer.SaveString( stream, iKeyValue.Key, "utf-8" );
		Serializer.SaveUInt( stream, iKeyValue.Value );
		}

	}
	public override void Load( BinaryReader stream )
	{
		if( !this.bSubMessageFlag )
		{
			int iMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if( iMsgID != XXP_LINEPANGPANG_V29_2_OpenLuckyCoinEventToC.nMsgID )
				throw new XDRException("XXP_LINEPANGPANG_V29_2_OpenLuckyCoinEventToC.Load() - Invalid message identifier");
		}

		this.isOpen	 = Serializer.LoadBoolean( stream );
        // Clearing first lets a reused instance hold only the entries from this stream, not
        // leftovers from an earlier Load.
        this.luckyCoinCount.Clear();
		int iLuckyCoinCountCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for( int i = 0; i < iLuckyCoinCountCount; ++i )
		{
			string iKey0 = Serializer.LoadString( stream, "utf-8" );
			uint iValue1 = Serializer.LoadUInt( stream );
			// Dictionary.Add throws ArgumentException if the stream carries the same key twice, so
			// duplicate keys make Load fail partway through.
			this.luckyCoinCount.Add(iKey0, iValue1);
		}
	}
	public override void SetSubMessageFlag( bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}
	public override bool GetSubMessageFlag( )
	{
		return bSubMessageFlag;
	}

}
