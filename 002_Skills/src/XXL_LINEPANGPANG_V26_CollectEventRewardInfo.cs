/*
 * Holds one reward entry (sequence number, reward type, reward parameter and price) and converts
 * it to and from a binary stream. GetLength, Save and Load visit the fields in the same order.
 * When the sub-message flag is false, a leading Int32 message ID is written and then checked on
 * load; when it is true, the entry is written bare.
 */
using System;

public sealed class XXL_LINEPANGPANG_V26_CollectEventRewardInfo : XDR.IMessage
{
	#region Constants		
	
	public const int nMsgID = 235246458;
	
	#endregion
	
	#region Properties
	
	/// <summary>
	/// False after construction, so a standalone entry writes and expects its ID header. Set it
	/// before GetLength, Save or Load, and use the same value on both ends, or the reader is four
	/// bytes out of step.
	/// </summary>
	private bool bSubMessageFlag;			// Submessage flag

	public byte seq;
	public int rewardType;
	public uint rewardParam;
	public uint price;
	#endregion
	
	#region Constructors
	
	public XXL_LINEPANGPANG_V26_CollectEventRewardInfo() : base ()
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
		return "XXL_LINEPANGPANG_V26_CollectEventRewardInfo";
	}
   	
	public override int GetLength()
	{
		int nLength = 0;

		if( bSubMessageFlag == false )
		{
			nLength += XDR.Translator.Serializer.GetIntLength( nMsgID );
		}

		nLength += XDR.Translator.Serializer.GetByteLength( seq );
		nLength += XDR.Translator.Serializer.GetIntLength( rewardType );
		nLength += XDR.Translator.Serializer.GetUIntLength( rewardParam );
		nLength += XDR.Translator.Serializer.GetUIntLength( price );
		
		return nLength;
	}
	
	public override void Save( System.IO.BinaryWriter stream )
	{
		if( bSubMessageFlag == false )
		{
			stream.Write( System.Net.IPAddress.HostToNetworkOrder( nMsgID ) );
		}

		XDR.Translator.Serializer.SaveByte( stream, seq );
		XDR.Translator.Serializer.SaveInt( stream, rewardType );
		XDR.Translator.Serializer.SaveUInt( stream, rewardParam );
		XDR.Translator.Serializer.SaveUInt( stream, price );
	}
	
	public override void Load( System.IO.BinaryReader stream )
	{
		if( bSubMessageFlag == false )
		{
			// On a mismatch the four ID bytes are already consumed, and the exception is thrown
			// before any field is read, so the fields keep their old values.
			Int32 nMsgID = System.Net.IPAddress.NetworkToHostOrder( stream.ReadInt32() );
			if( nMsgID != XXL_LINEPANGPANG_V26_CollectEventRewardInfo.nMsgID )
			{
				throw new XDR.XDRException( "XXL_LINEPANGPANG_V26_CollectEventRewardInfo.Load() - Invalid message identifier" );
			}
		}

		// Reads the fields in the exact order Save writes them: seq, rewardType, rewardParam,
		// price.
		seq = XDR.Translator.Serializer.LoadByte( stream );
		rewardType = XDR.Translator.Serializer.LoadInt( stream );
		rewardParam = XDR.Translator.Serializer.LoadUInt( stream );
		price = XDR.Translator.Serializer.LoadUInt( stream );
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
