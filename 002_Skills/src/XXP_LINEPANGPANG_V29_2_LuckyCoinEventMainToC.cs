/*
 * Holds the lucky-coin event main-screen reply and serializes it. The reply carries an error code
 * and the event's start and end month and day as bytes. It also carries an exchange-day flag, four
 * box prices and the user's lucky-coin count. The eleven fields go out and come back in one fixed
 * order after an optional big-endian message ID. Load refuses a mismatched ID with XDRException.
 */
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;

public sealed class XXP_LINEPANGPANG_V29_2_LuckyCoinEventMainToC : IMessage
{

	public const int	nMsgID = 99184234;
	private bool		bSubMessageFlag;
	
	public int	errCode;

	public byte	startMon;

	public byte	startDay;

	public byte	endMon;

	public byte	endDay;

	/// <summary>
	/// One boolean, placed between the date bytes and the prices in all three methods.
	/// </summary>
	public bool	isExchangeDay;

			/// <summary>
			/// 교환시에만 사용
			/// </summary>
	public uint	goldBoxPrice;

	/// <summary>
	/// Each box price is an unsigned 32-bit value. The four prices always travel in the order gold,
	/// silver, bronze, happy, with the lucky-coin count after them.
	/// </summary>
	public uint	silverBoxPrice;

	public uint	bronzeBoxPrice;

	public uint	happyBoxPrice;

	public uint	luckyCoin;


	public XXP_LINEPANGPANG_V29_2_LuckyCoinEventMainToC( )
	{
		this.bSubMessageFlag = false;
	}
	public override int GetID( )
	{
		return nMsgID;
	}
	public override string GetName( )
	{
		return "XXP_LINEPANGPANG_V29_2_LuckyCoinEventMainToC";
	}
	public override int GetLength( )
	{
		int iLength = 0;
		if( !this.bSubMessageFlag )
			iLength += Serializer.GetIntLength( nMsgID );
		iLength += Serializer.GetIntLength( this.errCode );
		iLength += Serializer.GetByteLength( this.startMon );
		iLength += Serializer.GetByteLength( this.startDay );
		iLength += Serializer.GetByteLength( this.endMon );
		iLength += Serializer.GetByteLength( this.endDay );
		iLength += Serializer.GetBooleanLength( this.isExchangeDay );
		iLength += Serializer.GetUIntLength( this.goldBoxPrice );
		iLength += Serializer.GetUIntLength( this.silverBoxPrice );
		iLength += Serializer.GetUIntLength( this.bronzeBoxPrice );
		iLength += Serializer.GetUIntLength( this.happyBoxPrice );
		iLength += Serializer.GetUIntLength( this.luckyCoin );

		return iLength;
	}
	public override void Save( BinaryWriter stream )
	{
		if( !this.bSubMessageFlag )
			stream.Write( IPAddress.HostToNetworkOrder( nMsgID ));
		Serializer.SaveInt( stream, this.errCode );
		Serializer.SaveByte( stream, this.startMon );
		Serializer.SaveByte( stream, this.startDay );
		Serializer.SaveByte( stream, this.endMon );
		Serializer.SaveByte( stream, this.endDay );
		Serializer.SaveBoolean( stream, this.isExchangeDay );
		Serializer.SaveUInt( stream, this.goldBoxPrice );
		Serializer.SaveUInt( stream, this.silverBoxPrice );
		Serializer.SaveUInt( stream, this.bronzeBoxPrice );
		Serializer.SaveUInt( stream, this.happyBoxPrice );
		Serializer.SaveUInt( stream, this.luckyCoin );

	}
	public override void Load( BinaryReader stream )
	{
		if( !this.bSubMessageFlag )
		{
			int iMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if( iMsgID != XXP_LINEPANGPANG_V29_2_LuckyCoinEventMainToC.nMsgID )
				throw new XDRException("XXP_LINEPANGPANG_V29_2_LuckyCoinEventMainToC.Load() - Invalid message identifier");
		}

		this.errCode	 = Serializer.LoadInt( stream );
		this.startMon	 = Serializer.LoadByte( stream );
		this.startDay	 = Serializer.LoadByte( stream );
		this.endMon	 = Serializer.LoadByte( stream );
		this.endDay	 = Serializer.LoadByte( stream );
		// The flag is read before the prices, matching the write order, and the prices are read
		// whether or not the flag is true.
		this.isExchangeDay	 = Serializer.LoadBoolean( stream );
		this.goldBoxPrice	 = Serializer.LoadUInt( stream );
		this.silverBoxPrice	 = Serializer.LoadUInt( stream );
		this.bronzeBoxPrice	 = Serializer.LoadUInt( stream );
		this.happyBoxPrice	 = Serializer.LoadUInt( stream );
		this.luckyCoin	 = Serializer.LoadUInt( stream );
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
