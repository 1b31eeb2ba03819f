/*
 * Serializes an event status message: an error code, start and end month and day as single bytes,
 * and four unsigned counts for platinum, gold, silver and bronze. Save, Load and GetLength follow
 * that order after an optional Int32 message ID header. The date and count fields share their
 * layout with other messages here, but each message has its own ID.
 */
using System;

public sealed class XXP_LINEPANGPANG_V26_LuckyBallEventMainToC : XDR.IMessage
{
	#region Constants		
	
	public const int nMsgID = 127873674;
	
	#endregion
	
	#region Properties
	
	private bool bSubMessageFlag;			// Submessage flag

	public int errCode;
	/// <summary>
	/// Month and day are separate bytes with no year. Nothing in this class checks their ranges, so
	/// any value from 0 to 255 round-trips.
	/// </summary>
	public byte startMon;
	public byte startDay;
	public byte endMon;
	public byte endDay;
	public uint platinum;
	public uint gold;
	public uint silver;
	public uint bronze;
	#endregion
	
	#region Constructors
	
	public XXP_LINEPANGPANG_V26_LuckyBallEventMainToC() : base ()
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
		return "XXP_LINEPANGPANG_V26_LuckyBallEventMainToC";
	}
   	
	public override int GetLength()
	{
		int nLength = 0;

		if( bSubMessageFlag == false )
		{
			nLength += XDR.Translator.Serializer.GetIntLength( nMsgID );
		}

		// Each line here pairs with one Save call below; adding a field means adding it to
		// GetLength, Save and Load at the same position.
		nLength += XDR.Translator.Serializer.GetIntLength( errCode );
		nLength += XDR.Translator.Serializer.GetByteLength( startMon );
		nLength += XDR.Translator.Serializer.GetByteLength( startDay );
		nLength += XDR.Translator.Serializer.GetByteLength( endMon );
		nLength += XDR.Translator.Serializer.GetByteLength( endDay );
		nLength += XDR.Translator.Serializer.GetUIntLength( platinum );
		nLength += XDR.Translator.Serializer.GetUIntLength( gold );
		nLength += XDR.Translator.Serializer.GetUIntLength( silver );
		nLength += XDR.Translator.Serializer.GetUIntLength( bronze );
		
		return nLength;
	}
	
	public override void Save( System.IO.BinaryWriter stream )
	{
		if( bSubMessageFlag == false )
		{
			// The header is written only for a standalone message; with the flag true the stream
			// starts directly at errCode.
			stream.Write( System.Net.IPAddress.HostToNetworkOrder( nMsgID ) );
		}

		XDR.Translator.Serializer.SaveInt( stream, errCode );
		XDR.Translator.Serializer.SaveByte( stream, startMon );
		XDR.Translator.Serializer.SaveByte( stream, startDay );
		XDR.Translator.Serializer.SaveByte( stream, endMon );
		XDR.Translator.Serializer.SaveByte( stream, endDay );
		XDR.Translator.Serializer.SaveUInt( stream, platinum );
		XDR.Translator.Serializer.SaveUInt( stream, gold );
		XDR.Translator.Serializer.SaveUInt( stream, silver );
		XDR.Translator.Serializer.SaveUInt( stream, bronze );
	}
	
	public override void Load( System.IO.BinaryReader stream )
	{
		if( bSubMessageFlag == false )
		{
			// Reads the header back and compares it with this class's nMsgID; a mismatch throws
			// with the four bytes already consumed.
			Int32 nMsgID = System.Net.IPAddress.NetworkToHostOrder( stream.ReadInt32() );
			if( nMsgID != XXP_LINEPANGPANG_V26_LuckyBallEventMainToC.nMsgID )
			{
				throw new XDR.XDRException( "XXP_LINEPANGPANG_V26_LuckyBallEventMainToC.Load() - Invalid message identifier" );
			}
		}

		errCode = XDR.Translator.Serializer.LoadInt( stream );
		startMon = XDR.Translator.Serializer.LoadByte( stream );
		startDay = XDR.Translator.Serializer.LoadByte( stream );
		endMon = XDR.Translator.Serializer.LoadByte( stream );
		endDay = XDR.Translator.Serializer.LoadByte( stream );
		platinum = XDR.Translator.Serializer.LoadUInt( stream );
		gold = XDR.Translator.Serializer.LoadUInt( stream );
		silver = XDR.Translator.Serializer.LoadUInt( stream );
		bronze = XDR.Translator.Serializer.LoadUInt( stream );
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
