/*
 * Holds the monster-strike event main-screen reply and serializes it. The reply carries an error
 * code, the start and end month and day as single bytes, two four-slot flag arrays, and a UTF-8
 * URL string. The optional leading message ID follows the same sub-message rule as the sibling
 * messages. Save and Load process the fields in one fixed order.
 */
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;

public sealed class XXP_LINEPANGPANG_V28_MonsterStrikeEventMainToC : IMessage
{

	public const int	nMsgID = 195834266;
	private bool		bSubMessageFlag;
	
	public int	errCode;

	public byte	startMon;

	public byte	startDay;

	public byte	endMon;

	public byte	endDay;

	/// <summary>
	/// Both flag arrays are created with four slots by their field initializers. The arrays are
	/// given to the Serializer calls as whole objects, so their length shapes what is written.
	/// </summary>
	public bool[]	isOwned = new bool[4];

	public bool[]	isRewarded = new bool[4];

	public string	twitterURL;


	public XXP_LINEPANGPANG_V28_MonsterStrikeEventMainToC( )
	{
		this.bSubMessageFlag = false;
	}
	public override int GetID( )
	{
		return nMsgID;
	}
	public override string GetName( )
	{
		return "XXP_LINEPANGPANG_V28_MonsterStrikeEventMainToC";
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
		iLength += Serializer.GetBooleanLength( this.isOwned );
		iLength += Serializer.GetBooleanLength( this.isRewarded );
		// The string's length depends on its UTF-8 encoding, and Save and Load must name the same
		// encoding for the byte count to agree.
		iLength += Serializer.GetStringLength( this.twitterURL, "utf-8" );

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
		Serializer.SaveBoolean( stream, this.isOwned );
		Serializer.SaveBoolean( stream, this.isRewarded );
		Serializer.SaveString( stream, this.twitterURL, "utf-8" );

	}
	public override void Load( BinaryReader stream )
	{
		if( !this.bSubMessageFlag )
		{
			int iMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if( iMsgID != XXP_LINEPANGPANG_V28_MonsterStrikeEventMainToC.nMsgID )
				throw new XDRException("XXP_LINEPANGPANG_V28_MonsterStrikeEventMainToC.Load() - Invalid message identifier");
		}

		this.errCode	 = Serializer.LoadInt( stream );
		this.startMon	 = Serializer.LoadByte( stream );
		this.startDay	 = Serializer.LoadByte( stream );
		this.endMon	 = Serializer.LoadByte( stream );
		this.endDay	 = Serializer.LoadByte( stream );
		// The flag arrays are handed to LoadBoolean instead of being reassigned. Whatever fills
		// them works on the array instances created at construction, so those fields should not be
		// replaced with null or with arrays of another size before Load.
		Serializer.LoadBoolean( stream, this.isOwned );
		Serializer.LoadBoolean( stream, this.isRewarded );
		this.twitterURL	 = Serializer.LoadString( stream, "utf-8" );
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
