/*
 * Builds the request to draw from a lucky-coin box: a long user number and a signed byte box type
 * after the optional message ID. Load checks the ID and throws XDRException if it belongs to
 * another message.
 */
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;

public sealed class XXP_LINEPANGPANG_V29_2_GotchaLuckyCoinToS : IMessage
{

	public const int	nMsgID = 62487242;
	private bool		bSubMessageFlag;
	
	public long	userNo;

	/// <summary>
	/// A signed byte, so the box type ranges from -128 to 127. It is saved and loaded with the
	/// SByte calls, not the Byte ones.
	/// </summary>
	public sbyte	luckyCoinBoxType;


	public XXP_LINEPANGPANG_V29_2_GotchaLuckyCoinToS( )
	{
		this.bSubMessageFlag = false;
	}
	public override int GetID( )
	{
		return nMsgID;
	}
	public override string GetName( )
	{
		return "XXP_LINEPANGPANG_V29_2_GotchaLuckyCoinToS";
	}
	public override int GetLength( )
	{
		int iLength = 0;
		if( !this.bSubMessageFlag )
			iLength += Serializer.GetIntLength( nMsgID );
		iLength += Serializer.GetLongLength( this.userNo );
		iLength += Serializer.GetSByteLength( this.luckyCoinBoxType );

		return iLength;
	}
	public override void Save( BinaryWriter stream )
	{
		if( !this.bSubMessageFlag )
			stream.Write( IPAddress.HostToNetworkOrder( nMsgID ));
		Serializer.SaveLong( stream, this.userNo );
		Serializer.SaveSByte( stream, this.luckyCoinBoxType );

	}
	public override void Load( BinaryReader stream )
	{
		if( !this.bSubMessageFlag )
		{
			int iMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if( iMsgID != XXP_LINEPANGPANG_V29_2_GotchaLuckyCoinToS.nMsgID )
				throw new XDRException("XXP_LINEPANGPANG_V29_2_GotchaLuckyCoinToS.Load() - Invalid message identifier");
		}

		this.userNo	 = Serializer.LoadLong( stream );
		this.luckyCoinBoxType	 = Serializer.LoadSByte( stream );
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
