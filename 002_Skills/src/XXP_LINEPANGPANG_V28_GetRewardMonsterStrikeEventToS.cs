/*
 * Builds the request that claims a monster-strike event reward for one user and one slot index,
 * and serializes it. The layout is an optional big-endian message ID (left out when the
 * sub-message flag is set), followed by the long user number and the byte index. Load throws
 * XDRException when the leading ID is not this message's.
 */
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;

public sealed class XXP_LINEPANGPANG_V28_GetRewardMonsterStrikeEventToS : IMessage
{

	public const int	nMsgID = 176846954;
	private bool		bSubMessageFlag;
	
	public long	userNo;

	public byte	index;


	public XXP_LINEPANGPANG_V28_GetRewardMonsterStrikeEventToS( )
	{
		this.bSubMessageFlag = false;
	}
	public override int GetID( )
	{
		return nMsgID;
	}
	public override string GetName( )
	{
		return "XXP_LINEPANGPANG_V28_GetRewardMonsterStrikeEventToS";
	}
	public override int GetLength( )
	{
		int iLength = 0;
		if( !this.bSubMessageFlag )
			iLength += Serializer.GetIntLength( nMsgID );
		iLength += Serializer.GetLongLength( this.userNo );
		iLength += Serializer.GetByteLength( this.index );

		return iLength;
	}
	public override void Save( BinaryWriter stream )
	{
		if( !this.bSubMessageFlag )
			stream.Write( IPAddress.HostToNetworkOrder( nMsgID ));
		// The user number goes before the index, and Load reads them in the same order.
		Serializer.SaveLong( stream, this.userNo );
		Serializer.SaveByte( stream, this.index );

	}
	public override void Load( BinaryReader stream )
	{
		if( !this.bSubMessageFlag )
		{
			int iMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if( iMsgID != XXP_LINEPANGPANG_V28_GetRewardMonsterStrikeEventToS.nMsgID )
				throw new XDRException("XXP_LINEPANGPANG_V28_GetRewardMonsterStrikeEventToS.Load() - Invalid message identifier");
		}

		this.userNo	 = Serializer.LoadLong( stream );
		this.index	 = Serializer.LoadByte( stream );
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
