/// <summary>
/// Holds a full single-play record and converts it to and from a binary stream. It contains fixed
/// scalar fields, three variable-length lists (16-bit block values, 64-bit item codes and byte
/// entries), and trailing rare-item and mode flags. `GetLength`, `Save` and `Load` share one wire
/// order that differs from the declaration order. The rare-item and mode fields come after all
/// three lists. Each list is framed as a 4-byte count followed by its elements, and `Load` rebuilds
/// the lists in place. A 4-byte identifier comes first unless the sub-message flag is set.
/// </summary>
public sealed class XXP_TELRERO_V9_7_RestoreSinglePlayResultToS : XDR.IMessage {
    public const int nMsgID = 30072106;
    private bool bSubMessageFlag;
    public long userNo;
    public uint gameSeq;
    public byte lv;
    public long startDate;
    public uint score;
    public uint maxCombo;
    public uint accCombo;
    public bool useBonusChanceRareItem;
    public uint pauseSec;
    public ushort hyperCount;
    public byte treasureChestCount;
    /// <summary>
    /// Declared here, but `buyRareItem`, `buyRareItemCode` and `isSingleMode` are the last three
    /// values on the wire, after `useInventoryItemList`.
    /// </summary>
    public bool buyRareItem;
    public long buyRareItemCode;
    public bool isSingleMode;
    /// <summary>
    /// The three lists are created inline and never reassigned. `Load` clears and refills these
    /// same objects.
    /// </summary>
    public System.Collections.Generic.List<ushort> blockCount = new System.Collections.Generic.List<ushort>();
    public System.Collections.Generic.List<long> buyGameItemCodeList = new System.Collections.Generic.List<long>();
    public System.Collections.Generic.List<byte> useInventoryItemList = new System.Collections.Generic.List<byte>();
    public XXP_TELRERO_V9_7_RestoreSinglePlayResultToS() {
        bSubMessageFlag = false;
    }
    public override int GetID() {
        return nMsgID;
    }
    public override string GetName() {
        return "XXP_TELRERO_V9_7_RestoreSinglePlayResultToS";
    }
    /// <summary>
    /// The size varies with all three lists. Each list adds a 4-byte count plus its elements.
    /// </summary>
    public override int GetLength() {
        int length = 0;
        if (!bSubMessageFlag) {
            length += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }
        length += XDR.Translator.Serializer.GetLongLength(userNo);
        length += XDR.Translator.Serializer.GetUIntLength(gameSeq);
        length += XDR.Translator.Serializer.GetByteLength(lv);
        length += XDR.Translator.Serializer.GetLongLength(startDate);
        length += XDR.Translator.Serializer.GetUIntLength(score);
        length += XDR.Translator.Serializer.GetUIntLength(maxCombo);
        length += XDR.Translator.Serializer.GetUIntLength(accCombo);
        length += XDR.Translator.Serializer.GetBooleanLength(useBonusChanceRareItem);
        length += XDR.Translator.Serializer.GetUIntLength(pauseSec);
        // This is the count prefix for `blockCount`. For example, 5 entries add 4 plus five
        // `GetUShortLength` results.
        length += 4;
        foreach (ushort blockValue in blockCount) {
            length += XDR.Translator.Serializer.GetUShortLength(blockValue);
        }
        length += XDR.Translator.Serializer.GetUShortLength(hyperCount);
        length += XDR.Translator.Serializer.GetByteLength(treasureChestCount);
        // This is the count prefix for `buyGameItemCodeList`, counted after `treasureChestCount`
        // to match where `Save` writes it.
        length += 4;
        foreach (long itemCode in buyGameItemCodeList) {
            length += XDR.Translator.Serializer.GetLongLength(itemCode);
        }
        // This is the count prefix for `useInventoryItemList`. An empty list still adds these 4
        // bytes, because `Save` always writes the count.
        length += 4;
        foreach (byte inventoryItem in useInventoryItemList) {
            length += XDR.Translator.Serializer.GetByteLength(inventoryItem);
        }
        // These three fields are counted last, matching `Save` and `Load` rather than the
        // declaration order.
        length += XDR.Translator.Serializer.GetBooleanLength(buyRareItem);
        length += XDR.Translator.Serializer.GetLongLength(buyRareItemCode);
        length += XDR.Translator.Serializer.GetBooleanLength(isSingleMode);
        return length;
    }
    public override void Save(System.IO.BinaryWriter stream) {
        if (!bSubMessageFlag) {
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
        }
        XDR.Translator.Serializer.SaveLong(stream, userNo);
        XDR.Translator.Serializer.SaveUInt(stream, gameSeq);
        XDR.Translator.Serializer.SaveByte(stream, lv);
        XDR.Translator.Serializer.SaveLong(stream, startDate);
        XDR.Translator.Serializer.SaveUInt(stream, score);
        XDR.Translator.Serializer.SaveUInt(stream, maxCombo);
        XDR.Translator.Serializer.SaveUInt(stream, accCombo);
        XDR.Translator.Serializer.SaveBoolean(stream, useBonusChanceRareItem);
        XDR.Translator.Serializer.SaveUInt(stream, pauseSec);
        // Each list's count is written directly as a byte-swapped `Int32` just before its
        // elements, and `Load` reads it back with `NetworkToHostOrder`.
        stream.Write(System.Net.IPAddress.HostToNetworkOrder(blockCount.Count));
        foreach (ushort blockValue in blockCount) {
            XDR.Translator.Serializer.SaveUShort(stream, blockValue);
        }
        XDR.Translator.Serializer.SaveUShort(stream, hyperCount);
        XDR.Translator.Serializer.SaveByte(stream, treasureChestCount);
        stream.Write(System.Net.IPAddress.HostToNetworkOrder(buyGameItemCodeList.Count));
        foreach (long itemCode in buyGameItemCodeList) {
            XDR.Translator.Serializer.SaveLong(stream, itemCode);
        }
        stream.Write(System.Net.IPAddress.HostToNetworkOrder(useInventoryItemList.Count));
        foreach (byte inventoryItem in useInventoryItemList) {
            XDR.Translator.Serializer.SaveByte(stream, inventoryItem);
        }
        XDR.Translator.Serializer.SaveBoolean(stream, buyRareItem);
        XDR.Translator.Serializer.SaveLong(stream, buyRareItemCode);
        XDR.Translator.Serializer.SaveBoolean(stream, isSingleMode);
    }
    /// <summary>
    /// Mirrors `Save` field by field. Reading one list's count from the wrong position would
    /// misread everything after it.
    /// </summary>
    public override void Load(System.IO.BinaryReader stream) {
        if (!bSubMessageFlag) {
            int msgId = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (msgId != nMsgID) {
                throw new XDR.XDRException("XXP_TELRERO_V9_7_RestoreSinglePlayResultToS.Load() - Invalid message identifier");
            }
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
        // Each list is cleared before refilling, so reloading a reused instance replaces its
        // contents instead of appending to them.
        blockCount.Clear();
        for (int count = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32()), i = 0; i < count; i++) {
            ushort blockValue = XDR.Translator.Serializer.LoadUShort(stream);
            blockCount.Add(blockValue);
        }
        hyperCount = XDR.Translator.Serializer.LoadUShort(stream);
        treasureChestCount = XDR.Translator.Serializer.LoadByte(stream);
        buyGameItemCodeList.Clear();
        // For example, a count of 2 reads two longs, then moves on to the `useInventoryItemList`
        // count. A count of zero or less reads no elements.
        for (int count = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32()), i = 0; i < count; i++) {
            long itemCode = XDR.Translator.Serializer.LoadLong(stream);
            buyGameItemCodeList.Add(itemCode);
        }
        useInventoryItemList.Clear();
        for (int count = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32()), i = 0; i < count; i++) {
            byte inventoryItem = XDR.Translator.Serializer.LoadByte(stream);
            useInventoryItemList.Add(inventoryItem);
        }
        // Read after all three lists, matching where `Save` puts them.
        buyRareItem = XDR.Translator.Serializer.LoadBoolean(stream);
        buyRareItemCode = XDR.Translator.Serializer.LoadLong(stream);
        isSingleMode = XDR.Translator.Serializer.LoadBoolean(stream);
    }
    public override void SetSubMessageFlag(bool bSubMessageFlag) {
        this.bSubMessageFlag = bSubMessageFlag;
    }
    public override bool GetSubMessageFlag() {
        return bSubMessageFlag;
    }
}
