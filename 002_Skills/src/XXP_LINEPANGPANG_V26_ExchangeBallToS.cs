/*
 * Serializes a request carrying a user number and a one-byte sequence value, prefixed by an Int32
 * message ID unless the sub-message flag is set. Save writes userNo and then seq, and Load and
 * GetLength follow the same order.
 */
using System;

public sealed class XXP_LINEPANGPANG_V26_ExchangeBallToS : XDR.IMessage
{
	#region Constants		
	
	public const int nMsgID = 36390506;
	
	#endregion
	
	#region Properties
	
	private bool bSubMessageFlag;			// Submessage flag

	public long userNo;
	/// <summary>
	/// A byte, so its range is 0 to 255; the reward entries' seq and the collect-event message's
	/// curSeq use the same type.
	/// </summary>
	public byte seq;
	#endregion
	
	#region Constructors
	
	public XXP_LINEPANGPANG_V26_ExchangeBallToS() : base ()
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
		return "XXP_LINEPANGPANG_V26_ExchangeBallToS";
	}
   	
	public override int GetLength()
	{
		int nLength = 0;

		if( bSubMessageFlag == false )
		{
			nLength += XDR.Translator.Serializer.GetIntLength( nMsgID );
		}

		nLength += XDR.Translator.Serializer.GetLongLength( userNo );
		nLength += XDR.Translator.Serializer.GetByteLength( seq );
		
		return nLength;
	}
	
	public override void Save( System.IO.BinaryWriter stream )
	{
		if( bSubMessageFlag == false )
		{
			stream.Write( System.Net.IPAddress.HostToNetworkOrder( nMsgID ) );
		}

		XDR.Translator.Serializer.SaveLong( stream, userNo );
		// seq comes after userNo; swapping these two lines without changing Load would misread
		// both fields.
		XDR.Translator.Serializer.SaveByte( stream, seq );
	}
	
	public override void Load( System.IO.BinaryReader stream )
	{
		if( bSubMessageFlag == false )
		{
			// A wrong ID throws XDRException before userNo or seq is assigned.
			Int32 nMsgID = System.Net.IPAddress.NetworkToHostOrder( stream.ReadInt32() );
			if( nMsgID != XXP_LINEPANGPANG_V26_ExchangeBallToS.nMsgID )
			{
				throw new XDR.XDRException( "XXP_LINEPANGPANG_V26_ExchangeBallToS.Load() - Invalid message identifier" );
			}
		}

		userNo = XDR.Translator.Serializer.LoadLong( stream );
		seq = XDR.Translator.Serializer.LoadByte( stream );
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
