/*
 * Sends a bare signal: outside a parent message it writes just its big-endian id, and inside one
 * it writes nothing. Load reads the id back and throws an XDRException on a mismatch.
 */
using System.IO;
using System.Net;

/// <summary>
/// Notice list signal; the lobby only logs that it arrived, so it carries no fields.
/// </summary>
public sealed class XXP_LINEPANGPANG_V3_NoticeListToC : XDR.IMessage {
    public const int nMsgID = 79542938;
    private bool bSubMessageFlag;

    public XXP_LINEPANGPANG_V3_NoticeListToC() {
        this.bSubMessageFlag = false;
    }

    public override int GetID() {
        return nMsgID;
    }

    public override string GetName() {
        return "XXP_LINEPANGPANG_V3_NoticeListToC";
    }

    public override int GetLength() {
        int num = 0;
        if (!this.bSubMessageFlag) {
            num += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }
        // With the flag set the length stays 0, since there are no fields.
        return num;
    }

    public override void Save(BinaryWriter stream) {
        if (!this.bSubMessageFlag) {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
    }

    public override void Load(BinaryReader stream) {
        if (!this.bSubMessageFlag) {
            int num = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            // The id is the only content checked; no further bytes are consumed.
            if (num != nMsgID) {
                throw new XDR.XDRException("XXP_LINEPANGPANG_V3_NoticeListToC.Load() - Invalid message identifier");
            }
        }
    }

    public override void SetSubMessageFlag(bool bSubMessageFlag) {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag() {
        return this.bSubMessageFlag;
    }
}
