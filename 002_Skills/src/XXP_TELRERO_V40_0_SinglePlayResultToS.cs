/*
 * Packs one play result bound for the server: scalar scores and counters, four lists of ushort
 * counts and a byte-to-ushort map. GetLength, Save and Load visit the fields in one fixed order.
 * Each list or map is preceded by a four-byte big-endian element count and then its elements. Load
 * clears every collection before filling it, so an instance can be reused. Any field that is
 * added, removed or reordered must change all three methods in the same way.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Net;
using XDR.Translator;

public sealed class XXP_TELRERO_V40_0_SinglePlayResultToS : XDR.IMessage
{
  public const int nMsgID = 86531194;

  /// <summary>
  /// The signed long and the unsigned counters go through different Serializer calls, such as
  /// SaveLong versus SaveUInt. Changing a field's type therefore means changing its call in
  /// GetLength, Save and Load together.
  /// </summary>
  public long userNo;
  public uint gameSeq;
  public uint score;
  public uint maxCombo;
  public uint accCombo;
  public ushort feverModeCount;
  public uint feverModeScore;
  /// <summary>
  /// Each collection starts empty rather than null, so Save and GetLength can read Count on a
  /// freshly built instance without setting it first.
  /// </summary>
  public List<ushort> feverModeBlockCount = new List<ushort>();
  public ushort feverModeHyperCount;
  public uint feverModeAccCombo;
  public bool lastBonusMode;
  public uint lastBonusScore;
  public List<ushort> lastBonusBlockCount = new List<ushort>();
  public ushort lastBonusHyperCount;
  public uint lastBonusAccCombo;
  public bool useBonusChanceRareItem;
  public uint pauseSec;
  public List<ushort> blockCount = new List<ushort>();
  public ushort hyperCount;
  public List<ushort> vecHyperCount = new List<ushort>();
  public byte treasureChestCount;
  public byte bingoTicketCount;
  public byte leagueTicketCount;
  /// <summary>
  /// Saved as key-value pairs in the order the dictionary enumerates them; Load rebuilds the map
  /// without depending on that order.
  /// </summary>
  public Dictionary<byte, ushort> mapEventBlockInfo = new Dictionary<byte, ushort>();
  public bool isSingleMode;

  private bool bSubMessageFlag;

  public XXP_TELRERO_V40_0_SinglePlayResultToS()
  {
    bSubMessageFlag = false;
  }

  public override int GetID()
  {
    return nMsgID;
  }

  public override string GetName()
  {
    return "XXP_TELRERO_V40_0_SinglePlayResultToS";
  }

  public override int GetLength()
  {
    int nLength = 0;
    // Each collection adds sizeof(int), that is 4, for its count, plus its per-element lengths.
    // For example, three entries in feverModeBlockCount add 4 plus three GetUShortLength results,
    // and an empty list adds just 4.
    if (!bSubMessageFlag) nLength += Serializer.GetIntLength(nMsgID);
    nLength += Serializer.GetLongLength(userNo);
    nLength += Serializer.GetUIntLength(gameSeq);
    nLength += Serializer.GetUIntLength(score);
    nLength += Serializer.GetUIntLength(maxCombo);
    nLength += Serializer.GetUIntLength(accCombo);
    nLength += Serializer.GetUShortLength(feverModeCount);
    nLength += Serializer.GetUIntLength(feverModeScore);
    nLength += sizeof(int);
    foreach (ushort item in feverModeBlockCount) nLength += Serializer.GetUShortLength(item);
    nLength += Serializer.GetUShortLength(feverModeHyperCount);
    nLength += Serializer.GetUIntLength(feverModeAccCombo);
    nLength += Serializer.GetBooleanLength(lastBonusMode);
    nLength += Serializer.GetUIntLength(lastBonusScore);
    nLength += sizeof(int);
    foreach (ushort item in lastBonusBlockCount) nLength += Serializer.GetUShortLength(item);
    nLength += Serializer.GetUShortLength(lastBonusHyperCount);
    nLength += Serializer.GetUIntLength(lastBonusAccCombo);
    nLength += Serializer.GetBooleanLength(useBonusChanceRareItem);
    nLength += Serializer.GetUIntLength(pauseSec);
    nLength += sizeof(int);
    foreach (ushort item in blockCount) nLength += Serializer.GetUShortLength(item);
    nLength += Serializer.GetUShortLength(hyperCount);
    nLength += sizeof(int);
    foreach (ushort item in vecHyperCount) nLength += Serializer.GetUShortLength(item);
    nLength += Serializer.GetByteLength(treasureChestCount);
    nLength += Serializer.GetByteLength(bingoTicketCount);
    nLength += Serializer.GetByteLength(leagueTicketCount);
    nLength += sizeof(int);
    // Each map entry counts its key and its value separately, matching the two writes per entry in
    // Save.
    foreach (KeyValuePair<byte, ushort> itemPair in mapEventBlockInfo)
    {
      nLength += Serializer.GetByteLength(itemPair.Key);
      nLength += Serializer.GetUShortLength(itemPair.Value);
    }
    nLength += Serializer.GetBooleanLength(isSingleMode);
    return nLength;
  }

  public override void Save(BinaryWriter stream)
  {
    if (!bSubMessageFlag) stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
    Serializer.SaveLong(stream, userNo);
    Serializer.SaveUInt(stream, gameSeq);
    Serializer.SaveUInt(stream, score);
    Serializer.SaveUInt(stream, maxCombo);
    Serializer.SaveUInt(stream, accCombo);
    Serializer.SaveUShort(stream, feverModeCount);
    Serializer.SaveUInt(stream, feverModeScore);
    // Counts go straight to the BinaryWriter after HostToNetworkOrder, so on a little-endian host
    // a count of 3 goes out as the bytes 00 00 00 03.
    stream.Write(IPAddress.HostToNetworkOrder(feverModeBlockCount.Count));
    foreach (ushort item in feverModeBlockCount) Serializer.SaveUShort(stream, item);
    Serializer.SaveUShort(stream, feverModeHyperCount);
    Serializer.SaveUInt(stream, feverModeAccCombo);
    Serializer.SaveBoolean(stream, lastBonusMode);
    Serializer.SaveUInt(stream, lastBonusScore);
    stream.Write(IPAddress.HostToNetworkOrder(lastBonusBlockCount.Count));
    foreach (ushort item in lastBonusBlockCount) Serializer.SaveUShort(stream, item);
    Serializer.SaveUShort(stream, lastBonusHyperCount);
    Serializer.SaveUInt(stream, lastBonusAccCombo);
    Serializer.SaveBoolean(stream, useBonusChanceRareItem);
    Serializer.SaveUInt(stream, pauseSec);
    stream.Write(IPAddress.HostToNetworkOrder(blockCount.Count));
    foreach (ushort item in blockCount) Serializer.SaveUShort(stream, item);
    Serializer.SaveUShort(stream, hyperCount);
    stream.Write(IPAddress.HostToNetworkOrder(vecHyperCount.Count));
    foreach (ushort item in vecHyperCount) Serializer.SaveUShort(stream, item);
    Serializer.SaveByte(stream, treasureChestCount);
    Serializer.SaveByte(stream, bingoTicketCount);
    Serializer.SaveByte(stream, leagueTicketCount);
    stream.Write(IPAddress.HostToNetworkOrder(mapEventBlockInfo.Count));
    // Writes the key, then the value, for each entry, the same order Load reads them back in.
    foreach (KeyValuePair<byte, ushort> itemPair in mapEventBlockInfo)
    {
      Serializer.SaveByte(stream, itemPair.Key);
      Serializer.SaveUShort(stream, itemPair.Value);
    }
    Serializer.SaveBoolean(stream, isSingleMode);
  }

  public override void Load(BinaryReader stream)
  {
    if (!bSubMessageFlag)
    {
      // The local shadows the constant, so the comparison names the class. The exception is thrown
      // before any field is read.
      int nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
      if (nMsgID != XXP_TELRERO_V40_0_SinglePlayResultToS.nMsgID)
        throw new XDR.XDRException("XXP_TELRERO_V40_0_SinglePlayResultToS.Load() - Invalid message identifier");
    }
    userNo = Serializer.LoadLong(stream);
    gameSeq = Serializer.LoadUInt(stream);
    score = Serializer.LoadUInt(stream);
    maxCombo = Serializer.LoadUInt(stream);
    accCombo = Serializer.LoadUInt(stream);
    feverModeCount = Serializer.LoadUShort(stream);
    feverModeScore = Serializer.LoadUInt(stream);
    // Cleared before reading so a reused instance keeps no elements from an earlier load. A count
    // of zero or less reads no elements.
    feverModeBlockCount.Clear();
    int feverModeBlockCountCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
    for (int i = 0; i < feverModeBlockCountCount; i++)
    {
      ushort item = Serializer.LoadUShort(stream);
      feverModeBlockCount.Add(item);
    }
    feverModeHyperCount = Serializer.LoadUShort(stream);
    feverModeAccCombo = Serializer.LoadUInt(stream);
    lastBonusMode = Serializer.LoadBoolean(stream);
    lastBonusScore = Serializer.LoadUInt(stream);
    lastBonusBlockCount.Clear();
    int lastBonusBlockCountCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
    for (int i = 0; i < lastBonusBlockCountCount; i++)
    {
      ushort item = Serializer.LoadUShort(stream);
      lastBonusBlockCount.Add(item);
    }
    lastBonusHyperCount = Serializer.LoadUShort(stream);
    lastBonusAccCombo = Serializer.LoadUInt(stream);
    useBonusChanceRareItem = Serializer.LoadBoolean(stream);
    pauseSec = Serializer.LoadUInt(stream);
    blockCount.Clear();
    int blockCountCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
    for (int i = 0; i < blockCountCount; i++)
    {
      ushort item = Serializer.LoadUShort(stream);
      blockCount.Add(item);
    }
    hyperCount = Serializer.LoadUShort(stream);
    vecHyperCount.Clear();
    int vecHyperCountCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
    for (int i = 0; i < vecHyperCountCount; i++)
    {
      ushort item = Serializer.LoadUShort(stream);
      vecHyperCount.Add(item);
    }
    treasureChestCount = Serializer.LoadByte(stream);
    bingoTicketCount = Serializer.LoadByte(stream);
    leagueTicketCount = Serializer.LoadByte(stream);
    mapEventBlockInfo.Clear();
    int mapEventBlockInfoCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
    for (int i = 0; i < mapEventBlockInfoCount; i++)
    {
      byte key = Serializer.LoadByte(stream);
      ushort value = Serializer.LoadUShort(stream);
      // Dictionary.Add throws ArgumentException on a repeated key. That aborts the load with the
      // earlier fields already replaced and isSingleMode still holding its old value.
      mapEventBlockInfo.Add(key, value);
    }
    isSingleMode = Serializer.LoadBoolean(stream);
  }

  /// <summary>
  /// When set, the identifier is left out of the length, the save and the load; the writer and the
  /// reader must use the same setting.
  /// </summary>
  public override void SetSubMessageFlag(bool bSubMessageFlag)
  {
    this.bSubMessageFlag = bSubMessageFlag;
  }

  public override bool GetSubMessageFlag()
  {
    return bSubMessageFlag;
  }
}
