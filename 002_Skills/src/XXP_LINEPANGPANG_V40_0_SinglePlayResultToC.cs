/*
 * Carries a play result (error code, scores and bonus rates, experience and coin rewards, treasure
 * counts, a nested player-info message, brown-related fields, ticket counts and an event-block
 * map) and converts it to and from a binary stream. Its layout shares its start and end with the
 * league result message, but it adds treasure, brown and bingo fields and drops displayBlockType,
 * so the two layouts are not interchangeable. GetLength, Save and Load must list fields in the
 * same order. In each, bSubMessageFlag decides whether a message-ID header leads the data.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;

public sealed class XXP_LINEPANGPANG_V40_0_SinglePlayResultToC : IMessage
{
	public const int nMsgID = 27415386;

	/// <summary>
	/// False after construction, so by default the message-ID header is counted, written and
	/// verified.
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

	public ushort plusScoreRate;

	public ushort plusExpRate;

	public ushort petPlusExpRate;

	public byte treasureChestCount;

	public byte treasureKeyCount;

	public uint rewardCoin;

	public bool doRestart;

	/// <summary>
	/// Loaded into this existing instance by Serializer.LoadMessage rather than replaced, and
	/// written between doRestart and isVsBrownPlay.
	/// </summary>
	public XXP_TELRERO_V20_MyInfo myInfo = new XXP_TELRERO_V20_MyInfo();

	/// <summary>
	/// isVsBrownPlay, brownID, brownGoalScore, brownWinCount and isWon are always serialized as a
	/// group, whether or not this flag is set.
	/// </summary>
	public bool isVsBrownPlay;

	public int brownID;

	public uint brownGoalScore;

	public ushort brownWinCount;

	public bool isWon;

	public byte rewardBingoTicket;

	public uint bingoTicketCount;

	public byte rewardLeagueTicket;

	public byte leagueTicketCount;

	/// <summary>
	/// Written as a 4-byte big-endian entry count followed by a byte key and ushort value per
	/// entry, in dictionary enumeration order.
	/// </summary>
	public Dictionary<byte, ushort> mapEventBlockInfo = new Dictionary<byte, ushort>();

	public ushort raidRedWhiteHyperBlockCount;

	public byte luckyPocketPlayCount;

	public bool isRandomPocketReward;

	public XXP_LINEPANGPANG_V40_0_SinglePlayResultToC()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "XXP_LINEPANGPANG_V40_0_SinglePlayResultToC";
	}

	/// <summary>
	/// Sums the size of each field in save order; only the map count uses a fixed literal, since it
	/// is written with BinaryWriter directly instead of through Serializer.
	/// </summary>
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
		num += Serializer.GetUShortLength(this.plusScoreRate);
		num += Serializer.GetUShortLength(this.plusExpRate);
		num += Serializer.GetUShortLength(this.petPlusExpRate);
		num += Serializer.GetByteLength(this.treasureChestCount);
		num += Serializer.GetByteLength(this.treasureKeyCount);
		num += Serializer.GetUIntLength(this.rewardCoin);
		num += Serializer.GetBooleanLength(this.doRestart);
		num += Serializer.GetMessageLength(this.myInfo);
		num += Serializer.GetBooleanLength(this.isVsBrownPlay);
		num += Serializer.GetIntLength(this.brownID);
		num += Serializer.GetUIntLength(this.brownGoalScore);
		num += Serializer.GetUShortLength(this.brownWinCount);
		num += Serializer.GetBooleanLength(this.isWon);
		num += Serializer.GetByteLength(this.rewardBingoTicket);
		num += Serializer.GetUIntLength(this.bingoTicketCount);
		num += Serializer.GetByteLength(this.rewardLeagueTicket);
		num += Serializer.GetByteLength(this.leagueTicketCount);
		// Example: a map with two entries adds 4 plus two byte lengths plus two ushort lengths; an
		// empty map adds just 4.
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
			// The ID is converted to network byte order before the 4-byte write, matching the
			// NetworkToHostOrder call in Load.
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
		Serializer.SaveUShort(stream, this.plusScoreRate);
		Serializer.SaveUShort(stream, this.plusExpRate);
		Serializer.SaveUShort(stream, this.petPlusExpRate);
		Serializer.SaveByte(stream, this.treasureChestCount);
		Serializer.SaveByte(stream, this.treasureKeyCount);
		Serializer.SaveUInt(stream, this.rewardCoin);
		Serializer.SaveBoolean(stream, this.doRestart);
		// The nested message is saved in place through Serializer.SaveMessage, so its own layout
		// sits in the middle of this one and must stay in step with GetMessageLength.
		Serializer.SaveMessage(stream, this.myInfo);
		Serializer.SaveBoolean(stream, this.isVsBrownPlay);
		Serializer.SaveInt(stream, this.brownID);
		Serializer.SaveUInt(stream, this.brownGoalScore);
		Serializer.SaveUShort(stream, this.brownWinCount);
		Serializer.SaveBoolean(stream, this.isWon);
		Serializer.SaveByte(stream, this.rewardBingoTicket);
		Serializer.SaveUInt(stream, this.bingoTicketCount);
		Serializer.SaveByte(stream, this.rewardLeagueTicket);
		Serializer.SaveByte(stream, this.leagueTicketCount);
		// Entry count goes first so Load knows how many key/value pairs to read before
		// raidRedWhiteHyperBlockCount.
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
			if (num != nMsgID)
			{
				// Thrown before any field is assigned, so a mismatched ID leaves the instance
				// unchanged.
				throw new XDRException("XXP_LINEPANGPANG_V40_0_SinglePlayResultToC.Load() - Invalid message identifier");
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
		this.plusScoreRate = Serializer.LoadUShort(stream);
		this.plusExpRate = Serializer.LoadUShort(stream);
		this.petPlusExpRate = Serializer.LoadUShort(stream);
		this.treasureChestCount = Serializer.LoadByte(stream);
		this.treasureKeyCount = Serializer.LoadByte(stream);
		this.rewardCoin = Serializer.LoadUInt(stream);
		this.doRestart = Serializer.LoadBoolean(stream);
		// Loads the nested message at the same position Save wrote it; a layout change inside it
		// shifts every field that follows here.
		Serializer.LoadMessage(stream, this.myInfo);
		this.isVsBrownPlay = Serializer.LoadBoolean(stream);
		this.brownID = Serializer.LoadInt(stream);
		this.brownGoalScore = Serializer.LoadUInt(stream);
		this.brownWinCount = Serializer.LoadUShort(stream);
		this.isWon = Serializer.LoadBoolean(stream);
		this.rewardBingoTicket = Serializer.LoadByte(stream);
		this.bingoTicketCount = Serializer.LoadUInt(stream);
		this.rewardLeagueTicket = Serializer.LoadByte(stream);
		this.leagueTicketCount = Serializer.LoadByte(stream);
		// Cleared so that a second Load on the same instance replaces rather than merges the map.
		this.mapEventBlockInfo.Clear();
		// Counts of zero or below read no entries; a key that appears twice makes Dictionary.Add
		// throw ArgumentException after earlier fields are already overwritten.
		int num2 = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i = 0; i < num2; i++)
		{
			byte key = Serializer.LoadByte(stream);
			ushort value = Serializer.LoadUShort(stream);
			this.mapEventBlockInfo.Add(key, value);
		}
		this.raidRedWhiteHyperBlockCount = Serializer.LoadUShort(stream);
		this.luckyPocketPlayCount = Serializer.LoadByte(stream);
		// Last field in save order; new fields must be appended after it in GetLength, Save and
		// Load alike.
		this.isRandomPocketReward = Serializer.LoadBoolean(stream);
	}

	/// <summary>
	/// The flag is read at the start of GetLength, Save and Load, so set it before calling any of
	/// them.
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
