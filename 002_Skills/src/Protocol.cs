/*
 * Defines wire messages that implement XDR.IMessage, each a set of public fields with matching
 * GetLength, Save and Load methods. Save writes an optional four-byte message ID header and then
 * each field in a fixed order. Load reads that header back, throws XDR.XDRException if it does not
 * match, and then reads the fields in the same order. GetLength adds up the sizes of what Save
 * emits. Apart from the payload fields, each instance keeps one piece of state, bSubMessageFlag,
 * which removes the ID header from all three methods at once. Dictionary fields are sent as an
 * Int32 count followed by key/value pairs.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Net;

/// <summary>
/// Reply carrying errCode, blockCookie, a level limit and four seven-element arrays. Each array is
/// passed whole to the serializer's array overloads in GetLength, Save and Load.
/// </summary>
public sealed class XXP_LINEPANGPANG_V40_0_HyperBlockLevelInfoToC : XDR.IMessage
{
    /// <summary>
    /// Identifier that Save writes ahead of the payload unless the sub-message flag is set; Load
    /// compares the first Int32 it reads against this value.
    /// </summary>
    public const int nMsgID = 35677610;
    /// <summary>
    /// When true, GetLength, Save and Load all skip the four-byte ID header. Writer and reader must
    /// hold the same value, or every later field is read four bytes off.
    /// </summary>
    private bool bSubMessageFlag;
    public int errCode;
    public uint blockCookie;
    public ushort hyperBlockLevelLimit;
    /// <summary>
    /// Each of the four arrays is allocated with seven elements. Load passes these same instances
    /// to the serializer instead of assigning new arrays, so whatever array a field holds at that
    /// moment is the one that receives the loaded values.
    /// </summary>
    public ushort[] hyperBlockLevelList = new ushort[7];
    public uint[] hyperBlockUpgradePriceList = new uint[7];
    public uint[] hyperBlockBonusList = new uint[7];
    public uint[] UpgradeHyperBlockBonusList = new uint[7];

    /// <summary>
    /// Starts with the header included, which is also the default value of the field.
    /// </summary>
    public XXP_LINEPANGPANG_V40_0_HyperBlockLevelInfoToC()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }
    public override string GetName()
    {
        return "XXP_LINEPANGPANG_V40_0_HyperBlockLevelInfoToC";
    }
    /// <summary>
    /// Must list the same fields in the same order as Save. A field written in Save but not counted
    /// here makes the reported length short by that field's size.
    /// </summary>
    public override int GetLength()
    {
        int nLength = 0;
		// The ID header is counted only when Save will actually write it.
		if(!bSubMessageFlag){
	        nLength += XDR.Translator.Serializer.GetIntLength(nMsgID);
		}
        nLength += XDR.Translator.Serializer.GetIntLength(errCode);
        nLength += XDR.Translator.Serializer.GetUIntLength(blockCookie);
        nLength += XDR.Translator.Serializer.GetUShortLength(hyperBlockLevelLimit);
        nLength += XDR.Translator.Serializer.GetUShortLength(hyperBlockLevelList);
        nLength += XDR.Translator.Serializer.GetUIntLength(hyperBlockUpgradePriceList);
        nLength += XDR.Translator.Serializer.GetUIntLength(hyperBlockBonusList);
        nLength += XDR.Translator.Serializer.GetUIntLength(UpgradeHyperBlockBonusList);
        return nLength;
    }

    /// <summary>
    /// The write order here defines the wire layout and must match Load field for field.
    /// </summary>
    public override void Save(BinaryWriter stream)
    {
		if(!bSubMessageFlag){
        	// HostToNetworkOrder byte-swaps the ID before BinaryWriter.Write emits it, and Load
        	// reverses this with NetworkToHostOrder. Changing one side alone breaks the header
        	// check.
        	int value = System.Net.IPAddress.HostToNetworkOrder(nMsgID);
        	stream.Write(value);
		}
        XDR.Translator.Serializer.SaveInt(stream, errCode);
        XDR.Translator.Serializer.SaveUInt(stream, blockCookie);
        XDR.Translator.Serializer.SaveUShort(stream, hyperBlockLevelLimit);
        XDR.Translator.Serializer.SaveUShort(stream, hyperBlockLevelList);
        XDR.Translator.Serializer.SaveUInt(stream, hyperBlockUpgradePriceList);
        XDR.Translator.Serializer.SaveUInt(stream, hyperBlockBonusList);
        XDR.Translator.Serializer.SaveUInt(stream, UpgradeHyperBlockBonusList);
    }
    /// <summary>
    /// Reads in the exact order Save writes. Reading in any other order would silently assign bytes
    /// to the wrong fields.
    /// </summary>
    public override void Load(BinaryReader stream)
    {
		if(!bSubMessageFlag){
	        // The header is read as a raw Int32 and converted back to host order before it is
	        // compared.
	        int address = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
	        int readMsgID = address;
	        // On a mismatch the exception is thrown before any payload field is assigned, so the
	        // instance keeps its previous values.
	        if (readMsgID != nMsgID)
	        {
	            throw new XDR.XDRException("XXP_LINEPANGPANG_V40_0_HyperBlockLevelInfoToC.Load() - Invalid message identifier");
	        }
		}
        errCode= XDR.Translator.Serializer.LoadInt(stream);
        blockCookie= XDR.Translator.Serializer.LoadUInt(stream);
        hyperBlockLevelLimit= XDR.Translator.Serializer.LoadUShort(stream);
        // These calls fill the existing arrays in place; nothing is assigned back to the fields.
        XDR.Translator.Serializer.LoadUShort(stream, hyperBlockLevelList);
        XDR.Translator.Serializer.LoadUInt(stream, hyperBlockUpgradePriceList);
        XDR.Translator.Serializer.LoadUInt(stream, hyperBlockBonusList);
        XDR.Translator.Serializer.LoadUInt(stream, UpgradeHyperBlockBonusList);
    }
    /// <summary>
    /// Set this before calling GetLength, Save or Load, because all three read it to decide whether
    /// the header is present.
    /// </summary>
    public override void SetSubMessageFlag(bool bSubMessageFlag){
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag(){
        return bSubMessageFlag;
    }
};

/// <summary>
/// Request carrying userNo and a signed type byte. The layout is the optional ID header, then the
/// long, then the sbyte.
/// </summary>
public sealed class XXP_LINEPANGPANG_V40_0_HyperBlockUpgradeToS : XDR.IMessage
{
    /// <summary>
    /// Compared against the first Int32 of the stream in Load unless the flag is set.
    /// </summary>
    public const int nMsgID = 72061562;
    private bool bSubMessageFlag;
    public long userNo;
    public sbyte type;

    public XXP_LINEPANGPANG_V40_0_HyperBlockUpgradeToS()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }
    public override string GetName()
    {
        return "XXP_LINEPANGPANG_V40_0_HyperBlockUpgradeToS";
    }
    /// <summary>
    /// Counts the header only when it will be written, then the long and the sbyte. The result
    /// should equal the number of bytes Save produces for the same flag.
    /// </summary>
    public override int GetLength()
    {
        int nLength = 0;
		if(!bSubMessageFlag){
	        nLength += XDR.Translator.Serializer.GetIntLength(nMsgID);
		}
        nLength += XDR.Translator.Serializer.GetLongLength(userNo);
        nLength += XDR.Translator.Serializer.GetSByteLength(type);
        return nLength;
    }

    /// <summary>
    /// userNo comes before type on the wire, and Load depends on that order.
    /// </summary>
    public override void Save(BinaryWriter stream)
    {
		if(!bSubMessageFlag){
        	int value = System.Net.IPAddress.HostToNetworkOrder(nMsgID);
        	stream.Write(value);
		}
        XDR.Translator.Serializer.SaveLong(stream, userNo);
        XDR.Translator.Serializer.SaveSByte(stream, type);
    }
    /// <summary>
    /// A wrong ID throws XDR.XDRException before userNo or type is changed.
    /// </summary>
    public override void Load(BinaryReader stream)
    {
		if(!bSubMessageFlag){
	        int address = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
	        int readMsgID = address;
	        if (readMsgID != nMsgID)
	        {
	            throw new XDR.XDRException("XXP_LINEPANGPANG_V40_0_HyperBlockUpgradeToS.Load() - Invalid message identifier");
	        }
		}
        userNo= XDR.Translator.Serializer.LoadLong(stream);
        type= XDR.Translator.Serializer.LoadSByte(stream);
    }
    /// <summary>
    /// Both ends must agree on this value for the layout to line up.
    /// </summary>
    public override void SetSubMessageFlag(bool bSubMessageFlag){
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag(){
        return bSubMessageFlag;
    }
};

/// <summary>
/// Reply with errCode, a signed type, and single values for level, upgrade price, two bonuses and
/// blockCookie. Unlike HyperBlockLevelInfoToC, every payload value here is a scalar, not an array.
/// </summary>
public sealed class XXP_LINEPANGPANG_V40_0_HyperBlockUpgradeToC : XDR.IMessage
{
    public const int nMsgID = 173775146;
    private bool bSubMessageFlag;
    public int errCode;
    public sbyte type;
    public ushort blockLevel;
    public uint blockUpgradePrice;
    public uint blockBonus;
    public uint UpgradeBlockBonus;
    public uint blockCookie;

    public XXP_LINEPANGPANG_V40_0_HyperBlockUpgradeToC()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }
    public override string GetName()
    {
        return "XXP_LINEPANGPANG_V40_0_HyperBlockUpgradeToC";
    }
    /// <summary>
    /// Keep the field sequence identical to Save and Load. Here blockCookie comes last, while in
    /// HyperBlockLevelInfoToC it comes right after errCode.
    /// </summary>
    public override int GetLength()
    {
        int nLength = 0;
		if(!bSubMessageFlag){
	        nLength += XDR.Translator.Serializer.GetIntLength(nMsgID);
		}
        nLength += XDR.Translator.Serializer.GetIntLength(errCode);
        nLength += XDR.Translator.Serializer.GetSByteLength(type);
        nLength += XDR.Translator.Serializer.GetUShortLength(blockLevel);
        nLength += XDR.Translator.Serializer.GetUIntLength(blockUpgradePrice);
        nLength += XDR.Translator.Serializer.GetUIntLength(blockBonus);
        nLength += XDR.Translator.Serializer.GetUIntLength(UpgradeBlockBonus);
        nLength += XDR.Translator.Serializer.GetUIntLength(blockCookie);
        return nLength;
    }

    /// <summary>
    /// type is written as an sbyte directly after errCode and before blockLevel.
    /// </summary>
    public override void Save(BinaryWriter stream)
    {
		if(!bSubMessageFlag){
        	int value = System.Net.IPAddress.HostToNetworkOrder(nMsgID);
        	stream.Write(value);
		}
        XDR.Translator.Serializer.SaveInt(stream, errCode);
        XDR.Translator.Serializer.SaveSByte(stream, type);
        XDR.Translator.Serializer.SaveUShort(stream, blockLevel);
        XDR.Translator.Serializer.SaveUInt(stream, blockUpgradePrice);
        XDR.Translator.Serializer.SaveUInt(stream, blockBonus);
        XDR.Translator.Serializer.SaveUInt(stream, UpgradeBlockBonus);
        XDR.Translator.Serializer.SaveUInt(stream, blockCookie);
    }
    /// <summary>
    /// After the optional header check, reads the same seven fields in Save's order.
    /// </summary>
    public override void Load(BinaryReader stream)
    {
		if(!bSubMessageFlag){
	        int address = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
	        int readMsgID = address;
	        if (readMsgID != nMsgID)
	        {
	            throw new XDR.XDRException("XXP_LINEPANGPANG_V40_0_HyperBlockUpgradeToC.Load() - Invalid message identifier");
	        }
		}
        errCode= XDR.Translator.Serializer.LoadInt(stream);
        type= XDR.Translator.Serializer.LoadSByte(stream);
        blockLevel= XDR.Translator.Serializer.LoadUShort(stream);
        blockUpgradePrice= XDR.Translator.Serializer.LoadUInt(stream);
        blockBonus= XDR.Translator.Serializer.LoadUInt(stream);
        UpgradeBlockBonus= XDR.Translator.Serializer.LoadUInt(stream);
        blockCookie= XDR.Translator.Serializer.LoadUInt(stream);
    }
    /// <summary>
    /// Setting this to true drops the header from length, write and read together.
    /// </summary>
    public override void SetSubMessageFlag(bool bSubMessageFlag){
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag(){
        return bSubMessageFlag;
    }
};

/// <summary>
/// Notification carrying teamId, a map from int key to long score, and a trailing targetType byte.
/// The map is the only variable-length part.
/// </summary>
public sealed class XXP_LINEPANGPANG_V40_0_RaidEventNotifyTeamScoreToC : XDR.IMessage
{
    public const int nMsgID = 112479498;
    private bool bSubMessageFlag;
    public int teamId;
    /// <summary>
    /// Load clears and refills this dictionary rather than replacing it, so any other reference to
    /// the same dictionary sees the new contents.
    /// </summary>
    public Dictionary<int, long> mapTeamScore = new Dictionary<int, long>();
    public byte targetType;

    public XXP_LINEPANGPANG_V40_0_RaidEventNotifyTeamScoreToC()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }
    public override string GetName()
    {
        return "XXP_LINEPANGPANG_V40_0_RaidEventNotifyTeamScoreToC";
    }
    public override int GetLength()
    {
        int nLength = 0;
		if(!bSubMessageFlag){
	        nLength += XDR.Translator.Serializer.GetIntLength(nMsgID);
		}
        nLength += XDR.Translator.Serializer.GetIntLength(teamId);
		// Four bytes for the Int32 entry count, which Save writes directly with stream.Write,
		// apart from the per-entry sizes below.
		nLength += 4;
		// Each entry adds its key size and its value size. For two entries, the map contributes 4
		// plus twice the combined int and long length.
		foreach (var pair_mapTeamScore in this.mapTeamScore)
		{
			nLength += XDR.Translator.Serializer.GetIntLength(pair_mapTeamScore.Key);
			nLength += XDR.Translator.Serializer.GetLongLength(pair_mapTeamScore.Value);
		}
        nLength += XDR.Translator.Serializer.GetByteLength(targetType);
        return nLength;
    }

    public override void Save(BinaryWriter stream)
    {
		if(!bSubMessageFlag){
        	int value = System.Net.IPAddress.HostToNetworkOrder(nMsgID);
        	stream.Write(value);
		}
        XDR.Translator.Serializer.SaveInt(stream, teamId);
		{
			// The count is converted with HostToNetworkOrder and written as a raw Int32, matching
			// the NetworkToHostOrder read in Load.
			int value = System.Net.IPAddress.HostToNetworkOrder((int)(mapTeamScore.Count));
			stream.Write(value);
		}
		// Pairs are written in the dictionary's enumeration order, which Dictionary does not
		// define, so a receiver must not rely on entry order.
		foreach (var pair_mapTeamScore in mapTeamScore)
		{
			XDR.Translator.Serializer.SaveInt(stream, pair_mapTeamScore.Key);
			XDR.Translator.Serializer.SaveLong(stream, pair_mapTeamScore.Value);
		}
        XDR.Translator.Serializer.SaveByte(stream, targetType);
    }
    public override void Load(BinaryReader stream)
    {
		if(!bSubMessageFlag){
	        int address = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
	        int readMsgID = address;
	        if (readMsgID != nMsgID)
	        {
	            throw new XDR.XDRException("XXP_LINEPANGPANG_V40_0_RaidEventNotifyTeamScoreToC.Load() - Invalid message identifier");
	        }
		}
        teamId= XDR.Translator.Serializer.LoadInt(stream);
		// If the count is zero or negative, the loop never runs and the map stays empty.
		int loop_mapTeamScore = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
		// Clearing first keeps entries from an earlier Load out of the result.
		mapTeamScore.Clear();
		for (int i = 0; i < loop_mapTeamScore; ++i)
		{
			int temp_mapTeamScore_key;
			temp_mapTeamScore_key = XDR.Translator.Serializer.LoadInt(stream);
			long temp_mapTeamScore_value;
			temp_mapTeamScore_value = XDR.Translator.Serializer.LoadLong(stream);
			// Dictionary.Add throws ArgumentException on a duplicate key. Load then stops with the
			// map partly filled and targetType not yet read.
			mapTeamScore.Add(temp_mapTeamScore_key, temp_mapTeamScore_value);
		}
        // targetType follows the last pair, so a wrong count shifts where this byte is read from.
        targetType= XDR.Translator.Serializer.LoadByte(stream);
    }
    public override void SetSubMessageFlag(bool bSubMessageFlag){
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag(){
        return bSubMessageFlag;
    }
};

/// <summary>
/// Request carrying userNo and a raidType byte. RaidEventCheerToS and RaidEventReceiveRewardToS
/// have the same body layout, so with the flag set the bytes alone cannot tell the three apart.
/// </summary>
public sealed class XXP_LINEPANGPANG_V40_0_RaidEventMainToS : XDR.IMessage
{
    public const int nMsgID = 92958602;
    private bool bSubMessageFlag;
    public long userNo;
    public byte raidType;

    public XXP_LINEPANGPANG_V40_0_RaidEventMainToS()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }
    public override string GetName()
    {
        return "XXP_LINEPANGPANG_V40_0_RaidEventMainToS";
    }
    /// <summary>
    /// Header when this is not a sub-message, then the long and the byte.
    /// </summary>
    public override int GetLength()
    {
        int nLength = 0;
		if(!bSubMessageFlag){
	        nLength += XDR.Translator.Serializer.GetIntLength(nMsgID);
		}
        nLength += XDR.Translator.Serializer.GetLongLength(userNo);
        nLength += XDR.Translator.Serializer.GetByteLength(raidType);
        return nLength;
    }

    public override void Save(BinaryWriter stream)
    {
		if(!bSubMessageFlag){
        	int value = System.Net.IPAddress.HostToNetworkOrder(nMsgID);
        	stream.Write(value);
		}
        XDR.Translator.Serializer.SaveLong(stream, userNo);
        XDR.Translator.Serializer.SaveByte(stream, raidType);
    }
    /// <summary>
    /// The ID check is what rejects a CheerToS or ReceiveRewardToS body sent to this class, since
    /// their payloads have the same shape.
    /// </summary>
    public override void Load(BinaryReader stream)
    {
		if(!bSubMessageFlag){
	        int address = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
	        int readMsgID = address;
	        if (readMsgID != nMsgID)
	        {
	            throw new XDR.XDRException("XXP_LINEPANGPANG_V40_0_RaidEventMainToS.Load() - Invalid message identifier");
	        }
		}
        userNo= XDR.Translator.Serializer.LoadLong(stream);
        raidType= XDR.Translator.Serializer.LoadByte(stream);
    }
    public override void SetSubMessageFlag(bool bSubMessageFlag){
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag(){
        return bSubMessageFlag;
    }
};

/// <summary>
/// Reply whose layout puts one variable-length map in the middle, after the eight start and end
/// time bytes and before chearTeam. Every field after the map sits at an offset that depends on the
/// entry count.
/// </summary>
public sealed class XXP_LINEPANGPANG_V40_0_RaidEventMainToC : XDR.IMessage
{
    public const int nMsgID = 216906058;
    private bool bSubMessageFlag;
    public int errCode;
    public byte raidType;
    public bool currentRaid;
    /// <summary>
    /// Start and end times are sent as separate month, day, hour and minute bytes; this message has
    /// no year field.
    /// </summary>
    public byte startMon;
    public byte startDay;
    public byte startHour;
    public byte startMinute;
    public byte endMon;
    public byte endDay;
    public byte endHour;
    public byte endMinute;
    /// <summary>
    /// Load refills this in place after Clear, in the same way as the map in
    /// RaidEventNotifyTeamScoreToC.
    /// </summary>
    public Dictionary<int, long> mapTeamScore = new Dictionary<int, long>();
    public bool chearTeam;
    public int groupId;
    public int teamId;
    public byte eventStep;
    public byte targetType;
    public ushort targetGoalCount;
    public ushort targetCurCount;
    public int rewardType;
    public int rewardCount;
    public int rewardStackCount;
    public long rewardStackCountTotal;
    public long score;

    public XXP_LINEPANGPANG_V40_0_RaidEventMainToC()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }
    public override string GetName()
    {
        return "XXP_LINEPANGPANG_V40_0_RaidEventMainToC";
    }
    /// <summary>
    /// Mirrors Save. The map costs 4 bytes for the count plus each key's and value's size, and sits
    /// between endMinute and chearTeam.
    /// </summary>
    public override int GetLength()
    {
        int nLength = 0;
		if(!bSubMessageFlag){
	        nLength += XDR.Translator.Serializer.GetIntLength(nMsgID);
		}
        nLength += XDR.Translator.Serializer.GetIntLength(errCode);
        nLength += XDR.Translator.Serializer.GetByteLength(raidType);
        nLength += XDR.Translator.Serializer.GetBooleanLength(currentRaid);
        nLength += XDR.Translator.Serializer.GetByteLength(startMon);
        nLength += XDR.Translator.Serializer.GetByteLength(startDay);
        nLength += XDR.Translator.Serializer.GetByteLength(startHour);
        nLength += XDR.Translator.Serializer.GetByteLength(startMinute);
        nLength += XDR.Translator.Serializer.GetByteLength(endMon);
        nLength += XDR.Translator.Serializer.GetByteLength(endDay);
        nLength += XDR.Translator.Serializer.GetByteLength(endHour);
        nLength += XDR.Translator.Serializer.GetByteLength(endMinute);
		// Four bytes for the count that Save writes with stream.Write.
		nLength += 4;
		foreach (var pair_mapTeamScore in this.mapTeamScore)
		{
			nLength += XDR.Translator.Serializer.GetIntLength(pair_mapTeamScore.Key);
			nLength += XDR.Translator.Serializer.GetLongLength(pair_mapTeamScore.Value);
		}
        nLength += XDR.Translator.Serializer.GetBooleanLength(chearTeam);
        nLength += XDR.Translator.Serializer.GetIntLength(groupId);
        nLength += XDR.Translator.Serializer.GetIntLength(teamId);
        nLength += XDR.Translator.Serializer.GetByteLength(eventStep);
        nLength += XDR.Translator.Serializer.GetByteLength(targetType);
        nLength += XDR.Translator.Serializer.GetUShortLength(targetGoalCount);
        nLength += XDR.Translator.Serializer.GetUShortLength(targetCurCount);
        nLength += XDR.Translator.Serializer.GetIntLength(rewardType);
        nLength += XDR.Translator.Serializer.GetIntLength(rewardCount);
        nLength += XDR.Translator.Serializer.GetIntLength(rewardStackCount);
        nLength += XDR.Translator.Serializer.GetLongLength(rewardStackCountTotal);
        nLength += XDR.Translator.Serializer.GetLongLength(score);
        return nLength;
    }

    /// <summary>
    /// Any field added or moved here must be moved the same way in Load and GetLength, or every
    /// later field is misread.
    /// </summary>
    public override void Save(BinaryWriter stream)
    {
		if(!bSubMessageFlag){
        	int value = System.Net.IPAddress.HostToNetworkOrder(nMsgID);
        	stream.Write(value);
		}
        XDR.Translator.Serializer.SaveInt(stream, errCode);
        XDR.Translator.Serializer.SaveByte(stream, raidType);
        XDR.Translator.Serializer.SaveBoolean(stream, currentRaid);
        XDR.Translator.Serializer.SaveByte(stream, startMon);
        XDR.Translator.Serializer.SaveByte(stream, startDay);
        XDR.Translator.Serializer.SaveByte(stream, startHour);
        XDR.Translator.Serializer.SaveByte(stream, startMinute);
        XDR.Translator.Serializer.SaveByte(stream, endMon);
        XDR.Translator.Serializer.SaveByte(stream, endDay);
        XDR.Translator.Serializer.SaveByte(stream, endHour);
        XDR.Translator.Serializer.SaveByte(stream, endMinute);
		{
			// The count is converted with HostToNetworkOrder, the same conversion used for the ID
			// header.
			int value = System.Net.IPAddress.HostToNetworkOrder((int)(mapTeamScore.Count));
			stream.Write(value);
		}
		// Entry order follows Dictionary enumeration, which is not guaranteed.
		foreach (var pair_mapTeamScore in mapTeamScore)
		{
			XDR.Translator.Serializer.SaveInt(stream, pair_mapTeamScore.Key);
			XDR.Translator.Serializer.SaveLong(stream, pair_mapTeamScore.Value);
		}
        XDR.Translator.Serializer.SaveBoolean(stream, chearTeam);
        XDR.Translator.Serializer.SaveInt(stream, groupId);
        XDR.Translator.Serializer.SaveInt(stream, teamId);
        XDR.Translator.Serializer.SaveByte(stream, eventStep);
        XDR.Translator.Serializer.SaveByte(stream, targetType);
        XDR.Translator.Serializer.SaveUShort(stream, targetGoalCount);
        XDR.Translator.Serializer.SaveUShort(stream, targetCurCount);
        XDR.Translator.Serializer.SaveInt(stream, rewardType);
        XDR.Translator.Serializer.SaveInt(stream, rewardCount);
        XDR.Translator.Serializer.SaveInt(stream, rewardStackCount);
        XDR.Translator.Serializer.SaveLong(stream, rewardStackCountTotal);
        XDR.Translator.Serializer.SaveLong(stream, score);
    }
    /// <summary>
    /// After the header check, reads the fixed leading fields, then the counted map, then the
    /// remaining fields.
    /// </summary>
    public override void Load(BinaryReader stream)
    {
		if(!bSubMessageFlag){
	        int address = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
	        int readMsgID = address;
	        if (readMsgID != nMsgID)
	        {
	            throw new XDR.XDRException("XXP_LINEPANGPANG_V40_0_RaidEventMainToC.Load() - Invalid message identifier");
	        }
		}
        errCode= XDR.Translator.Serializer.LoadInt(stream);
        raidType= XDR.Translator.Serializer.LoadByte(stream);
        currentRaid= XDR.Translator.Serializer.LoadBoolean(stream);
        startMon= XDR.Translator.Serializer.LoadByte(stream);
        startDay= XDR.Translator.Serializer.LoadByte(stream);
        startHour= XDR.Translator.Serializer.LoadByte(stream);
        startMinute= XDR.Translator.Serializer.LoadByte(stream);
        endMon= XDR.Translator.Serializer.LoadByte(stream);
        endDay= XDR.Translator.Serializer.LoadByte(stream);
        endHour= XDR.Translator.Serializer.LoadByte(stream);
        endMinute= XDR.Translator.Serializer.LoadByte(stream);
		// A zero or negative count leaves the map empty, and reading continues at chearTeam.
		int loop_mapTeamScore = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
		mapTeamScore.Clear();
		for (int i = 0; i < loop_mapTeamScore; ++i)
		{
			int temp_mapTeamScore_key;
			temp_mapTeamScore_key = XDR.Translator.Serializer.LoadInt(stream);
			long temp_mapTeamScore_value;
			temp_mapTeamScore_value = XDR.Translator.Serializer.LoadLong(stream);
			// A duplicate key makes Add throw, so the fields from chearTeam through score keep
			// their previous values.
			mapTeamScore.Add(temp_mapTeamScore_key, temp_mapTeamScore_value);
		}
        chearTeam= XDR.Translator.Serializer.LoadBoolean(stream);
        groupId= XDR.Translator.Serializer.LoadInt(stream);
        teamId= XDR.Translator.Serializer.LoadInt(stream);
        eventStep= XDR.Translator.Serializer.LoadByte(stream);
        targetType= XDR.Translator.Serializer.LoadByte(stream);
        targetGoalCount= XDR.Translator.Serializer.LoadUShort(stream);
        targetCurCount= XDR.Translator.Serializer.LoadUShort(stream);
        rewardType= XDR.Translator.Serializer.LoadInt(stream);
        rewardCount= XDR.Translator.Serializer.LoadInt(stream);
        rewardStackCount= XDR.Translator.Serializer.LoadInt(stream);
        rewardStackCountTotal= XDR.Translator.Serializer.LoadLong(stream);
        score= XDR.Translator.Serializer.LoadLong(stream);
    }
    /// <summary>
    /// Must match between sender and receiver, as in every message here.
    /// </summary>
    public override void SetSubMessageFlag(bool bSubMessageFlag){
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag(){
        return bSubMessageFlag;
    }
};

/// <summary>
/// Request with the same userNo-plus-raidType body as RaidEventMainToS; only nMsgID distinguishes
/// the two.
/// </summary>
public sealed class XXP_LINEPANGPANG_V40_0_RaidEventCheerToS : XDR.IMessage
{
    public const int nMsgID = 266890202;
    private bool bSubMessageFlag;
    public long userNo;
    public byte raidType;

    public XXP_LINEPANGPANG_V40_0_RaidEventCheerToS()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }
    public override string GetName()
    {
        return "XXP_LINEPANGPANG_V40_0_RaidEventCheerToS";
    }
    /// <summary>
    /// Header when present, then the long and the byte.
    /// </summary>
    public override int GetLength()
    {
        int nLength = 0;
		if(!bSubMessageFlag){
	        nLength += XDR.Translator.Serializer.GetIntLength(nMsgID);
		}
        nLength += XDR.Translator.Serializer.GetLongLength(userNo);
        nLength += XDR.Translator.Serializer.GetByteLength(raidType);
        return nLength;
    }

    public override void Save(BinaryWriter stream)
    {
		if(!bSubMessageFlag){
        	int value = System.Net.IPAddress.HostToNetworkOrder(nMsgID);
        	stream.Write(value);
		}
        XDR.Translator.Serializer.SaveLong(stream, userNo);
        XDR.Translator.Serializer.SaveByte(stream, raidType);
    }
    /// <summary>
    /// Rejects any header other than this class's ID before reading userNo and raidType.
    /// </summary>
    public override void Load(BinaryReader stream)
    {
		if(!bSubMessageFlag){
	        int address = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
	        int readMsgID = address;
	        if (readMsgID != nMsgID)
	        {
	            throw new XDR.XDRException("XXP_LINEPANGPANG_V40_0_RaidEventCheerToS.Load() - Invalid message identifier");
	        }
		}
        userNo= XDR.Translator.Serializer.LoadLong(stream);
        raidType= XDR.Translator.Serializer.LoadByte(stream);
    }
    public override void SetSubMessageFlag(bool bSubMessageFlag){
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag(){
        return bSubMessageFlag;
    }
};

/// <summary>
/// Reply that carries only errCode and raidType.
/// </summary>
public sealed class XXP_LINEPANGPANG_V40_0_RaidEventCheerToC : XDR.IMessage
{
    public const int nMsgID = 123995354;
    private bool bSubMessageFlag;
    public int errCode;
    public byte raidType;

    public XXP_LINEPANGPANG_V40_0_RaidEventCheerToC()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }
    public override string GetName()
    {
        return "XXP_LINEPANGPANG_V40_0_RaidEventCheerToC";
    }
    /// <summary>
    /// Header when present, then errCode and the raidType byte.
    /// </summary>
    public override int GetLength()
    {
        int nLength = 0;
		if(!bSubMessageFlag){
	        nLength += XDR.Translator.Serializer.GetIntLength(nMsgID);
		}
        nLength += XDR.Translator.Serializer.GetIntLength(errCode);
        nLength += XDR.Translator.Serializer.GetByteLength(raidType);
        return nLength;
    }

    public override void Save(BinaryWriter stream)
    {
		if(!bSubMessageFlag){
        	int value = System.Net.IPAddress.HostToNetworkOrder(nMsgID);
        	stream.Write(value);
		}
        XDR.Translator.Serializer.SaveInt(stream, errCode);
        XDR.Translator.Serializer.SaveByte(stream, raidType);
    }
    /// <summary>
    /// After the header check, reads errCode before raidType, matching Save.
    /// </summary>
    public override void Load(BinaryReader stream)
    {
		if(!bSubMessageFlag){
	        int address = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
	        int readMsgID = address;
	        if (readMsgID != nMsgID)
	        {
	            throw new XDR.XDRException("XXP_LINEPANGPANG_V40_0_RaidEventCheerToC.Load() - Invalid message identifier");
	        }
		}
        errCode= XDR.Translator.Serializer.LoadInt(stream);
        raidType= XDR.Translator.Serializer.LoadByte(stream);
    }
    public override void SetSubMessageFlag(bool bSubMessageFlag){
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag(){
        return bSubMessageFlag;
    }
};

/// <summary>
/// Notification with an available flag and three int second counts. Unlike most replies here, it
/// carries no errCode.
/// </summary>
public sealed class XXP_LINEPANGPANG_V40_0_RaidEventNotifyRewardToC : XDR.IMessage
{
    public const int nMsgID = 124560298;
    private bool bSubMessageFlag;
    public bool available;
    public int totalSeconds;
    public int remainSeconds;
    public int remainSecondsNextRaid;

    public XXP_LINEPANGPANG_V40_0_RaidEventNotifyRewardToC()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }
    public override string GetName()
    {
        return "XXP_LINEPANGPANG_V40_0_RaidEventNotifyRewardToC";
    }
    /// <summary>
    /// One boolean and three ints after the optional header.
    /// </summary>
    public override int GetLength()
    {
        int nLength = 0;
		if(!bSubMessageFlag){
	        nLength += XDR.Translator.Serializer.GetIntLength(nMsgID);
		}
        nLength += XDR.Translator.Serializer.GetBooleanLength(available);
        nLength += XDR.Translator.Serializer.GetIntLength(totalSeconds);
        nLength += XDR.Translator.Serializer.GetIntLength(remainSeconds);
        nLength += XDR.Translator.Serializer.GetIntLength(remainSecondsNextRaid);
        return nLength;
    }

    /// <summary>
    /// available is written first, then totalSeconds, remainSeconds and remainSecondsNextRaid in
    /// declaration order.
    /// </summary>
    public override void Save(BinaryWriter stream)
    {
		if(!bSubMessageFlag){
        	int value = System.Net.IPAddress.HostToNetworkOrder(nMsgID);
        	stream.Write(value);
		}
        XDR.Translator.Serializer.SaveBoolean(stream, available);
        XDR.Translator.Serializer.SaveInt(stream, totalSeconds);
        XDR.Translator.Serializer.SaveInt(stream, remainSeconds);
        XDR.Translator.Serializer.SaveInt(stream, remainSecondsNextRaid);
    }
    /// <summary>
    /// Reads the same four fields in Save's order. A mismatched ID throws before available changes.
    /// </summary>
    public override void Load(BinaryReader stream)
    {
		if(!bSubMessageFlag){
	        int address = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
	        int readMsgID = address;
	        if (readMsgID != nMsgID)
	        {
	            throw new XDR.XDRException("XXP_LINEPANGPANG_V40_0_RaidEventNotifyRewardToC.Load() - Invalid message identifier");
	        }
		}
        available= XDR.Translator.Serializer.LoadBoolean(stream);
        totalSeconds= XDR.Translator.Serializer.LoadInt(stream);
        remainSeconds= XDR.Translator.Serializer.LoadInt(stream);
        remainSecondsNextRaid= XDR.Translator.Serializer.LoadInt(stream);
    }
    public override void SetSubMessageFlag(bool bSubMessageFlag){
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag(){
        return bSubMessageFlag;
    }
};

/// <summary>
/// Request with the same userNo-and-raidType body as RaidEventMainToS and RaidEventCheerToS; only
/// nMsgID tells them apart.
/// </summary>
public sealed class XXP_LINEPANGPANG_V40_0_RaidEventReceiveRewardToS : XDR.IMessage
{
    public const int nMsgID = 170651178;
    private bool bSubMessageFlag;
    public long userNo;
    public byte raidType;

    public XXP_LINEPANGPANG_V40_0_RaidEventReceiveRewardToS()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }
    public override string GetName()
    {
        return "XXP_LINEPANGPANG_V40_0_RaidEventReceiveRewardToS";
    }
    /// <summary>
    /// Header when present, then the long and the byte.
    /// </summary>
    public override int GetLength()
    {
        int nLength = 0;
		if(!bSubMessageFlag){
	        nLength += XDR.Translator.Serializer.GetIntLength(nMsgID);
		}
        nLength += XDR.Translator.Serializer.GetLongLength(userNo);
        nLength += XDR.Translator.Serializer.GetByteLength(raidType);
        return nLength;
    }

    public override void Save(BinaryWriter stream)
    {
		if(!bSubMessageFlag){
        	int value = System.Net.IPAddress.HostToNetworkOrder(nMsgID);
        	stream.Write(value);
		}
        XDR.Translator.Serializer.SaveLong(stream, userNo);
        XDR.Translator.Serializer.SaveByte(stream, raidType);
    }
    /// <summary>
    /// Checks the ID, then reads userNo and raidType in Save's order.
    /// </summary>
    public override void Load(BinaryReader stream)
    {
		if(!bSubMessageFlag){
	        int address = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
	        int readMsgID = address;
	        if (readMsgID != nMsgID)
	        {
	            throw new XDR.XDRException("XXP_LINEPANGPANG_V40_0_RaidEventReceiveRewardToS.Load() - Invalid message identifier");
	        }
		}
        userNo= XDR.Translator.Serializer.LoadLong(stream);
        raidType= XDR.Translator.Serializer.LoadByte(stream);
    }
    /// <summary>
    /// Change this only before a GetLength, Save or Load sequence, so that the computed length and
    /// the bytes actually written agree.
    /// </summary>
    public override void SetSubMessageFlag(bool bSubMessageFlag){
        this.bSubMessageFlag = bSubMessageFlag;
    }

    /// <summary>
    /// Lets callers see whether the header will be written and expected.
    /// </summary>
    public override bool GetSubMessageFlag(){
        return bSubMessageFlag;
    }
};
