/*
 * Serializes and parses one boolean, isOpen, behind an identifier header that bSubMessageFlag can
 * suppress when the message sits inside another. GetLength, Save and Load apply the same flag
 * test, so length and bytes stay in step.
 */
using System.IO;
using System.Net;

public sealed class XXP_TELRERO_V31_OpenBrownLuvConyEventToC : XDR.IMessage {
    public const int nMsgID = 4566186;
    private bool bSubMessageFlag;
    /// <summary>
    /// Starts as false until it is assigned or loaded.
    /// </summary>
    public bool isOpen;

    public XXP_TELRERO_V31_OpenBrownLuvConyEventToC() {
        this.bSubMessageFlag = false;
    }

    public override int GetID() {
        return nMsgID;
    }

    public override string GetName() {
        return "XXP_TELRERO_V31_OpenBrownLuvConyEventToC";
    }

    public override int GetLength() {
        int num = 0;
        if (!this.bSubMessageFlag) {
            num += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }
        return num + XDR.Translator.Serializer.GetBooleanLength(this.isOpen);
    }

    public override void Save(BinaryWriter stream) {
        if (!this.bSubMessageFlag) {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        XDR.Translator.Serializer.SaveBoolean(stream, this.isOpen);
    }

    public override void Load(BinaryReader stream) {
        if (!this.bSubMessageFlag) {
            int num = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            // Any identifier other than nMsgID stops Load here, before isOpen is read.
            if (num != nMsgID) {
                throw new XDR.XDRException("XXP_TELRERO_V31_OpenBrownLuvConyEventToC.Load() - Invalid message identifier");
            }
        }
        this.isOpen = XDR.Translator.Serializer.LoadBoolean(stream);
    }

    public override void SetSubMessageFlag(bool bSubMessageFlag) {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag() {
        return this.bSubMessageFlag;
    }
}
