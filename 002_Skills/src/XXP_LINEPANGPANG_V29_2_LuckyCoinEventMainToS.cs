/*
 * Builds the request for the lucky-coin event main screen, carrying only the user number, and
 * serializes it behind the optional message ID. Load validates that ID.
 */
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;

public sealed class XXP_LINEPANGPANG_V29_2_LuckyCoinEventMainToS : IMessage
{

	public const int	nMsgID = 81879626;
	private bool		bSubMessageFlag;
	
	public long	userNo;


	public XXP_LINEPANGPANG_V29_2_LuckyCoinEventMainToS( )
	{
		this.bSubMessageFlag = false;
	}
	public override int GetID( )
	{
		return nMsgID;
	}
	public override string GetName( )
	{
		return "XXP_LINEPANGPANG_V29_2_LuckyCoinEventMainToS";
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
		if( !this.bSubMessageFlag )
			stream.Write( IPAddress.HostToNetworkOrder( nMsgID ));
		Serializer.SaveLong( stream, this.userNo );
	}
	public override void Load( BinaryReader stream )
	{
		if( !this.bSubMessageFlag )
		{
			// Converting from network order before comparing means the check works whatever the
			// host's byte order is.
			int iMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if( iMsgID != XXP_LINEPANGPANG_V29_2_LuckyCoinEventMainToS.nMsgID )
				throw new XDRException("XXP_LINEPANGPANG_V29_2_LuckyCoinEventMainToS.Load() - Invalid message identifier");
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
