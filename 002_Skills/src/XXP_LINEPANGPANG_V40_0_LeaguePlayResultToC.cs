/*
 * Carries a play result (scores, bonus rates, experience, coins, a nested player-info message,
 * ticket counts and an event-block map) and converts it to and from a binary stream. GetLength,
 * Save and Load walk the same fields in one fixed order, so adding, removing or reordering a field
 * means changing all three at the same position. Load overwrites every field from the stream. In
 * all three methods, bSubMessageFlag decides whether a leading message-ID header is present.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;

public sealed class XXP_LINEPANGPANG_V40_0_LeaguePlayResultToC : IMessage
{
	public const int nMsgID = 103301018;

	/// <summary>
	/// When true, the message-ID header is neither counted, written nor checked, so the data starts
	/// directly at errCode; it is false after construction.
	/// </summary>
	private bool bSubMessageFlag;

	public int errCode;

	public uint score;

	public uint bonusScore;

	public byte bonusScoreRate;

	public uint itemBonusScore;

	public uint itemBonusScoreRate;

	public uint rareItemBonusScore;

	public uint rareItemBonusScoreRate;

	public uint rewardExp;

	public uint bestScore;

	public uint thisWeekBestScore;

	public sbyte displayBlockType;

	public ushort plusScoreRate;

	public ushort plusExpRate;

	public ushort petPlusExpRate;

	public uint rewardCoin;

	public bool doRestart;

	/// <summary>
	/// Nested message written and read between doRestart and leagueTicketCount; Load fills this
	/// existing instance instead of assigning a new one.
	/// </summary>
	public XXP_TELRERO_V20_MyInfo myInfo = new XXP_TELRERO_V20_MyInfo();

	public byte leagueTicketCount;

	/// <summary>
	/// Serialized as a 4-byte entry count followed by each key byte and ushort value, in the
	/// dictionary's enumeration order.
	/// </summary>
	public Dictionary<byte, ushort> mapEventBlockInfo = new Dictionary<byte, ushort>();

	public ushort raidRedWhiteHyperBlockCount;

	public byte luckyPocketPlayCount;

	public bool isRandomPocketReward;

	public XXP_LINEPANGPANG_V40_0_LeaguePlayResultToC()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "XXP_LINEPANGPANG_V40_0_LeaguePlayResultToC";
	}

	public override int GetLength()
	{
		int num = 0;
		if (!this.bSubMessageFlag)
		{
			num += Serializer.GetIntLength(nMsgID);
		}
		num += Serializer.GetIntLength(this.errCode);
		num += Serializer.GetUIntLength(this.score);
		num += Serializer.GetUIntLength(this.bonusScore);
		num += Serializer.GetByteLength(this.bonusScoreRate);
		num += Serializer.GetUIntLength(this.itemBonusScore);
		num += Serializer.GetUIntLength(this.itemBonusScoreRate);
		num += Serializer.GetUIntLength(this.rareItemBonusScore);
		num += Serializer.GetUIntLength(this.rareItemBonusScoreRate);
		num += Serializer.GetUIntLength(this.rewardExp);
		num += Serializer.GetUIntLength(this.bestScore);
		num += Serializer.GetUIntLength(this.thisWeekBestScore);
		num += Serializer.GetSByteLength(this.displayBlockType);
		num += Serializer.GetUShortLength(this.plusScoreRate);
		num += Serializer.GetUShortLength(this.plusExpRate);
		num += Serializer.GetUShortLength(this.petPlusExpRate);
		num += Serializer.GetUIntLength(this.rewardCoin);
		num += Serializer.GetBooleanLength(this.doRestart);
		num += Serializer.GetMessageLength(this.myInfo);
		num += Serializer.GetByteLength(this.leagueTicketCount);
		// Fixed 4 bytes for the map's entry count, matching the int written in Save; each entry
		// then adds a byte key and a ushort value, so an empty map still costs 4 bytes.
		num += 4;
		foreach (KeyValuePair<byte, ushort> current in this.mapEventBlockInfo)
		{
			num += Serializer.GetByteLength(current.Key);
			num += Serializer.GetUShortLength(current.Value);
		}
		num += Serializer.GetUShortLength(this.raidRedWhiteHyperBlockCount);
		num += Serializer.GetByteLength(this.luckyPocketPlayCount);
		return num + Serializer.GetBooleanLength(this.isRandomPocketReward);
	}

	public override void Save(BinaryWriter stream)
	{
		if (!this.bSubMessageFlag)
		{
			// The ID is byte-swapped to network (big-endian) order before BinaryWriter writes it,
			// and Load swaps it back before comparing.
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		Serializer.SaveInt(stream, this.errCode);
		Serializer.SaveUInt(stream, this.score);
		Serializer.SaveUInt(stream, this.bonusScore);
		Serializer.SaveByte(stream, this.bonusScoreRate);
		Serializer.SaveUInt(stream, this.itemBonusScore);
		Serializer.SaveUInt(stream, this.itemBonusScoreRate);
		Serializer.SaveUInt(stream, this.rareItemBonusScore);
		Serializer.SaveUInt(stream, this.rareItemBonusScoreRate);
		Serializer.SaveUInt(stream, this.rewardExp);
		Serializer.SaveUInt(stream, this.bestScore);
		Serializer.SaveUInt(stream, this.thisWeekBestScore);
		Serializer.SaveSByte(stream, this.displayBlockType);
		Serializer.SaveUShort(stream, this.plusScoreRate);
		Serializer.SaveUShort(stream, this.plusExpRate);
		Serializer.SaveUShort(stream, this.petPlusExpRate);
		Serializer.SaveUInt(stream, this.rewardCoin);
		Serializer.SaveBoolean(stream, this.doRestart);
		Serializer.SaveMessage(stream, this.myInfo);
		Serializer.SaveByte(stream, this.leagueTicketCount);
		// The count goes out as a raw big-endian int rather than through Serializer, so Load must
		// read it with ReadInt32 and NetworkToHostOrder.
		stream.Write(IPAddress.HostToNetworkOrder(this.mapEventBlockInfo.Count));
		foreach (KeyValuePair<byte, ushort> current in this.mapEventBlockInfo)
		{
			Serializer.SaveByte(stream, current.Key);
			Serializer.SaveUShort(stream, current.Value);
		}
		Serializer.SaveUShort(stream, this.raidRedWhiteHyperBlockCount);
		Serializer.SaveByte(stream, this.luckyPocketPlayCount);
		Serializer.SaveBoolean(stream, this.isRandomPocketReward);
	}

	public override void Load(BinaryReader stream)
	{
		if (!this.bSubMessageFlag)
		{
			int num = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			// A mismatched ID stops the load with XDRException before any field is touched, for
			// example when a different message type is in the stream.
			if (num != nMsgID)
			{
				throw new XDRException("XXP_LINEPANGPANG_V40_0_LeaguePlayResultToC.Load() - Invalid message identifier");
			}
		}
		this.errCode = Serializer.LoadInt(stream);
		this.score = Serializer.LoadUInt(stream);
		this.bonusScore = Serializer.LoadUInt(stream);
		this.bonusScoreRate = Serializer.LoadByte(stream);
		this.itemBonusScore = Serializer.LoadUInt(stream);
		this.itemBonusScoreRate = Serializer.LoadUInt(stream);
		this.rareItemBonusScore = Serializer.LoadUInt(stream);
		this.rareItemBonusScoreRate = Serializer.LoadUInt(stream);
		this.rewardExp = Serializer.LoadUInt(stream);
		this.bestScore = Serializer.LoadUInt(stream);
		this.thisWeekBestScore = Serializer.LoadUInt(stream);
		this.displayBlockType = Serializer.LoadSByte(stream);
		this.plusScoreRate = Serializer.LoadUShort(stream);
		this.plusExpRate = Serializer.LoadUShort(stream);
		this.petPlusExpRate = Serializer.LoadUShort(stream);
		this.rewardCoin = Serializer.LoadUInt(stream);
		this.doRestart = Serializer.LoadBoolean(stream);
		Serializer.LoadMessage(stream, this.myInfo);
		this.leagueTicketCount = Serializer.LoadByte(stream);
		// Clearing first keeps entries from an earlier Load on the same instance from mixing with
		// the new ones.
		this.mapEventBlockInfo.Clear();
		// A count of zero or less runs no iterations and leaves the map empty; a stream holding
		// the same key twice makes Dictionary.Add throw ArgumentException.
		int num2 = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i = 0; i < num2; i++)
		{
			byte key = Serializer.LoadByte(stream);
			ushort value = Serializer.LoadUShort(stream);
			this.mapEventBlockInfo.Add(key, value);
		}
		this.raidRedWhiteHyperBlockCount = Serializer.LoadUShort(stream);
		this.luckyPocketPlayCount = Serializer.LoadByte(stream);
		this.isRandomPocketReward = Serializer.LoadBoolean(stream);
	}

	/// <summary>
	/// Must be set before GetLength, Save or Load to affect them, since each checks the flag first.
	/// </summary>
	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}
}
