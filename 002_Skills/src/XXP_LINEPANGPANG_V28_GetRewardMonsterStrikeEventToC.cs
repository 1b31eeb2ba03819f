/*
 * Holds the reply to a monster-strike event reward claim and converts it to and from a binary
 * stream. The reply echoes the slot index and gives the reward type, the reward count and the
 * resulting cash, treasure key count and coin. The message ID is written big-endian ahead of the
 * fields unless the sub-message flag is set, and Load rejects any other ID with XDRException. The
 * field order in GetLength, Save and Load is the wire layout, and both ends must keep it
 * identical.
 */
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;

public sealed class XXP_LINEPANGPANG_V28_GetRewardMonsterStrikeEventToC : IMessage
{

	public const int	nMsgID = 50854586;
	private bool		bSubMessageFlag;
	
	public int	errCode;

	/// <summary>
	/// A single byte, so an index above 255 cannot be carried.
	/// </summary>
	public byte	index;

	public int	rewardType;

	public int	rewardCount;

			/// <summary>
			/// 결과
			/// </summary>
	public uint	cash;

			/// <summary>
			/// 결과
			/// </summary>
	public byte	treasureKeyCount;

			/// <summary>
			/// 결과
			/// </summary>
	public uint	coin;


	public XXP_LINEPANGPANG_V28_GetRewardMonsterStrikeEventToC( )
	{
		this.bSubMessageFlag = false;
	}
	public override int GetID( )
	{
		return nMsgID;
	}
	public override string GetName( )
	{
		return "XXP_LINEPANGPANG_V28_GetRewardMonsterStrikeEventToC";
	}
	public override int GetLength( )
	{
		int iLength = 0;
		// Skipping the ID here must match the skip in Save and Load. If the flag differs between
		// the length calculation and the write, the buffer size is wrong by the header.
		if( !this.bSubMessageFlag )
			iLength += Serializer.GetIntLength( nMsgID );
		iLength += Serializer.GetIntLength( this.errCode );
		iLength += Serializer.GetByteLength( this.index );
		iLength += Serializer.GetIntLength( this.rewardType );
		iLength += Serializer.GetIntLength( this.rewardCount );
		iLength += Serializer.GetUIntLength( this.cash );
		iLength += Serializer.GetByteLength( this.treasureKeyCount );
		iLength += Serializer.GetUIntLength( this.coin );

		return iLength;
	}
	public override void Save( BinaryWriter stream )
	{
		if( !this.bSubMessageFlag )
			stream.Write( IPAddress.HostToNetworkOrder( nMsgID ));
		Serializer.SaveInt( stream, this.errCode );
		Serializer.SaveByte( stream, this.index );
		Serializer.SaveInt( stream, this.rewardType );
		Serializer.SaveInt( stream, this.rewardCount );
		Serializer.SaveUInt( stream, this.cash );
		Serializer.SaveByte( stream, this.treasureKeyCount );
		Serializer.SaveUInt( stream, this.coin );

	}
	public override void Load( BinaryReader stream )
	{
		if( !this.bSubMessageFlag )
		{
			// The ID is read first and checked, so a stream holding a different message fails
			// before any field of this object is changed.
			int iMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if( iMsgID != XXP_LINEPANGPANG_V28_GetRewardMonsterStrikeEventToC.nMsgID )
				throw new XDRException("XXP_LINEPANGPANG_V28_GetRewardMonsterStrikeEventToC.Load() - Invalid message identifier");
		}

		// Fields are read in exactly the order Save writes them, because the stream carries no
		// field names or tags.
		this.errCode	 = Serializer.LoadInt( stream );
		this.index	 = Serializer.LoadByte( stream );
		this.rewardType	 = Serializer.LoadInt( stream );
		this.rewardCount	 = Serializer.LoadInt( stream );
		this.cash	 = Serializer.LoadUInt( stream );
		this.treasureKeyCount	 = Serializer.LoadByte( stream );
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
