/*
 * Serializes a result message with an error code, a reward type and parameter, unsigned counts for
 * platinum, gold, silver, bronze, cash and coin, and a one-byte treasureKey. GetLength, Save and
 * Load list the ten fields in one fixed order after the optional Int32 ID header, which the
 * sub-message flag suppresses when true.
 */
using System;

public sealed class XXP_LINEPANGPANG_V26_GotchaLuckyBallToC : XDR.IMessage
{
	#region Constants		
	
	public const int nMsgID = 33919722;
	
	#endregion
	
	#region Properties
	
	private bool bSubMessageFlag;			// Submessage flag

	public int errCode;
	public int rewardType;
	public uint rewardParam;
	public uint platinum;
	public uint gold;
	public uint silver;
	public uint bronze;
	public uint cash;
	/// <summary>
	/// The only byte-sized field here, placed between cash and coin in wire order, so the uint
	/// fields on either side of it are not contiguous.
	/// </summary>
	public byte treasureKey;
	public uint coin;
	#endregion
	
	#region Constructors
	
	public XXP_LINEPANGPANG_V26_GotchaLuckyBallToC() : base ()
	{
		// Initialize members
		bSubMessageFlag = false;
	}
	
	#endregion
	
	#region Methods

    public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "XXP_LINEPANGPANG_V26_GotchaLuckyBallToC";
	}
   	
	public override int GetLength()
	{
		int nLength = 0;

		if( bSubMessageFlag == false )
		{
			nLength += XDR.Translator.Serializer.GetIntLength( nMsgID );
		}

		// Sums per-field sizes in Save's order: errCode, rewardType, rewardParam, platinum through
		// bronze, cash, treasureKey, coin.
		nLength += XDR.Translator.Serializer.GetIntLength( errCode );
		nLength += XDR.Translator.Serializer.GetIntLength( rewardType );
		nLength += XDR.Translator.Serializer.GetUIntLength( rewardParam );
		nLength += XDR.Translator.Serializer.GetUIntLength( platinum );
		nLength += XDR.Translator.Serializer.GetUIntLength( gold );
		nLength += XDR.Translator.Serializer.GetUIntLength( silver );
		nLength += XDR.Translator.Serializer.GetUIntLength( bronze );
		nLength += XDR.Translator.Serializer.GetUIntLength( cash );
		nLength += XDR.Translator.Serializer.GetByteLength( treasureKey );
		nLength += XDR.Translator.Serializer.GetUIntLength( coin );
		
		return nLength;
	}
	
	public override void Save( System.IO.BinaryWriter stream )
	{
		if( bSubMessageFlag == false )
		{
			// Written through HostToNetworkOrder so that Load's NetworkToHostOrder recovers the
			// same value; the header is skipped entirely when the flag is true.
			stream.Write( System.Net.IPAddress.HostToNetworkOrder( nMsgID ) );
		}

		XDR.Translator.Serializer.SaveInt( stream, errCode );
		XDR.Translator.Serializer.SaveInt( stream, rewardType );
		XDR.Translator.Serializer.SaveUInt( stream, rewardParam );
		XDR.Translator.Serializer.SaveUInt( stream, platinum );
		XDR.Translator.Serializer.SaveUInt( stream, gold );
		XDR.Translator.Serializer.SaveUInt( stream, silver );
		XDR.Translator.Serializer.SaveUInt( stream, bronze );
		XDR.Translator.Serializer.SaveUInt( stream, cash );
		XDR.Translator.Serializer.SaveByte( stream, treasureKey );
		XDR.Translator.Serializer.SaveUInt( stream, coin );
	}
	
	public override void Load( System.IO.BinaryReader stream )
	{
		if( bSubMessageFlag == false )
		{
			Int32 nMsgID = System.Net.IPAddress.NetworkToHostOrder( stream.ReadInt32() );
			if( nMsgID != XXP_LINEPANGPANG_V26_GotchaLuckyBallToC.nMsgID )
			{
				// Thrown after the four ID bytes are read and before any field is assigned, so the
				// object keeps its previous values.
				throw new XDR.XDRException( "XXP_LINEPANGPANG_V26_GotchaLuckyBallToC.Load() - Invalid message identifier" );
			}
		}

		errCode = XDR.Translator.Serializer.LoadInt( stream );
		rewardType = XDR.Translator.Serializer.LoadInt( stream );
		rewardParam = XDR.Translator.Serializer.LoadUInt( stream );
		platinum = XDR.Translator.Serializer.LoadUInt( stream );
		gold = XDR.Translator.Serializer.LoadUInt( stream );
		silver = XDR.Translator.Serializer.LoadUInt( stream );
		bronze = XDR.Translator.Serializer.LoadUInt( stream );
		cash = XDR.Translator.Serializer.LoadUInt( stream );
		// treasureKey is read as one byte between cash and coin; changing its type means changing
		// GetLength and Save as well.
		treasureKey = XDR.Translator.Serializer.LoadByte( stream );
		coin = XDR.Translator.Serializer.LoadUInt( stream );
	}
	
	public override void SetSubMessageFlag( bool bSubMessageFlag )
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}
	
	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}	

	#endregion
}
