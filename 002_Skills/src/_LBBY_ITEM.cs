/*
 * Carries one owned item as a flat record: after the optional id header come a long, a UTF-8
 * string, two ints, a boolean, an int and two longs. GetLength, Save and Load keep that one order,
 * so any field change has to be made at the same place in all three. The sub-message flag drops
 * the id header from each of them.
 */
using System.IO;
using System.Net;

/// <summary>
/// One item the user owns. nEqipSlot above 0 is the slot it is equipped in; the dates are Unix seconds.
/// </summary>
public sealed class _LBBY_ITEM : XDR.IMessage {
    public const int nMsgID = 83982778;
    private bool bSubMessageFlag;
    public long llItemSeq;
    public string strItemId;
    /// <summary>
    /// nTotCount and nRemainCount are stored as sent; nothing here ties one to the other.
    /// </summary>
    public int nTotCount;
    public int nRemainCount;
    public bool bActivate;
    public int nEqipSlot;
    public long tItemExpiredDate;
    public long tItemUseExpiredDate;

    public _LBBY_ITEM() {
        this.bSubMessageFlag = false;
    }

    public override int GetID() {
        return nMsgID;
    }

    public override string GetName() {
        return "_LBBY_ITEM";
    }

    public override int GetLength() {
        int num = 0;
        if (!this.bSubMessageFlag) {
            num += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }
        // Terms follow Save's order, and the id is counted only when the flag is unset, matching
        // Save.
        return num + XDR.Translator.Serializer.GetLongLength(this.llItemSeq) + XDR.Translator.Serializer.GetStringLength(this.strItemId, "utf-8") + XDR.Translator.Serializer.GetIntLength(this.nTotCount) + XDR.Translator.Serializer.GetIntLength(this.nRemainCount) + XDR.Translator.Serializer.GetBooleanLength(this.bActivate) + XDR.Translator.Serializer.GetIntLength(this.nEqipSlot) + XDR.Translator.Serializer.GetLongLength(this.tItemExpiredDate) + XDR.Translator.Serializer.GetLongLength(this.tItemUseExpiredDate);
    }

    public override void Save(BinaryWriter stream) {
        if (!this.bSubMessageFlag) {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        XDR.Translator.Serializer.SaveLong(stream, this.llItemSeq);
        // The item id is written as utf-8, and Load must read it with the same encoding.
        XDR.Translator.Serializer.SaveString(stream, this.strItemId, "utf-8");
        XDR.Translator.Serializer.SaveInt(stream, this.nTotCount);
        XDR.Translator.Serializer.SaveInt(stream, this.nRemainCount);
        XDR.Translator.Serializer.SaveBoolean(stream, this.bActivate);
        XDR.Translator.Serializer.SaveInt(stream, this.nEqipSlot);
        XDR.Translator.Serializer.SaveLong(stream, this.tItemExpiredDate);
        XDR.Translator.Serializer.SaveLong(stream, this.tItemUseExpiredDate);
    }

    public override void Load(BinaryReader stream) {
        if (!this.bSubMessageFlag) {
            int num = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            // A wrong id throws before llItemSeq is read, so no field changes.
            if (num != nMsgID) {
                throw new XDR.XDRException("_LBBY_ITEM.Load() - Invalid message identifier");
            }
        }
        // Reads follow Save's order; if one fails part way, the fields read before it keep their
        // new values.
        this.llItemSeq = XDR.Translator.Serializer.LoadLong(stream);
        this.strItemId = XDR.Translator.Serializer.LoadString(stream, "utf-8");
        this.nTotCount = XDR.Translator.Serializer.LoadInt(stream);
        this.nRemainCount = XDR.Translator.Serializer.LoadInt(stream);
        this.bActivate = XDR.Translator.Serializer.LoadBoolean(stream);
        this.nEqipSlot = XDR.Translator.Serializer.LoadInt(stream);
        this.tItemExpiredDate = XDR.Translator.Serializer.LoadLong(stream);
        this.tItemUseExpiredDate = XDR.Translator.Serializer.LoadLong(stream);
    }

    /// <summary>
    /// Must be set before GetLength, Save or Load, as each checks it for the id header.
    /// </summary>
    public override void SetSubMessageFlag(bool bSubMessageFlag) {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag() {
        return this.bSubMessageFlag;
    }
}
