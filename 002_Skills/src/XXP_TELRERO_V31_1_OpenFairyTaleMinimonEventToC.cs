/*
 * Serializes and parses a single boolean, isOpen, optionally preceded by the message identifier.
 * Save and Load both test bSubMessageFlag first, so the header is written and expected under the
 * same condition. GetLength counts the header under that same condition too.
 */
using System.IO;
using System.Net;

public sealed class XXP_TELRERO_V31_1_OpenFairyTaleMinimonEventToC : XDR.IMessage {
    public const int nMsgID = 217764122;
    private bool bSubMessageFlag;
    /// <summary>
    /// Defaults to false, so a new message saved without setting this field sends false.
    /// </summary>
    public bool isOpen;

    public XXP_TELRERO_V31_1_OpenFairyTaleMinimonEventToC() {
        this.bSubMessageFlag = false;
    }

    public override int GetID() {
        return nMsgID;
    }

    public override string GetName() {
        return "XXP_TELRERO_V31_1_OpenFairyTaleMinimonEventToC";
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
            // If fewer than four bytes remain, ReadInt32 throws EndOfStreamException before this
            // identifier comparison is reached.
            int num = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (num != nMsgID) {
                throw new XDR.XDRException("XXP_TELRERO_V31_1_OpenFairyTaleMinimonEventToC.Load() - Invalid message identifier");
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
