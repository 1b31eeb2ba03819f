/*
 * Defines a daily reward request and its reply, both XDR.IMessage types that encode their fields
 * in one fixed order. The fields follow an optional big-endian 4-byte ID. The request carries a
 * user number and a day byte. The reply returns an error code, cash, hp, a list of ushort codes
 * and three further totals. The list sits in the middle of the reply's layout, so the fields after
 * it can only be read once every list entry has been consumed.
 */
using System;
using System.IO;
using System.Collections.Generic;

using XDR;
using XDR.Translator;

/// <summary>
/// Sent as userNo then dayOfWeek. The day is a single byte, and Load accepts any value from 0 to
/// 255 without range checks.
/// </summary>
public sealed class XXP_TELRERO_V9_4_DailyMissionRewardToS : XDR.IMessage
{
	public const int nMsgID = 75522554;
	// Info: 일퀘 보상 획득 (사전 검해 버전 v9.4.1 이상에만 해당)

 	public long userNo; // 유저 넘버
 	public byte dayOfWeek; // 요일(0:일,1:월,...,6:토)

	/// <summary>
	/// When true, the ID header is neither counted, written nor expected.
	/// </summary>
	private bool bSubMessageFlag;

	public XXP_TELRERO_V9_4_DailyMissionRewardToS()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return XXP_TELRERO_V9_4_DailyMissionRewardToS.nMsgID;
	}

	public override string GetName()
	{
		return "XXP_TELRERO_V9_4_DailyMissionRewardToS";
	}

	public override int GetLength()
	{
		int nLength = 0;

		if(!this.bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength(XXP_TELRERO_V9_4_DailyMissionRewardToS.nMsgID);
		}

		nLength += Serializer.GetLongLength(this.userNo);
		nLength += Serializer.GetByteLength(this.dayOfWeek);

		return	nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		if(!this.bSubMessageFlag)
		{
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(XXP_TELRERO_V9_4_DailyMissionRewardToS.nMsgID));
		}

		Serializer.SaveLong(stream, this.userNo);
		Serializer.SaveByte(stream, this.dayOfWeek);
	}

	public override void Load(BinaryReader stream)
	{
		if(!this.bSubMessageFlag)
		{
			int nMsgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nMsgID != XXP_TELRERO_V9_4_DailyMissionRewardToS.nMsgID)
                throw new XDRException("XXP_TELRERO_V9_4_DailyMissionRewardToS.Load() - Invalid message identifier");
		}
		this.userNo = Serializer.LoadLong(stream);
		this.dayOfWeek = Serializer.LoadByte(stream);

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

/// <summary>
/// Reply layout: errCode, cash, hp, the inventory count and entries, then treasureKeyCount,
/// treasureChestCount and coin.
/// </summary>
public sealed class XXP_TELRERO_V9_4_DailyMissionRewardToC : XDR.IMessage
{
	public const int nMsgID = 110111770;
	// Info: 일퀘 보상 획득 (사전 검해 버전 v9.4.1 이상에만 해당)

 	public int errCode; // 에러 코드
 	public uint cash; // 캐쉬
 	public ushort hp; // ★
 	public List<ushort> inventory = new List<ushort>(); // 보상 상품 코드 리스트
 	public byte treasureKeyCount; // 보물 상자 열쇠
 	public byte treasureChestCount; // 보물 상자
 	public uint coin; // 열매(■)

	private bool bSubMessageFlag;

	public XXP_TELRERO_V9_4_DailyMissionRewardToC()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return XXP_TELRERO_V9_4_DailyMissionRewardToC.nMsgID;
	}

	public override string GetName()
	{
		return "XXP_TELRERO_V9_4_DailyMissionRewardToC";
	}

	public override int GetLength()
	{
		int nLength = 0;

		if(!this.bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength(XXP_TELRERO_V9_4_DailyMissionRewardToC.nMsgID);
		}

		nLength += Serializer.GetIntLength(this.errCode);
		nLength += Serializer.GetUIntLength(this.cash);
		nLength += Serializer.GetUShortLength(this.hp);
                // Adds the 4-byte raw count that Save writes for the inventory. For example, two
                // codes give 4 + 2 × GetUShortLength.
                nLength += 4; // for array length

		foreach(ushort n1 in this.inventory)
		{
			nLength += Serializer.GetUShortLength(n1);
		}

		nLength += Serializer.GetByteLength(this.treasureKeyCount);
		nLength += Serializer.GetByteLength(this.treasureChestCount);
		nLength += Serializer.GetUIntLength(this.coin);

		return	nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		if(!this.bSubMessageFlag)
		{
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(XXP_TELRERO_V9_4_DailyMissionRewardToC.nMsgID));
		}

		Serializer.SaveInt(stream, this.errCode);
		Serializer.SaveUInt(stream, this.cash);
		Serializer.SaveUShort(stream, this.hp);

		// The count is written big-endian straight through BinaryWriter, before the ushort
		// entries.
		stream.Write(System.Net.IPAddress.HostToNetworkOrder(this.inventory.Count));
		foreach(ushort n1 in this.inventory)
		{
			Serializer.SaveUShort(stream, n1);
		}

		Serializer.SaveByte(stream, this.treasureKeyCount);
		Serializer.SaveByte(stream, this.treasureChestCount);
		Serializer.SaveUInt(stream, this.coin);
	}

	public override void Load(BinaryReader stream)
	{
		if(!this.bSubMessageFlag)
		{
			int nMsgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nMsgID != XXP_TELRERO_V9_4_DailyMissionRewardToC.nMsgID)
                throw new XDRException("XXP_TELRERO_V9_4_DailyMissionRewardToC.Load() - Invalid message identifier");
		}
		this.errCode = Serializer.LoadInt(stream);
		this.cash = Serializer.LoadUInt(stream);
		this.hp = Serializer.LoadUShort(stream);
		// Clearing first drops any codes left from an earlier Load on the same instance.
		this.inventory.Clear();
		int ninventory = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for(int i = 0; i < ninventory; ++i)
		{
			ushort n1 = Serializer.LoadUShort(stream);
			this.inventory.Add(n1);
		}

		// These three fields are read only after the whole list, so a wrong count shifts every
		// field that follows.
		this.treasureKeyCount = Serializer.LoadByte(stream);
		this.treasureChestCount = Serializer.LoadByte(stream);
		this.coin = Serializer.LoadUInt(stream);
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
