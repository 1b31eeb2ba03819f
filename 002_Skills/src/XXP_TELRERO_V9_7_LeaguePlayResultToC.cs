/// <summary>
/// Holds one result record (an error code, score and bonus figures, reward counts, a restart flag
/// and a nested `XXP_TELRERO_V9_MyInfo`) and converts it to and from a binary stream. `GetLength`,
/// `Save` and `Load` each walk the same fields in the same fixed order. The stream has no field
/// tags or per-field lengths, so a reader depends entirely on that order and on each field's type.
/// The private sub-message flag decides whether a 4-byte message identifier comes before the
/// fields. `Save` and `Load` must run with the same flag value.
/// </summary>
public sealed class XXP_TELRERO_V9_7_LeaguePlayResultToC : XDR.IMessage {
    /// <summary>
    /// `Save` writes this value first unless the instance is a sub-message. `Load` rejects any
    /// stream whose first `Int32` differs from it.
    /// </summary>
    public const int nMsgID = 219992250;
    /// <summary>
    /// This flag starts false, so a new instance writes, counts and checks the identifier. When it
    /// is true, `GetLength`, `Save` and `Load` all skip it. If the two sides disagree, every field
    /// is read 4 bytes off.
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
    public sbyte displayBlockType;
    public ushort plusScoreRate;
    public ushort plusExpRate;
    public ushort petPlusExpRate;
    public byte treasureChestCount;
    public byte treasureKeyCount;
    public uint rewardCoin;
    public byte newYearPlayCount;
    public bool doRestart;
    /// <summary>
    /// Created at construction so `GetLength` and `Save` have an instance to work on. `Load` never
    /// reassigns this field; it passes the existing object to `LoadMessage` to be filled.
    /// </summary>
    public XXP_TELRERO_V9_MyInfo myInfo = new XXP_TELRERO_V9_MyInfo();
    public XXP_TELRERO_V9_7_LeaguePlayResultToC() {
        bSubMessageFlag = false;
    }
    public override int GetID() {
        return nMsgID;
    }
    public override string GetName() {
        return "XXP_TELRERO_V9_7_LeaguePlayResultToC";
    }
    /// <summary>
    /// Adds up the size of each field in the order `Save` writes them. A field added to or removed
    /// from `Save` and `Load` must change here too, or the reported length will not match the
    /// written bytes.
    /// </summary>
    public override int GetLength() {
        int length = 0;
        // Counted only when `Save` would write the header, so the total matches the stream for
        // both flag settings.
        if (!bSubMessageFlag) {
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
        length += XDR.Translator.Serializer.GetSByteLength(displayBlockType);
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
            // The identifier goes through `HostToNetworkOrder` before `BinaryWriter` writes it.
            // `Load` reverses this with `NetworkToHostOrder`, so the two stay paired.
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
        XDR.Translator.Serializer.SaveSByte(stream, displayBlockType);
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
    /// Reads the fields back in exactly the order `Save` wrote them. Each field is overwritten in
    /// place, so one instance can be loaded again and again.
    /// </summary>
    public override void Load(System.IO.BinaryReader stream) {
        if (!bSubMessageFlag) {
            // `ReadInt32` throws `EndOfStreamException` if fewer than four bytes remain.
            int msgId = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            // On a mismatch the 4 header bytes have already been consumed and no field has been
            // changed.
            if (msgId != nMsgID) {
                throw new XDR.XDRException("XXP_TELRERO_V9_7_LeaguePlayResultToC.Load() - Invalid message identifier");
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
        displayBlockType = XDR.Translator.Serializer.LoadSByte(stream);
        plusScoreRate = XDR.Translator.Serializer.LoadUShort(stream);
        plusExpRate = XDR.Translator.Serializer.LoadUShort(stream);
        petPlusExpRate = XDR.Translator.Serializer.LoadUShort(stream);
        treasureChestCount = XDR.Translator.Serializer.LoadByte(stream);
        treasureKeyCount = XDR.Translator.Serializer.LoadByte(stream);
        rewardCoin = XDR.Translator.Serializer.LoadUInt(stream);
        newYearPlayCount = XDR.Translator.Serializer.LoadByte(stream);
        doRestart = XDR.Translator.Serializer.LoadBoolean(stream);
        // The nested message is read last, so it uses whatever bytes follow `doRestart`.
        XDR.Translator.Serializer.LoadMessage(stream, (XDR.IMessage)myInfo);
    }
    public override void SetSubMessageFlag(bool bSubMessageFlag) {
        this.bSubMessageFlag = bSubMessageFlag;
    }
    public override bool GetSubMessageFlag() {
        return bSubMessageFlag;
    }
}
