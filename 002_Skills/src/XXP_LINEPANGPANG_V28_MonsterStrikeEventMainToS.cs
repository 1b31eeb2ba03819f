/*
 * Builds the request for the monster-strike event main screen, carrying only a long user number,
 * and converts it to and from a binary stream. The message ID goes first in network byte order
 * unless the sub-message flag is set, and Load throws XDRException if the ID read does not match.
 */
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;

public sealed class XXP_LINEPANGPANG_V28_MonsterStrikeEventMainToS : IMessage
{

	public const int	nMsgID = 101513866;
	private bool		bSubMessageFlag;
	
	public long	userNo;


	public XXP_LINEPANGPANG_V28_MonsterStrikeEventMainToS( )
	{
		this.bSubMessageFlag = false;
	}
	public override int GetID( )
	{
		return nMsgID;
	}
	public override string GetName( )
	{
		return "XXP_LINEPANGPANG_V28_MonsterStrikeEventMainToS";
	}
	public override int GetLength( )
	{
		int iLength = 0;
		if( !this.bSubMessageFlag )
			iLength += Serializer.GetIntLength( nMsgID );
		iLength += Serializer.GetLongLength( this.userNo );

		return iLength;
	}
	public override void Save( BinaryWriter stream )
	{
		// HostToNetworkOrder makes the 4-byte ID big-endian whatever the machine's byte order, and
		// Load reverses it with NetworkToHostOrder.
		if( !this.bSubMessageFlag )
			stream.Write( IPAddress.HostToNetworkOrder( nMsgID ));
		Serializer.SaveLong( stream, this.userNo );
	}
	public override void Load( BinaryReader stream )
	{
		if( !this.bSubMessageFlag )
		{
			int iMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if( iMsgID != XXP_LINEPANGPANG_V28_MonsterStrikeEventMainToS.nMsgID )
				throw new XDRException("XXP_LINEPANGPANG_V28_MonsterStrikeEventMainToS.Load() - Invalid message identifier");
		}

		this.userNo	 = Serializer.LoadLong( stream );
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
