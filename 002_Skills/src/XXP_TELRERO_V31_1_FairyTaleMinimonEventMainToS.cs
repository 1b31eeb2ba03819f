/*
 * Serializes and parses a request that carries only a 64-bit userNo, preceded by nMsgID in network
 * byte order unless bSubMessageFlag is set. GetLength, Save and Load all follow that two-part
 * layout, and Load throws XDRException when the leading identifier differs.
 */
using System.IO;
using System.Net;

public sealed class XXP_TELRERO_V31_1_FairyTaleMinimonEventMainToS : XDR.IMessage {
    public const int nMsgID = 70360522;
    private bool bSubMessageFlag;
    /// <summary>
    /// Written with SaveLong and read with LoadLong, so the full signed 64-bit range round-trips.
    /// Narrowing this field would change the layout and the length together.
    /// </summary>
    public long userNo;

    public XXP_TELRERO_V31_1_FairyTaleMinimonEventMainToS() {
        this.bSubMessageFlag = false;
    }

    public override int GetID() {
        return nMsgID;
    }

    public override string GetName() {
        return "XXP_TELRERO_V31_1_FairyTaleMinimonEventMainToS";
    }

    public override int GetLength() {
        int num = 0;
        if (!this.bSubMessageFlag) {
            num += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }
        return num + XDR.Translator.Serializer.GetLongLength(this.userNo);
    }

    public override void Save(BinaryWriter stream) {
        if (!this.bSubMessageFlag) {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        XDR.Translator.Serializer.SaveLong(stream, this.userNo);
    }

    public override void Load(BinaryReader stream) {
        if (!this.bSubMessageFlag) {
            int num = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (num != nMsgID) {
                throw new XDR.XDRException("XXP_TELRERO_V31_1_FairyTaleMinimonEventMainToS.Load() - Invalid message identifier");
            }
        }
        this.userNo = XDR.Translator.Serializer.LoadLong(stream);
    }

    public override void SetSubMessageFlag(bool bSubMessageFlag) {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag() {
        return this.bSubMessageFlag;
    }
}
