/*
 * Carries the reply to a forced mission completion, holding an error code and a cash amount.
 * GetLength, Save and Load handle errCode and then cash in that order. A 4-byte big-endian message
 * ID goes before them unless bSubMessageFlag is set.
 */
using System;
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;


// 요청을 받은 경우, 주어진 값으로 미션을 강제 완료 시킨 상태로 변경한다.
// 빙고 미션은 강제 완료시 완료하지 못한 미션으로 상태가 변경된다.

public sealed class XXP_TELRERO_V43_0_BingoQuestImmediateCommitToC  : IMessage
{
	public const int nMsgID = 258799322;

	private bool bSubMessageFlag;

	// 결과 	
	public int errCode;

	// 골드 	골드.
	public uint cash;





	public XXP_TELRERO_V43_0_BingoQuestImmediateCommitToC() : base()
	{
		bSubMessageFlag = false;
	}

	#region Message Operations
	
	public override int GetID()
	{
		return nMsgID;
	}

	public override String GetName()
	{
		return "XXP_TELRERO_V43_0_BingoQuestImmediateCommitToC";
	}

	public override int GetLength()
	{
		int size = 0;

		if (!bSubMessageFlag) {
			size	+= Serializer.GetIntLength(nMsgID);
		}
		// This must follow the same field order as Save and Load, so that the computed size
		// matches the written bytes.
		size	+= Serializer.GetIntLength(errCode);
		size	+= Serializer.GetUIntLength(cash);


		return size;
	}

	public override void Save( BinaryWriter stream )
	{
		if (!bSubMessageFlag) {
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		Serializer.SaveInt(stream, errCode);
		Serializer.SaveUInt(stream, cash);


	}
	
	public override void Load( BinaryReader stream )
	{
		if (!bSubMessageFlag) {
			// The ID is read in network byte order to match Save; a mismatch throws and leaves the
			// stream 4 bytes past where it started.
			int nMsg = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMsg != nMsgID) {
				throw new XDRException("XXP_TELRERO_V43_0_BingoQuestImmediateCommitToC.Load() - Invalid message identifier");
			}
		}
		errCode	= Serializer.LoadInt(stream);
		cash	= Serializer.LoadUInt(stream);


	}
	
	#endregion

	#region Data Probpertices
	
	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}
	
	public override bool GetSubMessageFlag() 
	{
		return bSubMessageFlag;
	}
	#endregion
}
