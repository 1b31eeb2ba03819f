using System;
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;


//간단모드 신기록을 알림 L->G
public sealed class XXP_LINEPANGPANG_V9_TimeLineNewRecordToS : IMessage
{
	/// <summary>
	/// Identifier checked on Load; the body is userNo then friendUserNo.
	/// </summary>
	public const int nMsgID = 247656298;
	
	
	private bool bSubMessageFlag;
	
	public Int64 userNo;
	
	public Int64 friendUserNo;
	
	public XXP_LINEPANGPANG_V9_TimeLineNewRecordToS()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "XXP_LINEPANGPANG_V9_TimeLineNewRecordToS";
	}

	/// <summary>
	/// Two Int64 fields follow the optional ID; swapping their order in Save or Load swaps the two
	/// user numbers silently.
	/// </summary>
	public override int GetLength()
	{
		int nSum = 0;
		
		// Message ID 정보(메시지 확인용)
		if(!this.bSubMessageFlag) {
			nSum += Serializer.GetIntLength(XXP_LINEPANGPANG_V9_TimeLineNewRecordToS.nMsgID);												// int형의 nMsgID 정보
		}

		nSum += Serializer.GetLongLength(userNo);																							// Int64형의 userNo 정보
		nSum += Serializer.GetLongLength(friendUserNo);																						// Int64형의 friendUserNo 정보
		return nSum;
	}

	public override void Save( BinaryWriter stream )
	{
		// Message ID 정보(메시지 확인용)
		if( !this.bSubMessageFlag ) {
			stream.Write(IPAddress.HostToNetworkOrder(XXP_LINEPANGPANG_V9_TimeLineNewRecordToS.nMsgID));									// int형의 nMsgID 정보
		}

		Serializer.SaveLong( stream, this.userNo );																						// Int64형의 userNo 정보
		Serializer.SaveLong( stream, this.friendUserNo );																					// Int64형의 friendUserNo 정보
	}

	/// <summary>
	/// userNo is read before friendUserNo, as Save writes them; both are Int64, so a swap would not
	/// fail.
	/// </summary>
	public override void Load( BinaryReader stream )
	{
		// Message ID 읽기(메시지 확인용)
		if( !this.bSubMessageFlag ) {
			Int32 nMsgId = IPAddress.NetworkToHostOrder(stream.ReadInt32());																// int형의 nMsgID 정보
			if(nMsgId != XXP_LINEPANGPANG_V9_TimeLineNewRecordToS.nMsgID) {
				throw new XDR.XDRException("XXP_LINEPANGPANG_V9_TimeLineNewRecordToS.Load() - Invalid message identifier");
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
//간단모드 신기록을 알림 결과 G->L
public sealed class XXP_LINEPANGPANG_V9_TimeLineNewRecordToC : IMessage
{
	/// <summary>
	/// Response ID; the body layout matches the level-up and ranking responses, so only this ID
	/// tells them apart.
	/// </summary>
	public const int nMsgID = 123242410;
	
	
	private bool bSubMessageFlag;
	
	public Int32 errCode;
	
	public UInt32 earnCoin;
	
	public UInt32 coin;
	
	public XXP_LINEPANGPANG_V9_TimeLineNewRecordToC()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "XXP_LINEPANGPANG_V9_TimeLineNewRecordToC";
	}

	/// <summary>
	/// The size is the optional ID plus one Int32 and two UInt32.
	/// </summary>
	public override int GetLength()
	{
		int nSum = 0;
		
		// Message ID 정보(메시지 확인용)
		if(!this.bSubMessageFlag) {
			nSum += Serializer.GetIntLength(XXP_LINEPANGPANG_V9_TimeLineNewRecordToC.nMsgID);												// int형의 nMsgID 정보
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
			stream.Write(IPAddress.HostToNetworkOrder(XXP_LINEPANGPANG_V9_TimeLineNewRecordToC.nMsgID));									// int형의 nMsgID 정보
		}

		Serializer.SaveInt( stream, this.errCode );																						// Int32형의 errCode 정보
		Serializer.SaveUInt( stream, this.earnCoin );																						// UInt32형의 earnCoin 정보
		Serializer.SaveUInt( stream, this.coin );																							// UInt32형의 coin 정보
	}

	/// <summary>
	/// A mismatched ID throws; fields are read errCode, earnCoin, coin.
	/// </summary>
	public override void Load( BinaryReader stream )
	{
		// Message ID 읽기(메시지 확인용)
		if( !this.bSubMessageFlag ) {
			Int32 nMsgId = IPAddress.NetworkToHostOrder(stream.ReadInt32());																// int형의 nMsgID 정보
			if(nMsgId != XXP_LINEPANGPANG_V9_TimeLineNewRecordToC.nMsgID) {
				throw new XDR.XDRException("XXP_LINEPANGPANG_V9_TimeLineNewRecordToC.Load() - Invalid message identifier");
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
