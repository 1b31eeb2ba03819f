using System;
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;


//하트 요청 보내기 요청 L->G
public sealed class XXP_LINEPANGPANG_V9_ReqHPFriendToS : IMessage
{
	/// <summary>
	/// Same layout as the give-heart request but its own ID, so the receiver tells the two apart
	/// only by this value.
	/// </summary>
	public const int nMsgID = 154238218;
	
	
	private bool bSubMessageFlag;
	
	public Int64 userNo;
	
	public Int32 friendIndex;
	
	public Int64 friendUserNo;
	
	public XXP_LINEPANGPANG_V9_ReqHPFriendToS()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "XXP_LINEPANGPANG_V9_ReqHPFriendToS";
	}

	/// <summary>
	/// The length covers the optional ID, then Int64, Int32 and Int64; it must track Save when
	/// fields change.
	/// </summary>
	public override int GetLength()
	{
		int nSum = 0;
		
		// Message ID 정보(메시지 확인용)
		if(!this.bSubMessageFlag) {
			nSum += Serializer.GetIntLength(XXP_LINEPANGPANG_V9_ReqHPFriendToS.nMsgID);														// int형의 nMsgID 정보
		}

		nSum += Serializer.GetLongLength(userNo);																							// Int64형의 userNo 정보
		nSum += Serializer.GetIntLength(friendIndex);																						// Int32형의 friendIndex 정보
		nSum += Serializer.GetLongLength(friendUserNo);																						// Int64형의 friendUserNo 정보
		return nSum;
	}

	public override void Save( BinaryWriter stream )
	{
		// Message ID 정보(메시지 확인용)
		if( !this.bSubMessageFlag ) {
			stream.Write(IPAddress.HostToNetworkOrder(XXP_LINEPANGPANG_V9_ReqHPFriendToS.nMsgID));											// int형의 nMsgID 정보
		}

		Serializer.SaveLong( stream, this.userNo );																						// Int64형의 userNo 정보
		Serializer.SaveInt( stream, this.friendIndex );																					// Int32형의 friendIndex 정보
		Serializer.SaveLong( stream, this.friendUserNo );																					// Int64형의 friendUserNo 정보
	}

	/// <summary>
	/// Fields are read in save order; an extra or missing read misaligns the whole stream.
	/// </summary>
	public override void Load( BinaryReader stream )
	{
		// Message ID 읽기(메시지 확인용)
		if( !this.bSubMessageFlag ) {
			Int32 nMsgId = IPAddress.NetworkToHostOrder(stream.ReadInt32());																// int형의 nMsgID 정보
			if(nMsgId != XXP_LINEPANGPANG_V9_ReqHPFriendToS.nMsgID) {
				throw new XDR.XDRException("XXP_LINEPANGPANG_V9_ReqHPFriendToS.Load() - Invalid message identifier");
			}
		}

		this.userNo					= Serializer.LoadLong( stream );																	// Int64형의 userNo 정보
		this.friendIndex			= Serializer.LoadInt( stream );																	// Int32형의 friendIndex 정보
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
//하트 요청 보내기 응답 G->L
public sealed class XXP_LINEPANGPANG_V9_ReqHPFriendToC : IMessage
{
	/// <summary>
	/// Response ID; its body has the same layout as the give-heart response, so only this value
	/// separates them.
	/// </summary>
	public const int nMsgID = 16485386;
	
	
	private bool bSubMessageFlag;
	
	public Int32 errCode;
	
	public Int32 friendIndex;
	
	public UInt32 earnCoin;
	
	public UInt32 coin;
	
	public XXP_LINEPANGPANG_V9_ReqHPFriendToC()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "XXP_LINEPANGPANG_V9_ReqHPFriendToC";
	}

	/// <summary>
	/// The sum covers the optional ID plus errCode, friendIndex, earnCoin and coin, in wire order.
	/// </summary>
	public override int GetLength()
	{
		int nSum = 0;
		
		// Message ID 정보(메시지 확인용)
		if(!this.bSubMessageFlag) {
			nSum += Serializer.GetIntLength(XXP_LINEPANGPANG_V9_ReqHPFriendToC.nMsgID);														// int형의 nMsgID 정보
		}

		nSum += Serializer.GetIntLength(errCode);																							// Int32형의 errCode 정보
		nSum += Serializer.GetIntLength(friendIndex);																						// Int32형의 friendIndex 정보
		nSum += Serializer.GetUIntLength(earnCoin);																							// UInt32형의 earnCoin 정보
		nSum += Serializer.GetUIntLength(coin);																								// UInt32형의 coin 정보
		return nSum;
	}

	public override void Save( BinaryWriter stream )
	{
		// Message ID 정보(메시지 확인용)
		if( !this.bSubMessageFlag ) {
			stream.Write(IPAddress.HostToNetworkOrder(XXP_LINEPANGPANG_V9_ReqHPFriendToC.nMsgID));											// int형의 nMsgID 정보
		}

		Serializer.SaveInt( stream, this.errCode );																						// Int32형의 errCode 정보
		Serializer.SaveInt( stream, this.friendIndex );																					// Int32형의 friendIndex 정보
		Serializer.SaveUInt( stream, this.earnCoin );																						// UInt32형의 earnCoin 정보
		Serializer.SaveUInt( stream, this.coin );																							// UInt32형의 coin 정보
	}

	/// <summary>
	/// A wrong ID throws before any field is read; otherwise four fields are read in Save's order.
	/// </summary>
	public override void Load( BinaryReader stream )
	{
		// Message ID 읽기(메시지 확인용)
		if( !this.bSubMessageFlag ) {
			Int32 nMsgId = IPAddress.NetworkToHostOrder(stream.ReadInt32());																// int형의 nMsgID 정보
			if(nMsgId != XXP_LINEPANGPANG_V9_ReqHPFriendToC.nMsgID) {
				throw new XDR.XDRException("XXP_LINEPANGPANG_V9_ReqHPFriendToC.Load() - Invalid message identifier");
			}
		}

		this.errCode				= Serializer.LoadInt( stream );																	// Int32형의 errCode 정보
		this.friendIndex			= Serializer.LoadInt( stream );																	// Int32형의 friendIndex 정보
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
