/*
 * Carries the server's reply when a pre-single game starts. It holds the result, sequence, HP,
 * cash, time and level fields, plus last week's score, four four-slot flag arrays, four score
 * rates and the rare-item list. According to their comments, the four-slot arrays are indexed 0 to
 * 3 for BRONZE, SILVER, GOLD and MASTER. GetLength, Save and Load share one wire order that
 * differs from the declaration order, so a new field must be placed by the wire order in all three
 * methods. The message ID is written and checked only while bSubMessageFlag is false.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;


public sealed class XXP_TELRERO_V44_0_PreSinglePlayStartToC  : IMessage
{
	public const int nMsgID = 123768858;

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

	// 전주 점수
	public uint lastWeekScore;

	// 상위 4%
	public bool isRaidOpen;

	// 응원한 회수.
	public byte cheerUpHyper4Block;

	// 응원한 회수.
	public byte cheerUpHyper5Block;

	/// <summary>
	/// Sent just before the rare-item count; its value does not decide whether the list is written
	/// or read.
	/// </summary>
	public bool enableRareItem;

	// 0 : BRONZE, 1 : SILVER, 2 : GOLD, 3: MASTER
	public bool[] treasure = new bool[4];

	// 0 : BRONZE, 1 : SILVER, 2 : GOLD, 3: MASTER
	public bool[] bingoTicket = new bool[4];

	// 0 : BRONZE, 1 : SILVER, 2 : GOLD, 3: MASTER
	public bool[] leagueTicket = new bool[4];

	// 0 : BRONZE, 1 : SILVER, 2 : GOLD, 3: MASTER
	public bool[] eventBlock = new bool[4];

	// 0 : BRONZE, 1 : SILVER, 2 : GOLD, 3: MASTER
	public float[] lastWeekScoreRate = new float[4];

	// Rare Item 정보.
	public List<XXP_TELRERO_V7_RareItemInfo> rareItemInfo = new List<XXP_TELRERO_V7_RareItemInfo>();





	public XXP_TELRERO_V44_0_PreSinglePlayStartToC() : base()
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
		return "XXP_TELRERO_V44_0_PreSinglePlayStartToC";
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
		size	+= Serializer.GetUIntLength(lastWeekScore);
		// The arrays come right after lastWeekScore on the wire, while isRaidOpen and the cheer
		// counts, though declared earlier, follow lastWeekScoreRate.
		size	+= Serializer.GetBooleanLength(treasure);
		size	+= Serializer.GetBooleanLength(bingoTicket);
		size	+= Serializer.GetBooleanLength(leagueTicket);
		size	+= Serializer.GetBooleanLength(eventBlock);
		size	+= Serializer.GetFloatLength(lastWeekScoreRate);
		size	+= Serializer.GetBooleanLength(isRaidOpen);
		size	+= Serializer.GetByteLength(cheerUpHyper4Block);
		size	+= Serializer.GetByteLength(cheerUpHyper5Block);
		size	+= Serializer.GetBooleanLength(enableRareItem);
		// This 4 covers the int count that Save writes before the nested rare-item messages; each
		// message then adds its own GetMessageLength.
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
		Serializer.SaveUInt(stream, lastWeekScore);
		Serializer.SaveBoolean(stream, treasure);
		Serializer.SaveBoolean(stream, bingoTicket);
		Serializer.SaveBoolean(stream, leagueTicket);
		Serializer.SaveBoolean(stream, eventBlock);
		Serializer.SaveFloat(stream, lastWeekScoreRate);
		Serializer.SaveBoolean(stream, isRaidOpen);
		Serializer.SaveByte(stream, cheerUpHyper4Block);
		Serializer.SaveByte(stream, cheerUpHyper5Block);
		Serializer.SaveBoolean(stream, enableRareItem);
		// The count is sent big-endian ahead of the items, and Load uses it as the loop bound.
		stream.Write(IPAddress.HostToNetworkOrder(rareItemInfo.Count));
		foreach (IMessage item in rareItemInfo){
			Serializer.SaveMessage(stream, item);
		
		}


	}
	
	public override void Load( BinaryReader stream )
	{
		if (!bSubMessageFlag) {
			// The ID is converted from network byte order; a different value throws before any
			// field is read.
			int nMsg = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMsg != nMsgID) {
				throw new XDRException("XXP_TELRERO_V44_0_PreSinglePlayStartToC.Load() - Invalid message identifier");
			}
		}
		errCode	= Serializer.LoadInt(stream);
		gameSeq	= Serializer.LoadUInt(stream);
		isEnoughHP	= Serializer.LoadBoolean(stream);
		hp	= Serializer.LoadUShort(stream);
		cash	= Serializer.LoadUInt(stream);
		startDate	= Serializer.LoadLong(stream);
		lv	= Serializer.LoadByte(stream);
		lastWeekScore	= Serializer.LoadUInt(stream);
		// The arrays are filled through their existing instances instead of being reassigned, so
		// each keeps the length of 4 it was created with.
		Serializer.LoadBoolean(stream, treasure);
		Serializer.LoadBoolean(stream, bingoTicket);
		Serializer.LoadBoolean(stream, leagueTicket);
		Serializer.LoadBoolean(stream, eventBlock);
		Serializer.LoadFloat(stream, lastWeekScoreRate);
		isRaidOpen	= Serializer.LoadBoolean(stream);
		cheerUpHyper4Block	= Serializer.LoadByte(stream);
		cheerUpHyper5Block	= Serializer.LoadByte(stream);
		enableRareItem	= Serializer.LoadBoolean(stream);
		// Cleared so that loading into a reused object replaces the earlier rare items instead of
		// adding to them.
		rareItemInfo.Clear();
		// A count of zero or below skips the loop and yields an empty list; each positive step
		// reads one nested message into a new object.
		int len1 = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i = 0; i < len1; i++){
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
