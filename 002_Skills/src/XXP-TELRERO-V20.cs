using System;
using System.Collections.Generic;
using System.IO;
using System.Net;

/// <summary>
/// MyInfo
/// </summary>
public sealed class XXP_TELRERO_V20_MyInfo : XDR.IMessage
{
	public const int nMsgID = 108237610;

	private bool bSubMessageFlag;

	/// <summary>
	/// Byte lv - 사용자 레벨
	/// </summary>
	public byte lv;

	/// <summary>
	/// Byte expRate - 경험치 퍼센트 현재 등급에서의 퍼센트 경험치
	/// </summary>
	public byte expRate;

	/// <summary>
	/// UInt cash - 보유 캐쉬
	/// </summary>
	public uint cash;

	/// <summary>
	/// UShort hp - 필요 체력 유저가 가지고 있는 체력
	/// </summary>
	public ushort hp;

	/// <summary>
	/// UShort remainSec - 다음 체력 증가까지의 남은 시간 클라이언트에서 시간을 가지고 있지 않으므로 서버에서 seconds 형태로 내려줌
	/// </summary>
	public ushort remainSec;

	/// <summary>
	/// Byte newMailCount - 일반 선물함 새 메일 갯수
	/// </summary>
	public byte newMailCount;

	/// <summary>
	/// Byte newGiftMailCount - 게이트 선물함 새 메일 갯수
	/// </summary>
	public byte newGiftMailCount;

	/// <summary>
	/// UInt playCount - 누적 플레이 수
	/// </summary>
	public uint playCount;

	/// <summary>
	/// UInt bestScore - 사용자 최고점수
	/// </summary>
	public uint bestScore;

	/// <summary>
	/// Byte treasureChestCount - 보유한 보물상자 갯수
	/// </summary>
	public byte treasureChestCount;

	/// <summary>
	/// Byte treasureKeyCount - 보유한 열쇠 갯수
	/// </summary>
	public byte treasureKeyCount;

	/// <summary>
	/// UInt coin - sdk v2 에서 추가됨 노선화폐 개수
	/// </summary>
	public uint coin;
	


	/// <summary>
	/// Constructor
	/// </summary>
	public XXP_TELRERO_V20_MyInfo()
	{
		bSubMessageFlag = false;
	}

	/// <summary>
	/// Returns the message id
	/// </summary>
	public override int GetID()
	{
		return nMsgID;
	}

	/// <summary>
	/// Returns the message name
	/// </summary>
	public override string GetName()
	{
		return "XXP_TELRERO_V20_MyInfo";
	}

	/// <summary>
	/// Returns the length of the message in bytes
	/// </summary>
	public override int GetLength()
	{
		int length = 0;

		if (!bSubMessageFlag) length += XDR.Translator.Serializer.GetIntLength(nMsgID);
		// Several fields here are single bytes: lv, expRate, the two mail counts and the two
		// treasure counts. Each is limited to 0 to 255 on the wire.
		length += XDR.Translator.Serializer.GetByteLength(lv);
		length += XDR.Translator.Serializer.GetByteLength(expRate);
		length += XDR.Translator.Serializer.GetUIntLength(cash);
		length += XDR.Translator.Serializer.GetUShortLength(hp);
		// remainSec is a ushort, so the time until the next health point is at most 65535 seconds.
		length += XDR.Translator.Serializer.GetUShortLength(remainSec);
		length += XDR.Translator.Serializer.GetByteLength(newMailCount);
		length += XDR.Translator.Serializer.GetByteLength(newGiftMailCount);
		length += XDR.Translator.Serializer.GetUIntLength(playCount);
		length += XDR.Translator.Serializer.GetUIntLength(bestScore);
		length += XDR.Translator.Serializer.GetByteLength(treasureChestCount);
		length += XDR.Translator.Serializer.GetByteLength(treasureKeyCount);
		// coin is the last field. Anything appended to the profile must go after it in GetLength,
		// Save and Load together, or readers of the existing layout misread it.
		length += XDR.Translator.Serializer.GetUIntLength(coin);

		return length;
	}

