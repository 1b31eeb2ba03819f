/*
 * Serializes and parses a message whose only payload is the single byte missionNo, written after
 * the identifier header unless bSubMessageFlag is set. The same flag test appears in GetLength,
 * Save and Load, which keeps the computed length in step with what is written and read.
 */
using System.IO;
using System.Net;

public sealed class XXP_TELRERO_V31_BrownLuvConyEventRewardToC : XDR.IMessage {
    public const int nMsgID = 68668986;
    private bool bSubMessageFlag;
    /// <summary>
    /// A byte, so it holds 0 to 255; an unchecked cast of 256 stores 0.
    /// </summary>
    public byte missionNo;

    public XXP_TELRERO_V31_BrownLuvConyEventRewardToC() {
        this.bSubMessageFlag = false;
    }

    public override int GetID() {
        return nMsgID;
    }

    public override string GetName() {
        return "XXP_TELRERO_V31_BrownLuvConyEventRewardToC";
    }

    public override int GetLength() {
        int num = 0;
        if (!this.bSubMessageFlag) {
            num += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }
        return num + XDR.Translator.Serializer.GetByteLength(this.missionNo);
    }

    public override void Save(BinaryWriter stream) {
        if (!this.bSubMessageFlag) {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        XDR.Translator.Serializer.SaveByte(stream, this.missionNo);
    }

    public override void Load(BinaryReader stream) {
        if (!this.bSubMessageFlag) {
            int num = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (num != nMsgID) {
                // Throwing here leaves missionNo at its previous value, because it is assigned
                // only after the check passes.
                throw new XDR.XDRException("XXP_TELRERO_V31_BrownLuvConyEventRewardToC.Load() - Invalid message identifier");
            }
        }
        this.missionNo = XDR.Translator.Serializer.LoadByte(stream);
    }

    public override void SetSubMessageFlag(bool bSubMessageFlag) {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag() {
        return this.bSubMessageFlag;
    }
}
