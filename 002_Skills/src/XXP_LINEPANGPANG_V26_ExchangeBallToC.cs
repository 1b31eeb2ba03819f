/*
 * Holds a ball-exchange reply (error code, reward type and parameter, sequence count, ball count,
 * and the resulting cash, treasure key and coin) and converts it to and from a binary stream.
 * GetLength, Save and Load walk the same fields in the same order. A field added or moved in one
 * of them must be changed in all three, or the byte layout breaks. Unless the sub-message flag is
 * set, the stream starts with the message ID, which Load checks before reading any field.
 */
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;

public sealed class XXP_LINEPANGPANG_V26_ExchangeBallToC : IMessage
{

	public const int	nMsgID = 235402394;
	/// <summary>
	/// When true, the message is nested inside another one, and its ID header is left out of the
	/// length, the write and the read. It starts false, so a standalone message carries the header.
	/// </summary>
	private bool		bSubMessageFlag;
	
	public int	errCode;

	public int	rewardType;

	public uint	rewardParam;

			/// <summary>
			/// 현재 까지 지른횟수
			/// </summary>
	public byte	curSeq;

	public uint	ballCount;
	
	/// <summary>
	/// iC Cash
	/// </summary>
	public uint	cash;
	
	/// <summary>
	/// iC TreasureKeys
	/// </summary>
	public byte	treasureKey;

	/// <summary>
	/// iC Coin
	/// </summary>
	public uint	coin;


	public XXP_LINEPANGPANG_V26_ExchangeBallToC( )
	{
		this.bSubMessageFlag = false;
	}
	public override int GetID( )
	{
		return nMsgID;
	}
	public override string GetName( )
	{
		return "XXP_LINEPANGPANG_V26_ExchangeBallToC";
	}
	public override int GetLength( )
	{
		int iLength = 0;
		// The header is counted only when Save will write it, which keeps the reported length
		// equal to the bytes written.
		if( !this.bSubMessageFlag )
			iLength += Serializer.GetIntLength( nMsgID );
		iLength += Serializer.GetIntLength( this.errCode );
		iLength += Serializer.GetIntLength( this.rewardType );
		iLength += Serializer.GetUIntLength( this.rewardParam );
		iLength += Serializer.GetByteLength( this.curSeq );
		iLength += Serializer.GetUIntLength( this.ballCount );
		iLength += Serializer.GetUIntLength( this.cash );
		iLength += Serializer.GetByteLength( this.treasureKey );
		iLength += Serializer.GetUIntLength( this.coin );

		return iLength;
	}
	public override void Save( BinaryWriter stream )
	{
		if( !this.bSubMessageFlag )
			stream.Write( IPAddress.HostToNetworkOrder( nMsgID ));
		Serializer.SaveInt( stream, this.errCode );
		Serializer.SaveInt( stream, this.rewardType );
		Serializer.SaveUInt( stream, this.rewardParam );
		Serializer.SaveByte( stream, this.curSeq );
		Serializer.SaveUInt( stream, this.ballCount );
		Serializer.SaveUInt( stream, this.cash );
		Serializer.SaveByte( stream, this.treasureKey );
		Serializer.SaveUInt( stream, this.coin );

	}
	public override void Load( BinaryReader stream )
	{
		if( !this.bSubMessageFlag )
		{
			// The ID comes in as a raw Int32 and is converted from network to host order, matching
			// the HostToNetworkOrder write in Save. A mismatch means the bytes belong to another
			// message, so nothing is read past this point.
			int iMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if( iMsgID != XXP_LINEPANGPANG_V26_ExchangeBallToC.nMsgID )
				throw new XDRException("XXP_LINEPANGPANG_V26_ExchangeBallToC.Load() - Invalid message identifier");
		}

		this.errCode	 = Serializer.LoadInt( stream );
		this.rewardType	 = Serializer.LoadInt( stream );
		this.rewardParam	 = Serializer.LoadUInt( stream );
		this.curSeq	 = Serializer.LoadByte( stream );
		this.ballCount	 = Serializer.LoadUInt( stream );
		this.cash	 = Serializer.LoadUInt( stream );
		this.treasureKey	 = Serializer.LoadByte( stream );
		this.coin	 = Serializer.LoadUInt( stream );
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
