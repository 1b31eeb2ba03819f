using System;
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;


//장착 해제 응답 G->L
public sealed class XXP_LINEPANGPANG_V9_UnequipPetToC : IMessage
{
	/// <summary>
	/// Distinct from the request ID so a response is never loaded as a request.
	/// </summary>
	public const int nMsgID = 264131834;
	
	
	private bool bSubMessageFlag;
	
	public Int32 errCode;
	
	public XXP_LINEPANGPANG_V9_UnequipPetToC()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "XXP_LINEPANGPANG_V9_UnequipPetToC";
	}

	/// <summary>
	/// The size is the optional ID plus one Int32 error code; keep it in step with Save if fields
	/// are added.
	/// </summary>
	public override int GetLength()
	{
		int nSum = 0;
		
		// Message ID 정보(메시지 확인용)
		if(!this.bSubMessageFlag) {
			nSum += Serializer.GetIntLength(XXP_LINEPANGPANG_V9_UnequipPetToC.nMsgID);														// int형의 nMsgID 정보
		}

		nSum += Serializer.GetIntLength(errCode);																							// Int32형의 errCode 정보
		return nSum;
	}

	public override void Save( BinaryWriter stream )
	{
		// Message ID 정보(메시지 확인용)
		if( !this.bSubMessageFlag ) {
			stream.Write(IPAddress.HostToNetworkOrder(XXP_LINEPANGPANG_V9_UnequipPetToC.nMsgID));											// int형의 nMsgID 정보
		}

		Serializer.SaveInt( stream, this.errCode );																						// Int32형의 errCode 정보
	}

	/// <summary>
	/// A wrong leading ID throws before errCode is read, so a stray message never overwrites this
	/// object.
	/// </summary>
	public override void Load( BinaryReader stream )
	{
		// Message ID 읽기(메시지 확인용)
		if( !this.bSubMessageFlag ) {
			Int32 nMsgId = IPAddress.NetworkToHostOrder(stream.ReadInt32());																// int형의 nMsgID 정보
			if(nMsgId != XXP_LINEPANGPANG_V9_UnequipPetToC.nMsgID) {
				throw new XDR.XDRException("XXP_LINEPANGPANG_V9_UnequipPetToC.Load() - Invalid message identifier");
			}
		}

		this.errCode					= Serializer.LoadInt( stream );																	// Int32형의 errCode 정보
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
