/// <summary>
/// Holds one league play report (a user number, game sequence, score and combo counts, league
/// identifiers, pause time, a list of 16-bit block values, and hyper and chest counts) and converts
/// it to and from a binary stream. `GetLength`, `Save` and `Load` follow one wire order, which
/// differs from the order the fields are declared in. The list is the only part whose size varies.
/// It is framed as a 4-byte count followed by that many values. A 4-byte identifier comes first
/// unless the sub-message flag is set.
/// </summary>
public sealed class XXP_TELRERO_V9_7_LeaguePlayResultToS : XDR.IMessage {
    public const int nMsgID = 244782618;
    private bool bSubMessageFlag;
    public long userNo;
    public uint gameSeq;
    public uint score;
    public uint maxCombo;
    public uint accCombo;
    public uint leagueSeq;
    public sbyte leagueCategory;
    public bool useBonusChanceRareItem;
    public uint pauseSec;
    public ushort hyperCount;
    public byte treasureChestCount;
    /// <summary>
    /// Initialised inline so the count can be taken at any time. `Load` refills this same list
    /// rather than replacing it.
    /// </summary>
    public System.Collections.Generic.List<ushort> blockCount = new System.Collections.Generic.List<ushort>();
    public XXP_TELRERO_V9_7_LeaguePlayResultToS() {
        bSubMessageFlag = false;
    }
    public override int GetID() {
        return nMsgID;
    }
    public override string GetName() {
        return "XXP_TELRERO_V9_7_LeaguePlayResultToS";
    }
    /// <summary>
    /// The result grows with the list. The fixed fields are added in wire order, with the list
    /// counted between `pauseSec` and `hyperCount`.
    /// </summary>
    public override int GetLength() {
        int length = 0;
        if (!bSubMessageFlag) {
            length += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }
        length += XDR.Translator.Serializer.GetLongLength(userNo);
        length += XDR.Translator.Serializer.GetUIntLength(gameSeq);
        length += XDR.Translator.Serializer.GetUIntLength(score);
        length += XDR.Translator.Serializer.GetUIntLength(maxCombo);
        length += XDR.Translator.Serializer.GetUIntLength(accCombo);
        length += XDR.Translator.Serializer.GetUIntLength(leagueSeq);
        length += XDR.Translator.Serializer.GetSByteLength(leagueCategory);
        length += XDR.Translator.Serializer.GetBooleanLength(useBonusChanceRareItem);
        length += XDR.Translator.Serializer.GetUIntLength(pauseSec);
        // These 4 bytes match the `Int32` count that `Save` writes directly with
        // `BinaryWriter.Write(int)`. For example, three entries add 4 plus three `GetUShortLength`
        // results, and an empty list adds only 4.
        length += 4;
        foreach (ushort blockValue in blockCount) {
            length += XDR.Translator.Serializer.GetUShortLength(blockValue);
        }
        // `hyperCount` and `treasureChestCount` are declared before `blockCount` but go on the
        // wire after it. All three methods must keep that order.
        length += XDR.Translator.Serializer.GetUShortLength(hyperCount);
        length += XDR.Translator.Serializer.GetByteLength(treasureChestCount);
        return length;
    }
    public override void Save(System.IO.BinaryWriter stream) {
        if (!bSubMessageFlag) {
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
        }
        XDR.Translator.Serializer.SaveLong(stream, userNo);
        XDR.Translator.Serializer.SaveUInt(stream, gameSeq);
        XDR.Translator.Serializer.SaveUInt(stream, score);
        XDR.Translator.Serializer.SaveUInt(stream, maxCombo);
        XDR.Translator.Serializer.SaveUInt(stream, accCombo);
        XDR.Translator.Serializer.SaveUInt(stream, leagueSeq);
        XDR.Translator.Serializer.SaveSByte(stream, leagueCategory);
        XDR.Translator.Serializer.SaveBoolean(stream, useBonusChanceRareItem);
        XDR.Translator.Serializer.SaveUInt(stream, pauseSec);
        // The count is written directly rather than through the serializer. It is byte-swapped the
        // same way as the message identifier, and `Load` undoes that with `NetworkToHostOrder`.
        stream.Write(System.Net.IPAddress.HostToNetworkOrder(blockCount.Count));
        foreach (ushort blockValue in blockCount) {
            XDR.Translator.Serializer.SaveUShort(stream, blockValue);
        }
        XDR.Translator.Serializer.SaveUShort(stream, hyperCount);
        XDR.Translator.Serializer.SaveByte(stream, treasureChestCount);
    }
    public override void Load(System.IO.BinaryReader stream) {
        if (!bSubMessageFlag) {
            int msgId = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (msgId != nMsgID) {
                throw new XDR.XDRException("XXP_TELRERO_V9_7_LeaguePlayResultToS.Load() - Invalid message identifier");
            }
        }
        userNo = XDR.Translator.Serializer.LoadLong(stream);
        gameSeq = XDR.Translator.Serializer.LoadUInt(stream);
        score = XDR.Translator.Serializer.LoadUInt(stream);
        maxCombo = XDR.Translator.Serializer.LoadUInt(stream);
        accCombo = XDR.Translator.Serializer.LoadUInt(stream);
        leagueSeq = XDR.Translator.Serializer.LoadUInt(stream);
        leagueCategory = XDR.Translator.Serializer.LoadSByte(stream);
        useBonusChanceRareItem = XDR.Translator.Serializer.LoadBoolean(stream);
        pauseSec = XDR.Translator.Serializer.LoadUInt(stream);
        // Without clearing, a reused instance would append new values after those from an earlier
        // load.
        blockCount.Clear();
        // The count is read once in the loop initialiser. For example, a count of 2 reads two
        // ushorts, then `hyperCount`. A count of zero or less reads none and moves straight to
        // `hyperCount`.
        for (int count = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32()), i = 0; i < count; i++) {
            ushort blockValue = XDR.Translator.Serializer.LoadUShort(stream);
            blockCount.Add(blockValue);
        }
        hyperCount = XDR.Translator.Serializer.LoadUShort(stream);
        treasureChestCount = XDR.Translator.Serializer.LoadByte(stream);
    }
    public override void SetSubMessageFlag(bool bSubMessageFlag) {
        this.bSubMessageFlag = bSubMessageFlag;
    }
    public override bool GetSubMessageFlag() {
        return bSubMessageFlag;
    }
}
