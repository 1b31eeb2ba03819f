/*
 * Carries the server's reply when a pre-league game starts: result code, game sequence, HP state,
 * cash, start time, level, raid flag, two cheer counts, a rare-item switch and a list of rare-item
 * messages. GetLength, Save and Load use the same field order, ending with a 4-byte count followed
 * by each nested rare-item message. The leading message ID is present only while bSubMessageFlag
 * is false, and all three methods check the flag the same way.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;


public sealed class XXP_TELRERO_V44_0_PreLeaguePlayStartToC  : IMessage
{
	public const int nMsgID = 224455146;

	private bool bSubMessageFlag;

	// 	결과 
	public int errCode;

	// 게임 시퀀스 번호.
	public uint gameSeq;

	// 서버에서 계산된 최종적으로 게임에 적용된 HP가 충분한 상태인지 여부.
	public bool isEnoughHP;

	// 최대 잔량.
	public ushort hp;

	// 골드.
	public uint cash;

	// 게임 종료 이후 호출할 시작 시간.
	public long startDate;

	// 현재 레벨.
	public byte lv;

	// 상위 4%
	public bool isRaidOpen;

	// 응원한 회수.
	public byte cheerUpHyper4Block;

	// 응원한 회수.
	public byte cheerUpHyper5Block;

	/// <summary>
	/// Written and read just before the rare-item count, but its value has no effect on whether the
	/// list is written or read.
	/// </summary>
	public bool enableRareItem;

	// Rare Item 정보.
	public List<XXP_TELRERO_V7_RareItemInfo> rareItemInfo = new List<XXP_TELRERO_V7_RareItemInfo>();





	public XXP_TELRERO_V44_0_PreLeaguePlayStartToC() : base()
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
		return "XXP_TELRERO_V44_0_PreLeaguePlayStartToC";
	}

	public override int GetLength()
	{
		int size = 0;

		if (!bSubMessageFlag) {
			size	+= Serializer.GetIntLength(nMsgID);
		}
		size	+= Serializer.GetIntLength(errCode);
		size	+= Serializer.GetUIntLength(gameSeq);
		size	+= Serializer.GetBooleanLength(isEnoughHP);
		size	+= Serializer.GetUShortLength(hp);
		size	+= Serializer.GetUIntLength(cash);
		size	+= Serializer.GetLongLength(startDate);
		size	+= Serializer.GetByteLength(lv);
		size	+= Serializer.GetBooleanLength(isRaidOpen);
		size	+= Serializer.GetByteLength(cheerUpHyper4Block);
		size	+= Serializer.GetByteLength(cheerUpHyper5Block);
		size	+= Serializer.GetBooleanLength(enableRareItem);
		// This 4 covers the element count, which Save writes as an int through stream.Write; the
		// loop then adds each nested message's own length. For two rare items, the list adds 4
		// plus both GetMessageLength results.
		size	+= 4; 
		foreach (IMessage item in rareItemInfo){
			size	+= Serializer.GetMessageLength(item);
		}


		return size;
	}

	public override void Save( BinaryWriter stream )
	{
		if (!bSubMessageFlag) {
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		Serializer.SaveInt(stream, errCode);
		Serializer.SaveUInt(stream, gameSeq);
		Serializer.SaveBoolean(stream, isEnoughHP);
		Serializer.SaveUShort(stream, hp);
		Serializer.SaveUInt(stream, cash);
		Serializer.SaveLong(stream, startDate);
		Serializer.SaveByte(stream, lv);
		Serializer.SaveBoolean(stream, isRaidOpen);
		Serializer.SaveByte(stream, cheerUpHyper4Block);
		Serializer.SaveByte(stream, cheerUpHyper5Block);
		Serializer.SaveBoolean(stream, enableRareItem);
		// The count goes out big-endian before the items, so Load knows how many nested messages
		// to read.
		stream.Write(IPAddress.HostToNetworkOrder(rareItemInfo.Count));
		foreach (IMessage item in rareItemInfo){
			Serializer.SaveMessage(stream, item);
		
		}


	}
	
	public override void Load( BinaryReader stream )
	{
		if (!bSubMessageFlag) {
			int nMsg = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMsg != nMsgID) {
				throw new XDRException("XXP_TELRERO_V44_0_PreLeaguePlayStartToC.Load() - Invalid message identifier");
			}
		}
		errCode	= Serializer.LoadInt(stream);
		gameSeq	= Serializer.LoadUInt(stream);
		isEnoughHP	= Serializer.LoadBoolean(stream);
		hp	= Serializer.LoadUShort(stream);
		cash	= Serializer.LoadUInt(stream);
		startDate	= Serializer.LoadLong(stream);
		lv	= Serializer.LoadByte(stream);
		isRaidOpen	= Serializer.LoadBoolean(stream);
		cheerUpHyper4Block	= Serializer.LoadByte(stream);
		cheerUpHyper5Block	= Serializer.LoadByte(stream);
		enableRareItem	= Serializer.LoadBoolean(stream);
		// Cleared first so that reusing this object for a second Load does not append to the items
		// from an earlier one.
		rareItemInfo.Clear();
		// A count of zero or below skips the loop and leaves the list empty.
		int len1 = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i = 0; i < len1; i++){
			// A new instance is created for each element, so every list entry is a separate object
			// filled by LoadMessage.
			XXP_TELRERO_V7_RareItemInfo value = new XXP_TELRERO_V7_RareItemInfo();
			Serializer.LoadMessage(stream, (IMessage) value);
			rareItemInfo.Add(value);
		}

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
