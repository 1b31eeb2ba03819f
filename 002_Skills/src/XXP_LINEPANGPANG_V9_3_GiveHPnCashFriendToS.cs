using System;
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;


// 하트와 현금선물 보내기 요청 L->G
public sealed class XXP_LINEPANGPANG_V9_3_GiveHPnCashFriendToS : IMessage
{
	/// <summary>
	/// Same body as the give-heart request; this ID alone marks the request that also sends cash.
	/// </summary>
	public const int nMsgID = 118758010;
	
	
	private bool bSubMessageFlag;
	
	public Int64 userNo;
	
	public Int32 friendIndex;
	
	public Int64 friendUserNo;
	
	public XXP_LINEPANGPANG_V9_3_GiveHPnCashFriendToS()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "XXP_LINEPANGPANG_V9_3_GiveHPnCashFriendToS";
	}

	/// <summary>
	/// Optional ID plus Int64, Int32 and Int64, in the same order Save writes them.
	/// </summary>
	public override int GetLength()
	{
		int nSum = 0;
		
		// Message ID 정보(메시지 확인용)
		if(!this.bSubMessageFlag) {
			nSum += Serializer.GetIntLength(XXP_LINEPANGPANG_V9_3_GiveHPnCashFriendToS.nMsgID);												// int형의 nMsgID 정보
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
			stream.Write(IPAddress.HostToNetworkOrder(XXP_LINEPANGPANG_V9_3_GiveHPnCashFriendToS.nMsgID));									// int형의 nMsgID 정보
		}

		Serializer.SaveLong( stream, this.userNo );																						// Int64형의 userNo 정보
		Serializer.SaveInt( stream, this.friendIndex );																					// Int32형의 friendIndex 정보
		Serializer.SaveLong( stream, this.friendUserNo );																					// Int64형의 friendUserNo 정보
	}

	/// <summary>
	/// friendIndex is read as Int32 between the two Int64 fields, the same as Save.
	/// </summary>
	public override void Load( BinaryReader stream )
	{
		// Message ID 읽기(메시지 확인용)
		if( !this.bSubMessageFlag ) {
			Int32 nMsgId = IPAddress.NetworkToHostOrder(stream.ReadInt32());																// int형의 nMsgID 정보
			if(nMsgId != XXP_LINEPANGPANG_V9_3_GiveHPnCashFriendToS.nMsgID) {
				throw new XDR.XDRException("XXP_LINEPANGPANG_V9_3_GiveHPnCashFriendToS.Load() - Invalid message identifier");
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
