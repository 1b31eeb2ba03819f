using System;
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;


//친구초대 요청 L->G
public sealed class XXP_LINEPANGPANG_V9_3_InviteFriendToS : IMessage
{
	/// <summary>
	/// Identifier checked on Load; a stream holding another message throws here instead of being
	/// misread.
	/// </summary>
	public const int nMsgID = 218411402;
	
	
	private bool bSubMessageFlag;
	
	public Int64 userNo;
	
	public Int64 friendUserNo;
	
	public UInt32 friendIndex;
	
	public XXP_LINEPANGPANG_V9_3_InviteFriendToS()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "XXP_LINEPANGPANG_V9_3_InviteFriendToS";
	}

	/// <summary>
	/// The sum covers the optional ID, then two Int64 and one UInt32 in wire order; a new field
	/// needs a matching term here, in Save and in Load.
	/// </summary>
	public override int GetLength()
	{
		int nSum = 0;
		
		// Message ID 정보(메시지 확인용)
		if(!this.bSubMessageFlag) {
			nSum += Serializer.GetIntLength(XXP_LINEPANGPANG_V9_3_InviteFriendToS.nMsgID);													// int형의 nMsgID 정보
		}

		nSum += Serializer.GetLongLength(userNo);																							// Int64형의 userNo 정보
		nSum += Serializer.GetLongLength(friendUserNo);																						// Int64형의 friendUserNo 정보
		nSum += Serializer.GetUIntLength(friendIndex);																						// UInt32형의 friendIndex 정보
		return nSum;
	}

	/// <summary>
	/// The ID goes out in network byte order via HostToNetworkOrder, so a little-endian device
	/// still writes it big-endian; the fields go through Serializer.
	/// </summary>
	public override void Save( BinaryWriter stream )
	{
		// Message ID 정보(메시지 확인용)
		if( !this.bSubMessageFlag ) {
			stream.Write(IPAddress.HostToNetworkOrder(XXP_LINEPANGPANG_V9_3_InviteFriendToS.nMsgID));										// int형의 nMsgID 정보
		}

		Serializer.SaveLong( stream, this.userNo );																						// Int64형의 userNo 정보
		Serializer.SaveLong( stream, this.friendUserNo );																					// Int64형의 friendUserNo 정보
		Serializer.SaveUInt( stream, this.friendIndex );																					// UInt32형의 friendIndex 정보
	}

	/// <summary>
	/// The ID is turned back with NetworkToHostOrder before comparing; comparing the raw Int32
	/// would fail on little-endian hosts.
	/// </summary>
	public override void Load( BinaryReader stream )
	{
		// Message ID 읽기(메시지 확인용)
		if( !this.bSubMessageFlag ) {
			Int32 nMsgId = IPAddress.NetworkToHostOrder(stream.ReadInt32());																// int형의 nMsgID 정보
			if(nMsgId != XXP_LINEPANGPANG_V9_3_InviteFriendToS.nMsgID) {
				throw new XDR.XDRException("XXP_LINEPANGPANG_V9_3_InviteFriendToS.Load() - Invalid message identifier");
			}
		}

		// Order must stay userNo, friendUserNo, friendIndex, the same as Save, since the stream
		// has no field tags.
		this.userNo					= Serializer.LoadLong( stream );																	// Int64형의 userNo 정보
		this.friendUserNo			= Serializer.LoadLong( stream );																	// Int64형의 friendUserNo 정보
		this.friendIndex			= Serializer.LoadUInt( stream );																	// UInt32형의 friendIndex 정보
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
//친구초대 처리 결과 G->L
public sealed class XXP_LINEPANGPANG_V9_3_InviteFriendToC : IMessage
{
	/// <summary>
	/// Response ID; it must differ from every other message ID read from the same stream.
	/// </summary>
	public const int nMsgID = 13200538;
	
	
	private bool bSubMessageFlag;
	
	public Int32 errCode;
	
	public UInt32 friendIndex;
	
	public UInt16 hp;
	
	public Byte treasureKeyCount;
	
	public UInt32 earnCoin;
	
	public UInt32 coin;
	
	public XXP_LINEPANGPANG_V9_3_InviteFriendToC()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "XXP_LINEPANGPANG_V9_3_InviteFriendToC";
	}

	/// <summary>
	/// Fields have mixed widths (Int32, UInt32, UInt16, Byte); each term must use the Serializer
	/// call for its own type, or the size is wrong.
	/// </summary>
	public override int GetLength()
	{
		int nSum = 0;
		
		// Message ID 정보(메시지 확인용)
		if(!this.bSubMessageFlag) {
			nSum += Serializer.GetIntLength(XXP_LINEPANGPANG_V9_3_InviteFriendToC.nMsgID);													// int형의 nMsgID 정보
		}

		nSum += Serializer.GetIntLength(errCode);																							// Int32형의 errCode 정보
		nSum += Serializer.GetUIntLength(friendIndex);																						// UInt32형의 friendIndex 정보
		nSum += Serializer.GetUShortLength(hp);																								// UInt16형의 hp 정보
		nSum += Serializer.GetByteLength(treasureKeyCount);																					// Byte형의 treasureKeyCount 정보
		nSum += Serializer.GetUIntLength(earnCoin);																							// UInt32형의 earnCoin 정보
		nSum += Serializer.GetUIntLength(coin);																								// UInt32형의 coin 정보
		return nSum;
	}
	
	public override void Save( BinaryWriter stream )
	{
		// Message ID 정보(메시지 확인용)
		if( !this.bSubMessageFlag ) {
			stream.Write(IPAddress.HostToNetworkOrder(XXP_LINEPANGPANG_V9_3_InviteFriendToC.nMsgID));										// int형의 nMsgID 정보
		}

		Serializer.SaveInt( stream, this.errCode );																						// Int32형의 errCode 정보
		Serializer.SaveUInt( stream, this.friendIndex );																					// UInt32형의 friendIndex 정보
		Serializer.SaveUShort( stream, this.hp );																							// UInt16형의 hp 정보
		Serializer.SaveByte( stream, this.treasureKeyCount );																				// Byte형의 treasureKeyCount 정보
		Serializer.SaveUInt( stream, this.earnCoin );																						// UInt32형의 earnCoin 정보
		Serializer.SaveUInt( stream, this.coin );																							// UInt32형의 coin 정보
	}

	/// <summary>
	/// The load order errCode, friendIndex, hp, treasureKeyCount, earnCoin, coin must mirror Save
	/// exactly.
	/// </summary>
	public override void Load( BinaryReader stream )
	{
		// Message ID 읽기(메시지 확인용)
		if( !this.bSubMessageFlag ) {
			Int32 nMsgId = IPAddress.NetworkToHostOrder(stream.ReadInt32());																// int형의 nMsgID 정보
			if(nMsgId != XXP_LINEPANGPANG_V9_3_InviteFriendToC.nMsgID) {
				throw new XDR.XDRException("XXP_LINEPANGPANG_V9_3_InviteFriendToC.Load() - Invalid message identifier");
			}
		}

		this.errCode				= Serializer.LoadInt( stream );																	// Int32형의 errCode 정보
		this.friendIndex			= Serializer.LoadUInt( stream );																	// UInt32형의 friendIndex 정보
		// hp is UInt16 and treasureKeyCount a single Byte here; changing a type on one side only
		// shifts every later field.
		this.hp						= Serializer.LoadUShort( stream );																	// UInt16형의 hp 정보
		this.treasureKeyCount		= Serializer.LoadByte( stream );																	// Byte형의 treasureKeyCount 정보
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
