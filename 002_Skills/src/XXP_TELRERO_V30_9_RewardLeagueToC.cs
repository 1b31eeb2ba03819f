/*
 * Serializes and parses a six-field message: two single bytes, an unsigned ranking, a boolean, a
 * signed reward type and an unsigned reward count. Save writes them after an optional big-endian
 * identifier header, and Load reads them back in the same order. GetLength adds up the sizes of
 * the same fields in that order. bSubMessageFlag switches the header on or off in all three
 * methods at once.
 */
using System.IO;
using System.Net;

public sealed class XXP_TELRERO_V30_9_RewardLeagueToC : XDR.IMessage {
    public const int nMsgID = 187730186;
    /// <summary>
    /// Private and settable only through SetSubMessageFlag. If the writer and the reader disagree
    /// on it, every field is read four bytes out of place.
    /// </summary>
    private bool bSubMessageFlag;
    public byte mon;
    public byte day;
    public uint ranking;
    public bool isRewardedFrame;
    /// <summary>
    /// rewardType is signed while ranking and rewardCount are unsigned, and Save and Load use the
    /// matching Int or UInt call. Mixing them up would turn a stored value above 2147483647 into a
    /// negative number on read.
    /// </summary>
    public int rewardType;
    public uint rewardCount;

    public XXP_TELRERO_V30_9_RewardLeagueToC() {
        this.bSubMessageFlag = false;
    }

    public override int GetID() {
        return nMsgID;
    }

    public override string GetName() {
        return "XXP_TELRERO_V30_9_RewardLeagueToC";
    }

    public override int GetLength() {
        int num = 0;
        if (!this.bSubMessageFlag) {
            num += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }
        return num + XDR.Translator.Serializer.GetByteLength(this.mon) + XDR.Translator.Serializer.GetByteLength(this.day) + XDR.Translator.Serializer.GetUIntLength(this.ranking) + XDR.Translator.Serializer.GetBooleanLength(this.isRewardedFrame) + XDR.Translator.Serializer.GetIntLength(this.rewardType) + XDR.Translator.Serializer.GetUIntLength(this.rewardCount);
    }

    public override void Save(BinaryWriter stream) {
        if (!this.bSubMessageFlag) {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        XDR.Translator.Serializer.SaveByte(stream, this.mon);
        XDR.Translator.Serializer.SaveByte(stream, this.day);
        XDR.Translator.Serializer.SaveUInt(stream, this.ranking);
        XDR.Translator.Serializer.SaveBoolean(stream, this.isRewardedFrame);
        XDR.Translator.Serializer.SaveInt(stream, this.rewardType);
        XDR.Translator.Serializer.SaveUInt(stream, this.rewardCount);
    }

    public override void Load(BinaryReader stream) {
        if (!this.bSubMessageFlag) {
            // The identifier is checked before any field is read, so a wrong message leaves mon,
            // day and the other fields unchanged.
            int num = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (num != nMsgID) {
                throw new XDR.XDRException("XXP_TELRERO_V30_9_RewardLeagueToC.Load() - Invalid message identifier");
            }
        }
        this.mon = XDR.Translator.Serializer.LoadByte(stream);
        this.day = XDR.Translator.Serializer.LoadByte(stream);
        this.ranking = XDR.Translator.Serializer.LoadUInt(stream);
        this.isRewardedFrame = XDR.Translator.Serializer.LoadBoolean(stream);
        this.rewardType = XDR.Translator.Serializer.LoadInt(stream);
        this.rewardCount = XDR.Translator.Serializer.LoadUInt(stream);
    }

    public override void SetSubMessageFlag(bool bSubMessageFlag) {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag() {
        return this.bSubMessageFlag;
    }
}
