using System;
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;


// 장착 해제 요청 L->G
public sealed class XXP_LINEPANGPANG_V9_UnequipPetToS : IMessage
{
	/// <summary>
	/// Identifier written first on the wire and checked on Load; it must match the peer's value or
	/// every Load of this message throws.
	/// </summary>
	public const int nMsgID = 95516330;
	
	
	/// <summary>
	/// When true, the message ID is neither counted, written nor read, so the message can sit
	/// inside another message's body.
	/// </summary>
	private bool bSubMessageFlag;
	
	public Int64 userNo;
	
	public XXP_LINEPANGPANG_V9_UnequipPetToS()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "XXP_LINEPANGPANG_V9_UnequipPetToS";
	}

	/// <summary>
	/// Must agree byte for byte with Save, otherwise the declared size and the written bytes
	/// differ.
	/// </summary>
	public override int GetLength()
	{
		int nSum = 0;
		
		// Message ID 정보(메시지 확인용)
		if(!this.bSubMessageFlag) {
			nSum += Serializer.GetIntLength(XXP_LINEPANGPANG_V9_UnequipPetToS.nMsgID);														// int형의 nMsgID 정보
		}

		nSum += Serializer.GetLongLength(userNo);																							// Int64형의 userNo 정보
		return nSum;
	}

	public override void Save( BinaryWriter stream )
	{
		// Message ID 정보(메시지 확인용)
		if( !this.bSubMessageFlag ) {
			stream.Write(IPAddress.HostToNetworkOrder(XXP_LINEPANGPANG_V9_UnequipPetToS.nMsgID));											// int형의 nMsgID 정보
		}

		Serializer.SaveLong( stream, this.userNo );																						// Int64형의 userNo 정보
	}

	/// <summary>
	/// Fields are read in the same order Save writes them; reordering either side misreads every
	/// later field.
	/// </summary>
	public override void Load( BinaryReader stream )
	{
		// Message ID 읽기(메시지 확인용)
		if( !this.bSubMessageFlag ) {
			Int32 nMsgId = IPAddress.NetworkToHostOrder(stream.ReadInt32());																// int형의 nMsgID 정보
			if(nMsgId != XXP_LINEPANGPANG_V9_UnequipPetToS.nMsgID) {
				throw new XDR.XDRException("XXP_LINEPANGPANG_V9_UnequipPetToS.Load() - Invalid message identifier");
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
