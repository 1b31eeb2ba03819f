/*
 * Serializes a request that contains only a 64-bit user number, preceded by an Int32 message ID
 * when the sub-message flag is false. Its layout matches the collect-event main request, and the
 * two are told apart only by their message IDs.
 */
using System;

public sealed class XXP_LINEPANGPANG_V26_LuckyBallEventMainToS : XDR.IMessage
{
	#region Constants		
	
	public const int nMsgID = 43881610;
	
	#endregion
	
	#region Properties
	
	/// <summary>
	/// Set to false in the constructor, so new instances write and expect the header.
	/// </summary>
	private bool bSubMessageFlag;			// Submessage flag

	public long userNo;
	#endregion
	
	#region Constructors
	
	public XXP_LINEPANGPANG_V26_LuckyBallEventMainToS() : base ()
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
		return "XXP_LINEPANGPANG_V26_LuckyBallEventMainToS";
	}
   	
	public override int GetLength()
	{
		int nLength = 0;

		if( bSubMessageFlag == false )
		{
			nLength += XDR.Translator.Serializer.GetIntLength( nMsgID );
		}

		nLength += XDR.Translator.Serializer.GetLongLength( userNo );
		
		return nLength;
	}
	
	public override void Save( System.IO.BinaryWriter stream )
	{
		if( bSubMessageFlag == false )
		{
			stream.Write( System.Net.IPAddress.HostToNetworkOrder( nMsgID ) );
		}

		XDR.Translator.Serializer.SaveLong( stream, userNo );
	}
	
	public override void Load( System.IO.BinaryReader stream )
	{
		if( bSubMessageFlag == false )
		{
			// The ID check is the only thing that separates this message from others with the same
			// userNo-only layout; with the flag true no check is made and any such body loads.
			Int32 nMsgID = System.Net.IPAddress.NetworkToHostOrder( stream.ReadInt32() );
			if( nMsgID != XXP_LINEPANGPANG_V26_LuckyBallEventMainToS.nMsgID )
			{
				throw new XDR.XDRException( "XXP_LINEPANGPANG_V26_LuckyBallEventMainToS.Load() - Invalid message identifier" );
			}
		}

		userNo = XDR.Translator.Serializer.LoadLong( stream );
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