	/// <summary>
	/// Serializes the message
	/// </summary>
	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag) stream.Write(IPAddress.HostToNetworkOrder(nMsgID));

		XDR.Translator.Serializer.SaveByte(stream, lv);
		XDR.Translator.Serializer.SaveByte(stream, expRate);
		XDR.Translator.Serializer.SaveUInt(stream, cash);
		XDR.Translator.Serializer.SaveUShort(stream, hp);
		XDR.Translator.Serializer.SaveUShort(stream, remainSec);
		XDR.Translator.Serializer.SaveByte(stream, newMailCount);
		XDR.Translator.Serializer.SaveByte(stream, newGiftMailCount);
		XDR.Translator.Serializer.SaveUInt(stream, playCount);
		XDR.Translator.Serializer.SaveUInt(stream, bestScore);
		XDR.Translator.Serializer.SaveByte(stream, treasureChestCount);
		XDR.Translator.Serializer.SaveByte(stream, treasureKeyCount);
		XDR.Translator.Serializer.SaveUInt(stream, coin);
	}

	/// <summary>
	/// Parses the message
	/// </summary>
	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int val = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (val != nMsgID) throw new XDR.XDRException("XXP_TELRERO_V20_MyInfo.Load() - Invalid message identifier");
		}

		lv = XDR.Translator.Serializer.LoadByte(stream);
		expRate = XDR.Translator.Serializer.LoadByte(stream);
		cash = XDR.Translator.Serializer.LoadUInt(stream);
		hp = XDR.Translator.Serializer.LoadUShort(stream);
		remainSec = XDR.Translator.Serializer.LoadUShort(stream);
		newMailCount = XDR.Translator.Serializer.LoadByte(stream);
		newGiftMailCount = XDR.Translator.Serializer.LoadByte(stream);
		playCount = XDR.Translator.Serializer.LoadUInt(stream);
		bestScore = XDR.Translator.Serializer.LoadUInt(stream);
		treasureChestCount = XDR.Translator.Serializer.LoadByte(stream);
		treasureKeyCount = XDR.Translator.Serializer.LoadByte(stream);
		coin = XDR.Translator.Serializer.LoadUInt(stream);
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}

}

/// <summary>
/// Request to restore a finished single play. It sends the game's identifiers, its results, the
/// items used or bought, and the mode.
/// </summary>
public sealed class XXP_TELRERO_V20_RestoreSinglePlayResultToS : XDR.IMessage
{
	public const int nMsgID = 138823530;

	private bool bSubMessageFlag;

	/// <summary>
	/// 유저번호
	/// </summary>
	public long userNo;

	/// <summary>
	/// 게임 seq
	/// </summary>
	public uint gameSeq;

	/// <summary>
	/// 게임 종료시 유저의 레벨
	/// </summary>
	public byte lv;

	/// <summary>
	/// 게임 시작 시간
	/// </summary>
	public long startDate;

	/// <summary>
	/// 점수
	/// </summary>
	public uint score;

	/// <summary>
	/// 최대 콤보
	/// </summary>
	public uint maxCombo;

	/// <summary>
	/// 누적 블럭 갯수
	/// </summary>
	public uint accCombo;

	/// <summary>
	/// 보너스 찬스 아이템 사용 여부
	/// </summary>
	public bool useBonusChanceRareItem;

	/// <summary>
	/// 보너스 찬스 아이템을 사용한 상태에서 멈춘 시간
	/// </summary>
	public uint pauseSec;

	/// <summary>
	/// UShort[] blockCount[] - 블럭 카운트 isRare, isRare50, isSpecial 순으로 들어옴
	/// </summary>
	public List<ushort> blockCount = new List<ushort>();

	/// <summary>
	/// UShort hyperCount - hyperCount
	/// </summary>
	public ushort hyperCount;

	/// <summary>
	/// Byte treasureChestCount - 보물상자 개수
	/// </summary>
	public byte treasureChestCount;

	/// <summary>
	/// Long[] buyGameItemCodeList - 구매한 게임 아이템 코드 (XXP-Enums 참고)
	/// </summary>
	public List<long> buyGameItemCodeList = new List<long>();

	/// <summary>
	/// Byte[] useInventoryItemList - 사용한 인벤토리 아이템 코드 (XXP-Enums 참고)
	/// </summary>
	public List<byte> useInventoryItemList = new List<byte>();

	/// <summary>
	/// Boolean buyRareItem - 레어 아이템 구매 여부
	/// </summary>
	public bool buyRareItem;

	/// <summary>
	/// Long buyRareItemCode - 구매한 레어 아이템 코드 (XXP-Enums 참고)
	/// </summary>
	public long buyRareItemCode;

	/// <summary>
	/// Boolean isSingleMode - 게임 모드 구분 true : single, false : sbs
	/// </summary>
	public bool isSingleMode;

	/// <summary>
	/// Constructor
	/// </summary>
	public XXP_TELRERO_V20_RestoreSinglePlayResultToS()
	{
		bSubMessageFlag = false;
	}

	/// <summary>
	/// Returns the message id
	/// </summary>
	public override int GetID()
	{
		return nMsgID;
	}

