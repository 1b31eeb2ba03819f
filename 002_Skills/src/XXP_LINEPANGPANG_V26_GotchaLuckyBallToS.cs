/*
 * Serializes a request holding a user number and a signed one-byte lucky ball type, with an Int32
 * message ID in front unless the sub-message flag is true. GetLength, Save and Load handle userNo
 * before luckyBallType.
 */
using System;

public sealed class XXP_LINEPANGPANG_V26_GotchaLuckyBallToS : XDR.IMessage
{
	#region Constants		
	
	public const int nMsgID = 2128058;
	
	#endregion
	
	#region Properties
	
	private bool bSubMessageFlag;			// Submessage flag

	public long userNo;
	/// <summary>
	/// A signed byte with a range of -128 to 127, the same type as the reward message's field and
	/// the dictionary values in the open-event message.
	/// </summary>
	public sbyte luckyBallType;
	#endregion
	
	#region Constructors
	
	public XXP_LINEPANGPANG_V26_GotchaLuckyBallToS() : base ()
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
		return "XXP_LINEPANGPANG_V26_GotchaLuckyBallToS";
	}
   	
	public override int GetLength()
	{
		int nLength = 0;

		if( bSubMessageFlag == false )
		{
			nLength += XDR.Translator.Serializer.GetIntLength( nMsgID );
		}

		nLength += XDR.Translator.Serializer.GetLongLength( userNo );
		nLength += XDR.Translator.Serializer.GetSByteLength( luckyBallType );
		
		return nLength;
	}
	
	public override void Save( System.IO.BinaryWriter stream )
	{
		if( bSubMessageFlag == false )
		{
			stream.Write( System.Net.IPAddress.HostToNetworkOrder( nMsgID ) );
		}

		XDR.Translator.Serializer.SaveLong( stream, userNo );
		// Uses the SByte helpers rather than the Byte ones used for unsigned fields elsewhere.
		XDR.Translator.Serializer.SaveSByte( stream, luckyBallType );
	}
	
	public override void Load( System.IO.BinaryReader stream )
	{
		if( bSubMessageFlag == false )
		{
			// A wrong ID throws XDRException before userNo or luckyBallType is touched.
			Int32 nMsgID = System.Net.IPAddress.NetworkToHostOrder( stream.ReadInt32() );
			if( nMsgID != XXP_LINEPANGPANG_V26_GotchaLuckyBallToS.nMsgID )
			{
				throw new XDR.XDRException( "XXP_LINEPANGPANG_V26_GotchaLuckyBallToS.Load() - Invalid message identifier" );
			}
		}

		userNo = XDR.Translator.Serializer.LoadLong( stream );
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
