/*
 * Serializes and parses a reply of eleven fields: a signed error code, a 16-bit seconds value,
 * four unsigned 32-bit amounts, four single-byte values and a trailing boolean. GetLength, Save
 * and Load list the fields in one fixed order, and that order is the wire layout. A field that is
 * moved or added in one of these methods must be moved or added in the other two. Unless
 * bSubMessageFlag is set, the layout starts with nMsgID in network byte order, and Load rejects a
 * stream whose first four bytes hold a different identifier.
 */
using System.IO;
using System.Net;

public sealed class XXP_TELRERO_V30_9_PayLeaguePlayCostToC : XDR.IMessage {
    public const int nMsgID = 236238490;
    private bool bSubMessageFlag;
    public int errCode;
    /// <summary>
    /// A ushort, so it holds 0 to 65535, and a larger int needs a cast that wraps; for example,
    /// 70000 cast to ushort stores 4464.
    /// </summary>
    public ushort remainSec;
    public uint cash;
    public uint leagueTicket;
    public uint thisWeekBestScore;
    /// <summary>
    /// Each of these byte fields holds 0 to 255 and takes one Save or Load call, and those calls
    /// run in declaration order.
    /// </summary>
    public byte scoreEventPer;
    public byte gameItemBonusPer;
    public byte rareItemBonusPer;
    public byte lvBonusPer;
    public uint bonusChanceRareItemPrice;
    public bool bonusChanceRareItemOnSale;

    public XXP_TELRERO_V30_9_PayLeaguePlayCostToC() {
        this.bSubMessageFlag = false;
    }

    public override int GetID() {
        return nMsgID;
    }

    public override string GetName() {
        return "XXP_TELRERO_V30_9_PayLeaguePlayCostToC";
    }

    public override int GetLength() {
        int num = 0;
        // Only a top-level message counts the identifier; as a sub-message, the length is the sum
        // of the field lengths alone.
        if (!this.bSubMessageFlag) {
            num += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }
        return num + XDR.Translator.Serializer.GetIntLength(this.errCode) + XDR.Translator.Serializer.GetUShortLength(this.remainSec) + XDR.Translator.Serializer.GetUIntLength(this.cash) + XDR.Translator.Serializer.GetUIntLength(this.leagueTicket) + XDR.Translator.Serializer.GetUIntLength(this.thisWeekBestScore) + XDR.Translator.Serializer.GetByteLength(this.scoreEventPer) + XDR.Translator.Serializer.GetByteLength(this.gameItemBonusPer) + XDR.Translator.Serializer.GetByteLength(this.rareItemBonusPer) + XDR.Translator.Serializer.GetByteLength(this.lvBonusPer) + XDR.Translator.Serializer.GetUIntLength(this.bonusChanceRareItemPrice) + XDR.Translator.Serializer.GetBooleanLength(this.bonusChanceRareItemOnSale);
    }

    public override void Save(BinaryWriter stream) {
        if (!this.bSubMessageFlag) {
            // HostToNetworkOrder puts the identifier in big-endian order, so on a little-endian
            // host the value 1 is written as bytes 00 00 00 01. Load undoes this with
            // NetworkToHostOrder.
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        XDR.Translator.Serializer.SaveInt(stream, this.errCode);
        XDR.Translator.Serializer.SaveUShort(stream, this.remainSec);
        XDR.Translator.Serializer.SaveUInt(stream, this.cash);
        XDR.Translator.Serializer.SaveUInt(stream, this.leagueTicket);
        XDR.Translator.Serializer.SaveUInt(stream, this.thisWeekBestScore);
        XDR.Translator.Serializer.SaveByte(stream, this.scoreEventPer);
        XDR.Translator.Serializer.SaveByte(stream, this.gameItemBonusPer);
        XDR.Translator.Serializer.SaveByte(stream, this.rareItemBonusPer);
        XDR.Translator.Serializer.SaveByte(stream, this.lvBonusPer);
        XDR.Translator.Serializer.SaveUInt(stream, this.bonusChanceRareItemPrice);
        XDR.Translator.Serializer.SaveBoolean(stream, this.bonusChanceRareItemOnSale);
    }

    public override void Load(BinaryReader stream) {
        if (!this.bSubMessageFlag) {
            int num = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            // A mismatch means the stream holds some other message or is out of step. Parsing
            // stops with XDRException before any field below is assigned.
            if (num != nMsgID) {
                throw new XDR.XDRException("XXP_TELRERO_V30_9_PayLeaguePlayCostToC.Load() - Invalid message identifier");
            }
        }
        this.errCode = XDR.Translator.Serializer.LoadInt(stream);
        this.remainSec = XDR.Translator.Serializer.LoadUShort(stream);
        this.cash = XDR.Translator.Serializer.LoadUInt(stream);
        this.leagueTicket = XDR.Translator.Serializer.LoadUInt(stream);
        this.thisWeekBestScore = XDR.Translator.Serializer.LoadUInt(stream);
        this.scoreEventPer = XDR.Translator.Serializer.LoadByte(stream);
        this.gameItemBonusPer = XDR.Translator.Serializer.LoadByte(stream);
        this.rareItemBonusPer = XDR.Translator.Serializer.LoadByte(stream);
        this.lvBonusPer = XDR.Translator.Serializer.LoadByte(stream);
        this.bonusChanceRareItemPrice = XDR.Translator.Serializer.LoadUInt(stream);
        this.bonusChanceRareItemOnSale = XDR.Translator.Serializer.LoadBoolean(stream);
    }

    public override void SetSubMessageFlag(bool bSubMessageFlag) {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag() {
        return this.bSubMessageFlag;
    }
}