	/// <summary>
	/// Returns the message name
	/// </summary>
	public override string GetName()
	{
		return "XXP_TELRERO_V20_RestoreSinglePlayResultToS";
	}

	/// <summary>
	/// Returns the length of the message in bytes
	/// </summary>
	public override int GetLength()
	{
		int length = 0;

		if (!bSubMessageFlag) length += XDR.Translator.Serializer.GetIntLength(nMsgID);
		length += XDR.Translator.Serializer.GetLongLength(userNo);
		length += XDR.Translator.Serializer.GetUIntLength(gameSeq);
		length += XDR.Translator.Serializer.GetByteLength(lv);
		length += XDR.Translator.Serializer.GetLongLength(startDate);
		length += XDR.Translator.Serializer.GetUIntLength(score);
		length += XDR.Translator.Serializer.GetUIntLength(maxCombo);
		length += XDR.Translator.Serializer.GetUIntLength(accCombo);
		length += XDR.Translator.Serializer.GetBooleanLength(useBonusChanceRareItem);
		length += XDR.Translator.Serializer.GetUIntLength(pauseSec);
		// Each of the three lists is preceded by a four-byte Int32 count, added here as a literal.
		// For example, three block counts add 4 + three ushort lengths, and an empty list adds
		// only 4.
		length += 4;
		// The block count entries follow a fixed order stated in the field comment. Their
		// position, not a tag, tells them apart, so the order must not be changed.
		foreach (ushort element in blockCount)
		{
			length += XDR.Translator.Serializer.GetUShortLength(element);
		}
		length += XDR.Translator.Serializer.GetUShortLength(hyperCount);
		length += XDR.Translator.Serializer.GetByteLength(treasureChestCount);
		length += 4;
		foreach (long element in buyGameItemCodeList)
		{
			length += XDR.Translator.Serializer.GetLongLength(element);
		}
		length += 4;
		foreach (byte element in useInventoryItemList)
		{
			length += XDR.Translator.Serializer.GetByteLength(element);
		}
		length += XDR.Translator.Serializer.GetBooleanLength(buyRareItem);
		length += XDR.Translator.Serializer.GetLongLength(buyRareItemCode);
		length += XDR.Translator.Serializer.GetBooleanLength(isSingleMode);

		return length;
	}

	/// <summary>
	/// Serializes the message
	/// </summary>
	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag) stream.Write(IPAddress.HostToNetworkOrder(nMsgID));

		XDR.Translator.Serializer.SaveLong(stream, userNo);
		XDR.Translator.Serializer.SaveUInt(stream, gameSeq);
		XDR.Translator.Serializer.SaveByte(stream, lv);
		XDR.Translator.Serializer.SaveLong(stream, startDate);
		XDR.Translator.Serializer.SaveUInt(stream, score);
		XDR.Translator.Serializer.SaveUInt(stream, maxCombo);
		XDR.Translator.Serializer.SaveUInt(stream, accCombo);
		XDR.Translator.Serializer.SaveBoolean(stream, useBonusChanceRareItem);
		XDR.Translator.Serializer.SaveUInt(stream, pauseSec);
		// The count is written raw in network order before the items. Load reads it back the same
		// way before looping.
		stream.Write(IPAddress.HostToNetworkOrder(blockCount.Count));
		foreach (ushort element in blockCount)
		{
			XDR.Translator.Serializer.SaveUShort(stream, element);
		}
		XDR.Translator.Serializer.SaveUShort(stream, hyperCount);
		XDR.Translator.Serializer.SaveByte(stream, treasureChestCount);
		// The three list sections sit between fixed fields. Moving one list changes the offset of
		// every field after it.
		stream.Write(IPAddress.HostToNetworkOrder(buyGameItemCodeList.Count));
		foreach (long element in buyGameItemCodeList)
		{
			XDR.Translator.Serializer.SaveLong(stream, element);
		}
		stream.Write(IPAddress.HostToNetworkOrder(useInventoryItemList.Count));
		foreach (byte element in useInventoryItemList)
		{
			XDR.Translator.Serializer.SaveByte(stream, element);
		}
		XDR.Translator.Serializer.SaveBoolean(stream, buyRareItem);
		// buyRareItemCode is written whether or not buyRareItem is true, so the field always takes
		// its full long width.
		XDR.Translator.Serializer.SaveLong(stream, buyRareItemCode);
		XDR.Translator.Serializer.SaveBoolean(stream, isSingleMode);
	}

	/// <summary>
	/// Parses the message
	/// </summary>
	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int val = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (val != nMsgID) throw new XDR.XDRException("XXP_TELRERO_V20_RestoreSinglePlayResultToS.Load() - Invalid message identifier");
		}

		userNo = XDR.Translator.Serializer.LoadLong(stream);
		gameSeq = XDR.Translator.Serializer.LoadUInt(stream);
		lv = XDR.Translator.Serializer.LoadByte(stream);
		startDate = XDR.Translator.Serializer.LoadLong(stream);
		score = XDR.Translator.Serializer.LoadUInt(stream);
		maxCombo = XDR.Translator.Serializer.LoadUInt(stream);
		accCombo = XDR.Translator.Serializer.LoadUInt(stream);
		useBonusChanceRareItem = XDR.Translator.Serializer.LoadBoolean(stream);
		pauseSec = XDR.Translator.Serializer.LoadUInt(stream);

		// Each list is cleared before it is read so that a reused message does not keep entries
		// from an earlier load.
		blockCount.Clear();
		// A negative count read here makes the loop run zero times. The following fields are then
		// read from the bytes that would have held the list items.
		int blockCountCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i = 0; i < blockCountCount; i++)
		{
			ushort element = XDR.Translator.Serializer.LoadUShort(stream);
			blockCount.Add(element);
		}

		hyperCount = XDR.Translator.Serializer.LoadUShort(stream);
		treasureChestCount = XDR.Translator.Serializer.LoadByte(stream);

		buyGameItemCodeList.Clear();
		int buyGameItemCodeListCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i = 0; i < buyGameItemCodeListCount; i++)
		{
			long element = XDR.Translator.Serializer.LoadLong(stream);
			buyGameItemCodeList.Add(element);
		}

		useInventoryItemList.Clear();
		int useInventoryItemListCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i = 0; i < useInventoryItemListCount; i++)
		{
			byte element = XDR.Translator.Serializer.LoadByte(stream);
			useInventoryItemList.Add(element);
		}

		buyRareItem = XDR.Translator.Serializer.LoadBoolean(stream);
		buyRareItemCode = XDR.Translator.Serializer.LoadLong(stream);
		isSingleMode = XDR.Translator.Serializer.LoadBoolean(stream);
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}

}

