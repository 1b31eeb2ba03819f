/*
 * Serializes a message with an isOpen flag and a string-to-sbyte map of lucky ball types. After
 * the optional Int32 ID header, the map is written as an Int32 entry count followed by each key as
 * a UTF-8 string and its sbyte value. Load clears the map and rebuilds it from that count.
 */
using System;

public sealed class XXP_LINEPANGPANG_V26_OpenLuckyBallEventToC : XDR.IMessage
{
	#region Constants		
	
	public const int nMsgID = 41151674;
	
	#endregion
	
	#region Properties
	
	private bool bSubMessageFlag;			// Submessage flag

	public bool isOpen;
	public System.Collections.Generic.Dictionary < string, sbyte > luckyBallType = new System.Collections.Generic.Dictionary < string, sbyte > ();
	#endregion
	
	#region Constructors
	
	public XXP_LINEPANGPANG_V26_OpenLuckyBallEventToC() : base ()
	{
		// Initialize members
		bSubMessageFlag = false;
	}
	
	#endregion
	
	#region Methods

    public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "XXP_LINEPANGPANG_V26_OpenLuckyBallEventToC";
	}
   	
	public override int GetLength()
	{
		int nLength = 0;

		if( bSubMessageFlag == false )
		{
			nLength += XDR.Translator.Serializer.GetIntLength( nMsgID );
		}

		nLength += XDR.Translator.Serializer.GetBooleanLength( isOpen );
		// Four bytes for the entry count that Save writes with stream.Write. For example, two
		// entries give 4 plus both keys' string lengths plus both value sizes.
		nLength += sizeof( Int32 );
		foreach( System.Collections.Generic.KeyValuePair < string, sbyte > data in luckyBallType )
		{
			nLength += XDR.Translator.Serializer.GetStringLength( data.Key, "utf-8" );
			nLength += XDR.Translator.Serializer.GetSByteLength( data.Value );
		}
		return nLength;
	}
	
	public override void Save( System.IO.BinaryWriter stream )
	{
		if( bSubMessageFlag == false )
		{
			stream.Write( System.Net.IPAddress.HostToNetworkOrder( nMsgID ) );
		}

		XDR.Translator.Serializer.SaveBoolean( stream, isOpen );
		stream.Write(System.Net.IPAddress.HostToNetworkOrder(luckyBallType.Count));
		// Entry order follows Dictionary enumeration, which is unspecified, but Load does not
		// depend on order.
		foreach( System.Collections.Generic.KeyValuePair < string, sbyte > data in luckyBallType )
		{
			XDR.Translator.Serializer.SaveString( stream, data.Key, "utf-8" );
			XDR.Translator.Serializer.SaveSByte( stream, data.Value );
		}
	}
	
	public override void Load( System.IO.BinaryReader stream )
	{
		if( bSubMessageFlag == false )
		{
			Int32 nMsgID = System.Net.IPAddress.NetworkToHostOrder( stream.ReadInt32() );
			if( nMsgID != XXP_LINEPANGPANG_V26_OpenLuckyBallEventToC.nMsgID )
			{
				throw new XDR.XDRException( "XXP_LINEPANGPANG_V26_OpenLuckyBallEventToC.Load() - Invalid message identifier" );
			}
		}
		isOpen = XDR.Translator.Serializer.LoadBoolean( stream );
		// Cleared first so that entries from an earlier Load do not mix in.
		luckyBallType.Clear();
		Int32 tempCount = System.Net.IPAddress.NetworkToHostOrder( stream.ReadInt32() );
		// A count of zero or less leaves the map empty; a repeated key makes Add throw
		// ArgumentException, leaving only the entries read so far.
		for( Int32 i = 0; i < tempCount; ++i )
		{
			string key = XDR.Translator.Serializer.LoadString( stream, "utf-8" );
			sbyte value = XDR.Translator.Serializer.LoadSByte( stream );
			luckyBallType.Add( key, value );
		}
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
