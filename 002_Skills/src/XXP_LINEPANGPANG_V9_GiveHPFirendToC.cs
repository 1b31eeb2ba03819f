using System;
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;


// 하트 보내기 응답 G->L
public sealed class XXP_LINEPANGPANG_V9_GiveHPFirendToC : IMessage
{
	/// <summary>
	/// Response ID checked on Load; a mismatch throws XDRException and leaves the fields untouched.
	/// </summary>
	public const int nMsgID = 117241258;
	
	
	private bool bSubMessageFlag;
	
	public Int32 errCode;
	
	public Int32 friendIndex;
	
	public UInt32 earnCoin;
	
	public UInt32 coin;
	
	public XXP_LINEPANGPANG_V9_GiveHPFirendToC()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "XXP_LINEPANGPANG_V9_GiveHPFirendToC";
	}

	/// <summary>
	/// Four fixed fields after the optional ID; earnCoin and coin are unsigned, so they cannot
	/// carry negative values.
	/// </summary>
	public override int GetLength()
	{
		int nSum = 0;
		
		// Message ID 정보(메시지 확인용)
		if(!this.bSubMessageFlag) {
			nSum += Serializer.GetIntLength(XXP_LINEPANGPANG_V9_GiveHPFirendToC.nMsgID);													// int형의 nMsgID 정보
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
			stream.Write(IPAddress.HostToNetworkOrder(XXP_LINEPANGPANG_V9_GiveHPFirendToC.nMsgID));										// int형의 nMsgID 정보
		}

		Serializer.SaveInt( stream, this.errCode );																						// Int32형의 errCode 정보
		Serializer.SaveInt( stream, this.friendIndex );																					// Int32형의 friendIndex 정보
		Serializer.SaveUInt( stream, this.earnCoin );																						// UInt32형의 earnCoin 정보
		Serializer.SaveUInt( stream, this.coin );																							// UInt32형의 coin 정보
	}

	/// <summary>
	/// errCode is read first, then friendIndex, earnCoin and coin, as Save writes them.
	/// </summary>
	public override void Load( BinaryReader stream )
	{
		// Message ID 읽기(메시지 확인용)
		if( !this.bSubMessageFlag ) {
			Int32 nMsgId = IPAddress.NetworkToHostOrder(stream.ReadInt32());																// int형의 nMsgID 정보
			if(nMsgId != XXP_LINEPANGPANG_V9_GiveHPFirendToC.nMsgID) {
				throw new XDR.XDRException("XXP_LINEPANGPANG_V9_GiveHPFirendToC.Load() - Invalid message identifier");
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
