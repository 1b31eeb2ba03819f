/*
 * Serializes a message holding one boolean, isOpen, behind an optional Int32 message ID header
 * that the sub-message flag turns off. GetLength, Save and Load each touch only that header and
 * the one field.
 */
using System;

public sealed class XXP_LINEPANGPANG_V26_OpenCollectBallEventToC : XDR.IMessage
{
	#region Constants		
	
	public const int nMsgID = 229164442;
	
	#endregion
	
	#region Properties
	
	/// <summary>
	/// Set it to true before Save or Load to drop the ID header; both ends must use the same
	/// setting.
	/// </summary>
	private bool bSubMessageFlag;			// Submessage flag

	public bool isOpen;
	#endregion
	
	#region Constructors
	
	public XXP_LINEPANGPANG_V26_OpenCollectBallEventToC() : base ()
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
		return "XXP_LINEPANGPANG_V26_OpenCollectBallEventToC";
	}
   	
	public override int GetLength()
	{
		int nLength = 0;

		if( bSubMessageFlag == false )
		{
			nLength += XDR.Translator.Serializer.GetIntLength( nMsgID );
		}

		nLength += XDR.Translator.Serializer.GetBooleanLength( isOpen );
		
		return nLength;
	}
	
	public override void Save( System.IO.BinaryWriter stream )
	{
		if( bSubMessageFlag == false )
		{
			stream.Write( System.Net.IPAddress.HostToNetworkOrder( nMsgID ) );
		}

		// The boolean's encoding is left to the serializer, and GetLength asks the same serializer
		// for its size, so the two agree.
		XDR.Translator.Serializer.SaveBoolean( stream, isOpen );
	}
	
	public override void Load( System.IO.BinaryReader stream )
	{
		if( bSubMessageFlag == false )
		{
			// A different ID throws XDRException, and isOpen keeps its previous value.
			Int32 nMsgID = System.Net.IPAddress.NetworkToHostOrder( stream.ReadInt32() );
			if( nMsgID != XXP_LINEPANGPANG_V26_OpenCollectBallEventToC.nMsgID )
			{
				throw new XDR.XDRException( "XXP_LINEPANGPANG_V26_OpenCollectBallEventToC.Load() - Invalid message identifier" );
			}
		}

		isOpen = XDR.Translator.Serializer.LoadBoolean( stream );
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
