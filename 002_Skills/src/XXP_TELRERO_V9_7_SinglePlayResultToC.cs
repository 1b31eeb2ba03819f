/// <summary>
/// Holds one result record (an error code, score and bonus figures, reward counts, a restart flag
/// and a nested `XXP_TELRERO_V9_MyInfo`) and converts it to and from a binary stream in one fixed
/// field order. Its layout is the same as `XXP_TELRERO_V9_7_LeaguePlayResultToC` except that it has
/// no `displayBlockType` between `bestScore` and `plusScoreRate`. The two types also carry
/// different identifiers, so each one's `Load` rejects the other's stream while the header is
/// present. A 4-byte identifier comes first unless the sub-message flag is set, and both sides must
/// use the same flag.
/// </summary>
public sealed class XXP_TELRERO_V9_7_SinglePlayResultToC : XDR.IMessage {
    /// <summary>
    /// `Load` throws `XDRException` when the first `Int32` read from the stream does not equal this
    /// value.
    /// </summary>
    public const int nMsgID = 149857274;
    /// <summary>
    /// This flag starts false. When it is true, the identifier is left out of `GetLength`, `Save`
    /// and `Load` alike.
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
    /// <summary>
    /// `plusScoreRate` follows directly after this on the wire. Reading these bytes with the league
    /// layout would take the next field as `displayBlockType` and shift everything after it.
    /// </summary>
    public uint bestScore;
    public ushort plusScoreRate;
    public ushort plusExpRate;
    public ushort petPlusExpRate;
    public byte treasureChestCount;
    public byte treasureKeyCount;
    public uint rewardCoin;
    public byte newYearPlayCount;
    public bool doRestart;
    /// <summary>
    /// Created at construction and never reassigned, so `Load` fills it in place through
    /// `LoadMessage`.
    /// </summary>
    public XXP_TELRERO_V9_MyInfo myInfo = new XXP_TELRERO_V9_MyInfo();
    public XXP_TELRERO_V9_7_SinglePlayResultToC() {
        bSubMessageFlag = false;
    }
    public override int GetID() {
        return nMsgID;
    }
    public override string GetName() {
        return "XXP_TELRERO_V9_7_SinglePlayResultToC";
    }
    /// <summary>
    /// Adds up each field's size in the same order `Save` writes them. The length changes only with
    /// the flag and the nested message, since this type has no lists.
    /// </summary>
    public override int GetLength() {
        int length = 0;
        if (!bSubMessageFlag) {
            // The identifier is counted only when `Save` would write it.
            length += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }
        length += XDR.Translator.Serializer.GetIntLength(errCode);
        length += XDR.Translator.Serializer.GetUIntLength(score);
        length += XDR.Translator.Serializer.GetUIntLength(bonusScore);
        length += XDR.Translator.Serializer.GetByteLength(bonusScoreRate);
        length += XDR.Translator.Serializer.GetUIntLength(itemBonusScore);
        length += XDR.Translator.Serializer.GetUIntLength(itemBonusScoreRate);
        length += XDR.Translator.Serializer.GetUIntLength(rareItemBonusScore);
        length += XDR.Translator.Serializer.GetUIntLength(rareItemBonusScoreRate);
        length += XDR.Translator.Serializer.GetUIntLength(rewardExp);
        length += XDR.Translator.Serializer.GetUIntLength(bestScore);
        length += XDR.Translator.Serializer.GetUShortLength(plusScoreRate);
        length += XDR.Translator.Serializer.GetUShortLength(plusExpRate);
        length += XDR.Translator.Serializer.GetUShortLength(petPlusExpRate);
        length += XDR.Translator.Serializer.GetByteLength(treasureChestCount);
        length += XDR.Translator.Serializer.GetByteLength(treasureKeyCount);
        length += XDR.Translator.Serializer.GetUIntLength(rewardCoin);
        length += XDR.Translator.Serializer.GetByteLength(newYearPlayCount);
        length += XDR.Translator.Serializer.GetBooleanLength(doRestart);
        length += XDR.Translator.Serializer.GetMessageLength((XDR.IMessage)myInfo);
        return length;
    }
    public override void Save(System.IO.BinaryWriter stream) {
        if (!bSubMessageFlag) {
            // The identifier is byte-swapped with `HostToNetworkOrder`, and `Load` reverses it
            // with `NetworkToHostOrder`.
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
        }
        XDR.Translator.Serializer.SaveInt(stream, errCode);
        XDR.Translator.Serializer.SaveUInt(stream, score);
        XDR.Translator.Serializer.SaveUInt(stream, bonusScore);
        XDR.Translator.Serializer.SaveByte(stream, bonusScoreRate);
        XDR.Translator.Serializer.SaveUInt(stream, itemBonusScore);
        XDR.Translator.Serializer.SaveUInt(stream, itemBonusScoreRate);
        XDR.Translator.Serializer.SaveUInt(stream, rareItemBonusScore);
        XDR.Translator.Serializer.SaveUInt(stream, rareItemBonusScoreRate);
        XDR.Translator.Serializer.SaveUInt(stream, rewardExp);
        XDR.Translator.Serializer.SaveUInt(stream, bestScore);
        XDR.Translator.Serializer.SaveUShort(stream, plusScoreRate);
        XDR.Translator.Serializer.SaveUShort(stream, plusExpRate);
        XDR.Translator.Serializer.SaveUShort(stream, petPlusExpRate);
        XDR.Translator.Serializer.SaveByte(stream, treasureChestCount);
        XDR.Translator.Serializer.SaveByte(stream, treasureKeyCount);
        XDR.Translator.Serializer.SaveUInt(stream, rewardCoin);
        XDR.Translator.Serializer.SaveByte(stream, newYearPlayCount);
        XDR.Translator.Serializer.SaveBoolean(stream, doRestart);
        XDR.Translator.Serializer.SaveMessage(stream, (XDR.IMessage)myInfo);
    }
    /// <summary>
    /// Overwrites every field in the order `Save` wrote them. `ReadInt32` throws
    /// `EndOfStreamException` if the header bytes are missing.
    /// </summary>
    public override void Load(System.IO.BinaryReader stream) {
        if (!bSubMessageFlag) {
            int msgId = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (msgId != nMsgID) {
                // The 4 header bytes are already consumed when this throws, and no field has been
                // changed.
                throw new XDR.XDRException("XXP_TELRERO_V9_7_SinglePlayResultToC.Load() - Invalid message identifier");
            }
        }
        errCode = XDR.Translator.Serializer.LoadInt(stream);
        score = XDR.Translator.Serializer.LoadUInt(stream);
        bonusScore = XDR.Translator.Serializer.LoadUInt(stream);
        bonusScoreRate = XDR.Translator.Serializer.LoadByte(stream);
        itemBonusScore = XDR.Translator.Serializer.LoadUInt(stream);
        itemBonusScoreRate = XDR.Translator.Serializer.LoadUInt(stream);
        rareItemBonusScore = XDR.Translator.Serializer.LoadUInt(stream);
        rareItemBonusScoreRate = XDR.Translator.Serializer.LoadUInt(stream);
        rewardExp = XDR.Translator.Serializer.LoadUInt(stream);
        bestScore = XDR.Translator.Serializer.LoadUInt(stream);
        plusScoreRate = XDR.Translator.Serializer.LoadUShort(stream);
        plusExpRate = XDR.Translator.Serializer.LoadUShort(stream);
        petPlusExpRate = XDR.Translator.Serializer.LoadUShort(stream);
        treasureChestCount = XDR.Translator.Serializer.LoadByte(stream);
        treasureKeyCount = XDR.Translator.Serializer.LoadByte(stream);
        rewardCoin = XDR.Translator.Serializer.LoadUInt(stream);
        newYearPlayCount = XDR.Translator.Serializer.LoadByte(stream);
        doRestart = XDR.Translator.Serializer.LoadBoolean(stream);
        // The nested message is read last, from the bytes after `doRestart`.
        XDR.Translator.Serializer.LoadMessage(stream, (XDR.IMessage)myInfo);
    }
    public override void SetSubMessageFlag(bool bSubMessageFlag) {
        this.bSubMessageFlag = bSubMessageFlag;
    }
    public override bool GetSubMessageFlag() {
        return bSubMessageFlag;
    }
}