/// <summary>
/// Reply to a restore request. It carries the result code and the player profile.
/// </summary>
public sealed class XXP_TELRERO_V20_RestoreSinglePlayResultToC : XDR.IMessage
{
	public const int nMsgID = 158426586;

	private bool bSubMessageFlag;

	/// <summary>
	/// OperationResult errCode - 보물상자 보상 실패할 경우  ERR_SERVER
	/// </summary>
	public int errCode;

	/// <summary>
	/// 옳바른 유저 정보
	/// </summary>
	public XXP_TELRERO_V20_MyInfo myInfo = new XXP_TELRERO_V20_MyInfo();


	/// <summary>
	/// Constructor
	/// </summary>
	public XXP_TELRERO_V20_RestoreSinglePlayResultToC()
	{
		bSubMessageFlag = false;
	}

	/// <summary>
	/// Returns the message id
	/// </summary>
	public override int GetID()
	{
		return nMsgID;
	}

	/// <summary>
	/// Returns the message name
	/// </summary>
	public override string GetName()
	{
		return "XXP_TELRERO_V20_RestoreSinglePlayResultToC";
	}

	/// <summary>
	/// Returns the length of the message in bytes
	/// </summary>
	public override int GetLength()
	{
		int length = 0;

		if (!bSubMessageFlag) length += XDR.Translator.Serializer.GetIntLength(nMsgID);
		length += XDR.Translator.Serializer.GetIntLength(errCode);
		// The nested profile's length comes from the serializer's message helper, matching the
		// helper used to save and load it below.
		length += XDR.Translator.Serializer.GetMessageLength(myInfo);

		return length;
	}

	/// <summary>
	/// Serializes the message
	/// </summary>
	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag) stream.Write(IPAddress.HostToNetworkOrder(nMsgID));

		XDR.Translator.Serializer.SaveInt(stream, errCode);
		XDR.Translator.Serializer.SaveMessage(stream, myInfo);
	}

	/// <summary>
	/// Parses the message
	/// </summary>
	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int val = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (val != nMsgID) throw new XDR.XDRException("XXP_TELRERO_V20_RestoreSinglePlayResultToC.Load() - Invalid message identifier");
		}

		errCode = XDR.Translator.Serializer.LoadInt(stream);
		// This loads into the existing myInfo object, so any outside reference to that object sees
		// the new values.
		XDR.Translator.Serializer.LoadMessage(stream, myInfo);
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}

}
