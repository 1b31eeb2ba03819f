/*
 * Serializes a message carrying a single signed byte, luckyBallType, after an optional Int32
 * message ID header controlled by the sub-message flag. GetLength, Save and Load each handle the
 * header and then that one field.
 */
using System;

public sealed class XXP_LINEPANGPANG_V26_RewardLuckyBallToC : XDR.IMessage
{
	#region Constants		
	
	public const int nMsgID = 78341194;
	
	#endregion
	
	#region Properties
	
	private bool bSubMessageFlag;			// Submessage flag

	public sbyte luckyBallType;
	#endregion
	
	#region Constructors
	
	public XXP_LINEPANGPANG_V26_RewardLuckyBallToC() : base ()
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
		return "XXP_LINEPANGPANG_V26_RewardLuckyBallToC";
	}
   	
	public override int GetLength()
	{
		int nLength = 0;

		if( bSubMessageFlag == false )
		{
			nLength += XDR.Translator.Serializer.GetIntLength( nMsgID );
		}

		// With the flag false the total is the header size plus the sbyte size; with it true only
		// the sbyte is counted.
		nLength += XDR.Translator.Serializer.GetSByteLength( luckyBallType );
		
		return nLength;
	}
	
	public override void Save( System.IO.BinaryWriter stream )
	{
		if( bSubMessageFlag == false )
		{
			stream.Write( System.Net.IPAddress.HostToNetworkOrder( nMsgID ) );
		}

		// The value is written as is, negative values included, with no range check.
		XDR.Translator.Serializer.SaveSByte( stream, luckyBallType );
	}
	
	public override void Load( System.IO.BinaryReader stream )
	{
		if( bSubMessageFlag == false )
		{
			// A mismatched ID throws XDRException before luckyBallType is assigned.
			Int32 nMsgID = System.Net.IPAddress.NetworkToHostOrder( stream.ReadInt32() );
			if( nMsgID != XXP_LINEPANGPANG_V26_RewardLuckyBallToC.nMsgID )
			{
				throw new XDR.XDRException( "XXP_LINEPANGPANG_V26_RewardLuckyBallToC.Load() - Invalid message identifier" );
			}
		}

		luckyBallType = XDR.Translator.Serializer.LoadSByte( stream );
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
