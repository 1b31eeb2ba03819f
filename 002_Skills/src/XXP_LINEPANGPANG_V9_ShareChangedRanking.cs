using System;
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;


//바뀐 랭킹 공유하기 요청 L->G
public sealed class XXP_LINEPANGPANG_V9_ShareChangedRankingToS : IMessage
{
	/// <summary>
	/// Identifier checked on Load; the body has the same two Int64 fields as the new-record
	/// request.
	/// </summary>
	public const int nMsgID = 189327290;
	
	
	private bool bSubMessageFlag;
	
	public Int64 userNo;
	
	public Int64 friendUserNo;
	
	public XXP_LINEPANGPANG_V9_ShareChangedRankingToS()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "XXP_LINEPANGPANG_V9_ShareChangedRankingToS";
	}

	/// <summary>
	/// Same size as the new-record request; only the ID differs on the wire.
	/// </summary>
	public override int GetLength()
	{
		int nSum = 0;
		
		// Message ID 정보(메시지 확인용)
		if(!this.bSubMessageFlag) {
			nSum += Serializer.GetIntLength(XXP_LINEPANGPANG_V9_ShareChangedRankingToS.nMsgID);												// int형의 nMsgID 정보
		}

		nSum += Serializer.GetLongLength(userNo);																							// Int64형의 userNo 정보
		nSum += Serializer.GetLongLength(friendUserNo);																						// Int64형의 friendUserNo 정보
		return nSum;
	}

	public override void Save( BinaryWriter stream )
	{
		// Message ID 정보(메시지 확인용)
		if( !this.bSubMessageFlag ) {
			stream.Write(IPAddress.HostToNetworkOrder(XXP_LINEPANGPANG_V9_ShareChangedRankingToS.nMsgID));									// int형의 nMsgID 정보
		}

		Serializer.SaveLong( stream, this.userNo );																						// Int64형의 userNo 정보
		Serializer.SaveLong( stream, this.friendUserNo );																					// Int64형의 friendUserNo 정보
	}

	/// <summary>
	/// userNo then friendUserNo; keep this order equal to Save.
	/// </summary>
	public override void Load( BinaryReader stream )
	{
		// Message ID 읽기(메시지 확인용)
		if( !this.bSubMessageFlag ) {
			Int32 nMsgId = IPAddress.NetworkToHostOrder(stream.ReadInt32());																// int형의 nMsgID 정보
			if(nMsgId != XXP_LINEPANGPANG_V9_ShareChangedRankingToS.nMsgID) {
				throw new XDR.XDRException("XXP_LINEPANGPANG_V9_ShareChangedRankingToS.Load() - Invalid message identifier");
			}
		}

		this.userNo					= Serializer.LoadLong( stream );																	// Int64형의 userNo 정보
		this.friendUserNo			= Serializer.LoadLong( stream );																	// Int64형의 friendUserNo 정보
		return;
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}
	
	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}
}
//바뀐 랭킹 공유하기 결과 G->L
public sealed class XXP_LINEPANGPANG_V9_ShareChangedRankingToC : IMessage
{
	/// <summary>
	/// Response ID checked on Load; a wrong value throws XDRException.
	/// </summary>
	public const int nMsgID = 14774154;
	
	
	private bool bSubMessageFlag;
	
	public Int32 errCode;
	
	public UInt32 earnCoin;
	
	public UInt32 coin;
	
	public XXP_LINEPANGPANG_V9_ShareChangedRankingToC()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "XXP_LINEPANGPANG_V9_ShareChangedRankingToC";
	}

	/// <summary>
	/// The sum covers the optional ID plus errCode, earnCoin and coin; keep it equal to Save's byte
	/// count.
	/// </summary>
	public override int GetLength()
	{
		int nSum = 0;
		
		// Message ID 정보(메시지 확인용)
		if(!this.bSubMessageFlag) {
			nSum += Serializer.GetIntLength(XXP_LINEPANGPANG_V9_ShareChangedRankingToC.nMsgID);												// int형의 nMsgID 정보
		}

		nSum += Serializer.GetIntLength(errCode);																							// Int32형의 errCode 정보
		nSum += Serializer.GetUIntLength(earnCoin);																							// UInt32형의 earnCoin 정보
		nSum += Serializer.GetUIntLength(coin);																								// UInt32형의 coin 정보
		return nSum;
	}

	
	public override void Save( BinaryWriter stream )
	{
		// Message ID 정보(메시지 확인용)
		if( !this.bSubMessageFlag ) {
			stream.Write(IPAddress.HostToNetworkOrder(XXP_LINEPANGPANG_V9_ShareChangedRankingToC.nMsgID));									// int형의 nMsgID 정보
		}

		Serializer.SaveInt( stream, this.errCode );																						// Int32형의 errCode 정보
		Serializer.SaveUInt( stream, this.earnCoin );																						// UInt32형의 earnCoin 정보
		Serializer.SaveUInt( stream, this.coin );																							// UInt32형의 coin 정보
	}

	/// <summary>
	/// Load mirrors Save: errCode, earnCoin, coin after the ID check.
	/// </summary>
	public override void Load( BinaryReader stream )
	{
		// Message ID 읽기(메시지 확인용)
		if( !this.bSubMessageFlag ) {
			Int32 nMsgId = IPAddress.NetworkToHostOrder(stream.ReadInt32());																// int형의 nMsgID 정보
			if(nMsgId != XXP_LINEPANGPANG_V9_ShareChangedRankingToC.nMsgID) {
				throw new XDR.XDRException("XXP_LINEPANGPANG_V9_ShareChangedRankingToC.Load() - Invalid message identifier");
			}
		}

		this.errCode				= Serializer.LoadInt( stream );																	// Int32형의 errCode 정보
		this.earnCoin				= Serializer.LoadUInt( stream );																	// UInt32형의 earnCoin 정보
		this.coin					= Serializer.LoadUInt( stream );																	// UInt32형의 coin 정보
		return;
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}
	
	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}
}
