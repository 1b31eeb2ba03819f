/*
 * Serializes a status message holding an error code, start and end month and day, a ball count,
 * the current sequence and a fixed array of nine reward entries. GetLength, Save and Load walk the
 * scalar fields in one order and then hand the whole array to the serializer's message helpers. As
 * in the other messages, the sub-message flag decides whether the Int32 ID header is written and
 * checked.
 */
using System;

public sealed class XXP_LINEPANGPANG_V26_CollectEventMainToC : XDR.IMessage
{
	#region Constants		
	
	public const int nMsgID = 67835146;
	
	#endregion
	
	#region Properties
	
	private bool bSubMessageFlag;			// Submessage flag

	public int errCode;
	public byte startMon;
	public byte startDay;
	public byte endMon;
	public byte endDay;
	public uint ballCount;
	public byte curSeq;
	/// <summary>
	/// Fixed at nine slots. The field initializer runs before the constructor body, which then
	/// fills every slot, so no entry is null when GetLength, Save or Load pass the array on.
	/// </summary>
	public XXL_LINEPANGPANG_V26_CollectEventRewardInfo [] rewardInfo = new XXL_LINEPANGPANG_V26_CollectEventRewardInfo[ 9 ];
	#endregion
	
	#region Constructors
	
	public XXP_LINEPANGPANG_V26_CollectEventMainToC() : base ()
	{
		// Initialize members
		bSubMessageFlag = false;
		// Each slot gets its own instance; putting one shared object in every slot would make all
		// nine show the same values.
		rewardInfo[ 0 ] = new XXL_LINEPANGPANG_V26_CollectEventRewardInfo();
		rewardInfo[ 1 ] = new XXL_LINEPANGPANG_V26_CollectEventRewardInfo();
		rewardInfo[ 2 ] = new XXL_LINEPANGPANG_V26_CollectEventRewardInfo();
		rewardInfo[ 3 ] = new XXL_LINEPANGPANG_V26_CollectEventRewardInfo();
		rewardInfo[ 4 ] = new XXL_LINEPANGPANG_V26_CollectEventRewardInfo();
		rewardInfo[ 5 ] = new XXL_LINEPANGPANG_V26_CollectEventRewardInfo();
		rewardInfo[ 6 ] = new XXL_LINEPANGPANG_V26_CollectEventRewardInfo();
		rewardInfo[ 7 ] = new XXL_LINEPANGPANG_V26_CollectEventRewardInfo();
		rewardInfo[ 8 ] = new XXL_LINEPANGPANG_V26_CollectEventRewardInfo();
	}
	
	#endregion
	
	#region Methods

    public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "XXP_LINEPANGPANG_V26_CollectEventMainToC";
	}
   	
	public override int GetLength()
	{
		int nLength = 0;

		if( bSubMessageFlag == false )
		{
			nLength += XDR.Translator.Serializer.GetIntLength( nMsgID );
		}

		nLength += XDR.Translator.Serializer.GetIntLength( errCode );
		nLength += XDR.Translator.Serializer.GetByteLength( startMon );
		nLength += XDR.Translator.Serializer.GetByteLength( startDay );
		nLength += XDR.Translator.Serializer.GetByteLength( endMon );
		nLength += XDR.Translator.Serializer.GetByteLength( endDay );
		nLength += XDR.Translator.Serializer.GetUIntLength( ballCount );
		nLength += XDR.Translator.Serializer.GetByteLength( curSeq );
		// The array's size is added last, matching its position at the end of Save and Load.
		nLength += XDR.Translator.Serializer.GetMessageLength( rewardInfo );
		
		return nLength;
	}
	
	public override void Save( System.IO.BinaryWriter stream )
	{
		if( bSubMessageFlag == false )
		{
			stream.Write( System.Net.IPAddress.HostToNetworkOrder( nMsgID ) );
		}

		XDR.Translator.Serializer.SaveInt( stream, errCode );
		XDR.Translator.Serializer.SaveByte( stream, startMon );
		XDR.Translator.Serializer.SaveByte( stream, startDay );
		XDR.Translator.Serializer.SaveByte( stream, endMon );
		XDR.Translator.Serializer.SaveByte( stream, endDay );
		XDR.Translator.Serializer.SaveUInt( stream, ballCount );
		XDR.Translator.Serializer.SaveByte( stream, curSeq );
		// Written after curSeq; moving it would shift every byte a reader expects.
		XDR.Translator.Serializer.SaveMessage( stream, rewardInfo );
	}
	
	public override void Load( System.IO.BinaryReader stream )
	{
		if( bSubMessageFlag == false )
		{
			// On a mismatch the four ID bytes are already consumed, and no field has been changed.
			Int32 nMsgID = System.Net.IPAddress.NetworkToHostOrder( stream.ReadInt32() );
			if( nMsgID != XXP_LINEPANGPANG_V26_CollectEventMainToC.nMsgID )
			{
				throw new XDR.XDRException( "XXP_LINEPANGPANG_V26_CollectEventMainToC.Load() - Invalid message identifier" );
			}
		}

		errCode = XDR.Translator.Serializer.LoadInt( stream );
		startMon = XDR.Translator.Serializer.LoadByte( stream );
		startDay = XDR.Translator.Serializer.LoadByte( stream );
		endMon = XDR.Translator.Serializer.LoadByte( stream );
		endDay = XDR.Translator.Serializer.LoadByte( stream );
		ballCount = XDR.Translator.Serializer.LoadUInt( stream );
		curSeq = XDR.Translator.Serializer.LoadByte( stream );
		// LoadMessage returns nothing, so entries are read into the existing array object and
		// rewardInfo keeps the same reference.
		XDR.Translator.Serializer.LoadMessage( stream, rewardInfo );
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
