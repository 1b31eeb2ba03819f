/*
 * Serializes and parses a request that holds only the signed 64-bit userNo, behind an optional
 * nMsgID header. GetLength, Save and Load agree on that layout, and Load refuses any stream whose
 * identifier is not nMsgID.
 */
using System.IO;
using System.Net;

public sealed class XXP_TELRERO_V31_BrownLuvConyEventMainToS : XDR.IMessage {
    public const int nMsgID = 177550858;
    private bool bSubMessageFlag;
    public long userNo;

    public XXP_TELRERO_V31_BrownLuvConyEventMainToS() {
        this.bSubMessageFlag = false;
    }

    public override int GetID() {
        return nMsgID;
    }

    public override string GetName() {
        return "XXP_TELRERO_V31_BrownLuvConyEventMainToS";
    }

    public override int GetLength() {
        int num = 0;
        if (!this.bSubMessageFlag) {
            num += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }
        return num + XDR.Translator.Serializer.GetLongLength(this.userNo);
    }

    public override void Save(BinaryWriter stream) {
        // The header goes straight through BinaryWriter as four bytes, and userNo follows through
        // the serializer.
        if (!this.bSubMessageFlag) {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        XDR.Translator.Serializer.SaveLong(stream, this.userNo);
    }

    public override void Load(BinaryReader stream) {
        if (!this.bSubMessageFlag) {
            int num = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            // The comparison happens after NetworkToHostOrder, so the identifier is matched in
            // host order whatever the machine's byte order.
            if (num != nMsgID) {
                throw new XDR.XDRException("XXP_TELRERO_V31_BrownLuvConyEventMainToS.Load() - Invalid message identifier");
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
