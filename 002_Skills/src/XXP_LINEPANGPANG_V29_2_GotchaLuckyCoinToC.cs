/*
 * Holds the reply to a lucky-coin draw and converts it to and from a binary stream. The reply
 * gives an error code, a reward type with its parameter and info byte, and the remaining lucky
 * coins. It also gives the resulting cash, treasure key, coin and life values. GetLength, Save and
 * Load visit these nine fields in one order, after an optional big-endian message ID that Load
 * verifies. The field widths vary (int, uint, byte, ushort), so the width used for a field in one
 * method must be the width used in the other two.
 */
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;

public sealed class XXP_LINEPANGPANG_V29_2_GotchaLuckyCoinToC : IMessage
{

	public const int	nMsgID = 266289066;
	private bool		bSubMessageFlag;
	
	public int	errCode;

			/// <summary>
			/// rewardType에 따른 결과
			/// </summary>
	public int	rewardType;

			/// <summary>
			/// rewardType에 따른 결과
			/// </summary>
	public uint	rewardParam;

			/// <summary>
			/// rewardType에 따른 결과
			/// </summary>
	public byte	rewardInfo;

	public uint	luckyCoin;
	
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
	
	/// <summary>
	/// iC Life
	/// </summary>
	public ushort	hp;


	public XXP_LINEPANGPANG_V29_2_GotchaLuckyCoinToC( )
	{
		this.bSubMessageFlag = false;
	}
	public override int GetID( )
	{
		return nMsgID;
	}
	public override string GetName( )
	{
		return "XXP_LINEPANGPANG_V29_2_GotchaLuckyCoinToC";
	}
	public override int GetLength( )
	{
		int iLength = 0;
		if( !this.bSubMessageFlag )
			iLength += Serializer.GetIntLength( nMsgID );
		iLength += Serializer.GetIntLength( this.errCode );
		iLength += Serializer.GetIntLength( this.rewardType );
		iLength += Serializer.GetUIntLength( this.rewardParam );
		iLength += Serializer.GetByteLength( this.rewardInfo );
		iLength += Serializer.GetUIntLength( this.luckyCoin );
		iLength += Serializer.GetUIntLength( this.cash );
		iLength += Serializer.GetByteLength( this.treasureKey );
		iLength += Serializer.GetUIntLength( this.coin );
		// Life travels as an unsigned short, the only 16-bit field in this message, so values
		// above 65535 cannot be carried.
		iLength += Serializer.GetUShortLength( this.hp );

		return iLength;
	}
	public override void Save( BinaryWriter stream )
	{
		if( !this.bSubMessageFlag )
			stream.Write( IPAddress.HostToNetworkOrder( nMsgID ));
		Serializer.SaveInt( stream, this.errCode );
		Serializer.SaveInt( stream, this.rewardType );
		Serializer.SaveUInt( stream, this.rewardParam );
		Serializer.SaveByte( stream, this.rewardInfo );
		Serializer.SaveUInt( stream, this.luckyCoin );
		Serializer.SaveUInt( stream, this.cash );
		Serializer.SaveByte( stream, this.treasureKey );
		Serializer.SaveUInt( stream, this.coin );
		// The ushort is written last, and Load reads it last, so it closes the message body.
		Serializer.SaveUShort( stream, this.hp );

	}
	public override void Load( BinaryReader stream )
	{
		if( !this.bSubMessageFlag )
		{
			int iMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if( iMsgID != XXP_LINEPANGPANG_V29_2_GotchaLuckyCoinToC.nMsgID )
				throw new XDRException("XXP_LINEPANGPANG_V29_2_GotchaLuckyCoinToC.Load() - Invalid message identifier");
		}

		// Each Load call consumes exactly the bytes its matching Save call produced. Reading a
		// byte field as a uint, or the reverse, would shift every later field.
		this.errCode	 = Serializer.LoadInt( stream );
		this.rewardType	 = Serializer.LoadInt( stream );
		this.rewardParam	 = Serializer.LoadUInt( stream );
		this.rewardInfo	 = Serializer.LoadByte( stream );
		this.luckyCoin	 = Serializer.LoadUInt( stream );
		this.cash	 = Serializer.LoadUInt( stream );
		this.treasureKey	 = Serializer.LoadByte( stream );
		this.coin	 = Serializer.LoadUInt( stream );
		this.hp	 = Serializer.LoadUShort( stream );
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
