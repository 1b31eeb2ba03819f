using System;
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;


//타임라인 등급이 증가 요청 L->G
public sealed class XXP_LINEPANGPANG_V9_TimeLineLevelUpToS : IMessage
{
	/// <summary>
	/// Identifier checked on Load; this request carries only userNo after it.
	/// </summary>
	public const int nMsgID = 158798218;
	
	
	private bool bSubMessageFlag;
	
	public Int64 userNo;
	
	public XXP_LINEPANGPANG_V9_TimeLineLevelUpToS()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "XXP_LINEPANGPANG_V9_TimeLineLevelUpToS";
	}

	/// <summary>
	/// Without the ID the body is a single Int64, so its size is just the long length.
	/// </summary>
	public override int GetLength()
	{
		int nSum = 0;
		
		// Message ID 정보(메시지 확인용)
		if(!this.bSubMessageFlag) {
			nSum += Serializer.GetIntLength(XXP_LINEPANGPANG_V9_TimeLineLevelUpToS.nMsgID);													// int형의 nMsgID 정보
		}

		nSum += Serializer.GetLongLength(userNo);																							// Int64형의 userNo 정보
		return nSum;
	}

	public override void Save( BinaryWriter stream )
	{
		// Message ID 정보(메시지 확인용)
		if( !this.bSubMessageFlag ) {
			stream.Write(IPAddress.HostToNetworkOrder(XXP_LINEPANGPANG_V9_TimeLineLevelUpToS.nMsgID));										// int형의 nMsgID 정보
		}

		Serializer.SaveLong( stream, this.userNo );																						// Int64형의 userNo 정보
	}

	/// <summary>
	/// With the sub-message flag set, no ID is read and the stream must start at userNo.
	/// </summary>
	public override void Load( BinaryReader stream )
	{
		// Message ID 읽기(메시지 확인용)
		if( !this.bSubMessageFlag ) {
			Int32 nMsgId = IPAddress.NetworkToHostOrder(stream.ReadInt32());																// int형의 nMsgID 정보
			if(nMsgId != XXP_LINEPANGPANG_V9_TimeLineLevelUpToS.nMsgID) {
				throw new XDR.XDRException("XXP_LINEPANGPANG_V9_TimeLineLevelUpToS.Load() - Invalid message identifier");
			}
		}

		this.userNo					= Serializer.LoadLong( stream );																	// Int64형의 userNo 정보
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
//타임라인 등급이 증가 결과 G->L
public sealed class XXP_LINEPANGPANG_V9_TimeLineLevelUpToC : IMessage
{
	/// <summary>
	/// Response ID; a wrong value at the head of the stream makes Load throw.
	/// </summary>
	public const int nMsgID = 456986;
	
	
	private bool bSubMessageFlag;
	
	public Int32 errCode;
	
	public UInt32 earnCoin;
	
	public UInt32 coin;
	
	public XXP_LINEPANGPANG_V9_TimeLineLevelUpToC()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "XXP_LINEPANGPANG_V9_TimeLineLevelUpToC";
	}

	/// <summary>
	/// The size is the optional ID plus errCode, earnCoin and coin; it must match what Save writes.
	/// </summary>
	public override int GetLength()
	{
		int nSum = 0;
		
		// Message ID 정보(메시지 확인용)
		if(!this.bSubMessageFlag) {
			nSum += Serializer.GetIntLength(XXP_LINEPANGPANG_V9_TimeLineLevelUpToC.nMsgID);													// int형의 nMsgID 정보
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
			stream.Write(IPAddress.HostToNetworkOrder(XXP_LINEPANGPANG_V9_TimeLineLevelUpToC.nMsgID));										// int형의 nMsgID 정보
		}

		Serializer.SaveInt( stream, this.errCode );																						// Int32형의 errCode 정보
		Serializer.SaveUInt( stream, this.earnCoin );																						// UInt32형의 earnCoin 정보
		Serializer.SaveUInt( stream, this.coin );																							// UInt32형의 coin 정보
	}

	/// <summary>
	/// Reads errCode, earnCoin and coin in Save's order; there is no friendIndex in this response.
	/// </summary>
	public override void Load( BinaryReader stream )
	{
		// Message ID 읽기(메시지 확인용)
		if( !this.bSubMessageFlag ) {
			Int32 nMsgId = IPAddress.NetworkToHostOrder(stream.ReadInt32());																// int형의 nMsgID 정보
			if(nMsgId != XXP_LINEPANGPANG_V9_TimeLineLevelUpToC.nMsgID) {
				throw new XDR.XDRException("XXP_LINEPANGPANG_V9_TimeLineLevelUpToC.Load() - Invalid message identifier");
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
