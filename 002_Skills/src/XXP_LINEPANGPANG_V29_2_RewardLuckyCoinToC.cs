/*
 * Carries a single unsigned lucky-coin count and converts it to and from a binary stream. The
 * optional leading message ID is written big-endian and is checked on load.
 */
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;

public sealed class XXP_LINEPANGPANG_V29_2_RewardLuckyCoinToC : IMessage
{

	public const int	nMsgID = 179281610;
	private bool		bSubMessageFlag;
	
	public uint	luckyCoinCount;


	public XXP_LINEPANGPANG_V29_2_RewardLuckyCoinToC( )
	{
		this.bSubMessageFlag = false;
	}
	public override int GetID( )
	{
		return nMsgID;
	}
	public override string GetName( )
	{
		return "XXP_LINEPANGPANG_V29_2_RewardLuckyCoinToC";
	}
	public override int GetLength( )
	{
		int iLength = 0;
		if( !this.bSubMessageFlag )
			iLength += Serializer.GetIntLength( nMsgID );
		iLength += Serializer.GetUIntLength( this.luckyCoinCount );

		return iLength;
	}
	public override void Save( BinaryWriter stream )
	{
		if( !this.bSubMessageFlag )
			stream.Write( IPAddress.HostToNetworkOrder( nMsgID ));
		// The count is the only body field, so the whole message is the header plus one uint.
		Serializer.SaveUInt( stream, this.luckyCoinCount );
	}
	public override void Load( BinaryReader stream )
	{
		if( !this.bSubMessageFlag )
		{
			int iMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if( iMsgID != XXP_LINEPANGPANG_V29_2_RewardLuckyCoinToC.nMsgID )
				throw new XDRException("XXP_LINEPANGPANG_V29_2_RewardLuckyCoinToC.Load() - Invalid message identifier");
		}

		this.luckyCoinCount	 = Serializer.LoadUInt( stream );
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
