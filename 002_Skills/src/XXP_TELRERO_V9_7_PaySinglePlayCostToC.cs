/*
 * Reads the reply to a single-play payment as a fixed sequence of mixed-width values: an int error
 * code, two ushorts, two uints, four bytes, a uint and a boolean. Save writes and GetLength counts
 * the same sequence after the optional id header, and Load reads it back in that order. Because
 * the widths differ, a field swapped or resized on one side only shifts every later field.
 */
using System.IO;
using System.Net;

/// <summary>
/// Server's reply to the single-play payment: hearts and the refill timer, rubies, and the score
/// bonuses of this play.
/// </summary>
public sealed class XXP_TELRERO_V9_7_PaySinglePlayCostToC : XDR.IMessage {
    public const int nMsgID = 31939082;
    private bool bSubMessageFlag;
    /// <summary>
    /// Loaded first, but the fields after it are read in every case; nothing here checks its value.
    /// </summary>
    public int errCode;
    public ushort hp;
    /// <summary>
    /// A ushort, so the timer this carries holds at most 65535 seconds.
    /// </summary>
    public ushort remainSec;
    public uint cash;
    public uint thisWeekBestScore;
    /// <summary>
    /// These four byte fields each range from 0 to 255.
    /// </summary>
    public byte scoreEventPer;
    public byte gameItemBonusPer;
    public byte rareItemBonusPer;
    public byte lvBonusPer;
    public uint bonusChanceRareItemPrice;
    public bool bonusChanceRareItemOnSale;

    public XXP_TELRERO_V9_7_PaySinglePlayCostToC() {
        this.bSubMessageFlag = false;
    }

    public override int GetID() {
        return nMsgID;
    }

    public override string GetName() {
        return "XXP_TELRERO_V9_7_PaySinglePlayCostToC";
    }

    public override int GetLength() {
        int num = 0;
        if (!this.bSubMessageFlag) {
            num += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }
        // Counts each field in the order Save writes it below.
        return num + XDR.Translator.Serializer.GetIntLength(this.errCode) + XDR.Translator.Serializer.GetUShortLength(this.hp) + XDR.Translator.Serializer.GetUShortLength(this.remainSec) + XDR.Translator.Serializer.GetUIntLength(this.cash) + XDR.Translator.Serializer.GetUIntLength(this.thisWeekBestScore) + XDR.Translator.Serializer.GetByteLength(this.scoreEventPer) + XDR.Translator.Serializer.GetByteLength(this.gameItemBonusPer) + XDR.Translator.Serializer.GetByteLength(this.rareItemBonusPer) + XDR.Translator.Serializer.GetByteLength(this.lvBonusPer) + XDR.Translator.Serializer.GetUIntLength(this.bonusChanceRareItemPrice) + XDR.Translator.Serializer.GetBooleanLength(this.bonusChanceRareItemOnSale);
    }

    public override void Save(BinaryWriter stream) {
        if (!this.bSubMessageFlag) {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        XDR.Translator.Serializer.SaveInt(stream, this.errCode);
        XDR.Translator.Serializer.SaveUShort(stream, this.hp);
        XDR.Translator.Serializer.SaveUShort(stream, this.remainSec);
        XDR.Translator.Serializer.SaveUInt(stream, this.cash);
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
            if (num != nMsgID) {
                // A wrong id stops the load before errCode is read.
                throw new XDR.XDRException("XXP_TELRERO_V9_7_PaySinglePlayCostToC.Load() - Invalid message identifier");
            }
        }
        // Each load mirrors the Save call in the same position, and the types must match too: a
        // LoadUShort for a field saved with SaveUInt would misalign the rest.
        this.errCode = XDR.Translator.Serializer.LoadInt(stream);
        this.hp = XDR.Translator.Serializer.LoadUShort(stream);
        this.remainSec = XDR.Translator.Serializer.LoadUShort(stream);
        this.cash = XDR.Translator.Serializer.LoadUInt(stream);
        this.thisWeekBestScore = XDR.Translator.Serializer.LoadUInt(stream);
        this.scoreEventPer = XDR.Translator.Serializer.LoadByte(stream);
        this.gameItemBonusPer = XDR.Translator.Serializer.LoadByte(stream);
        this.rareItemBonusPer = XDR.Translator.Serializer.LoadByte(stream);
        this.lvBonusPer = XDR.Translator.Serializer.LoadByte(stream);
        this.bonusChanceRareItemPrice = XDR.Translator.Serializer.LoadUInt(stream);
        this.bonusChanceRareItemOnSale = XDR.Translator.Serializer.LoadBoolean(stream);
    }

    /// <summary>
    /// Set it before Load, since Load decides from it whether to read and check the id.
    /// </summary>
    public override void SetSubMessageFlag(bool bSubMessageFlag) {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag() {
        return this.bSubMessageFlag;
    }
}
