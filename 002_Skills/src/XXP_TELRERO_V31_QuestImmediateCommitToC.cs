/*
 * Serializes and parses a reply that holds a signed error code, an unsigned cash amount and a
 * nested XXP_LINEPANGPANG_V25_NextQuestInfo message, in that order, after the optional identifier
 * header. The nested message is measured, written and read through the serializer's Message calls,
 * so its layout becomes part of this one. Load fills the nested instance that was created with the
 * object.
 */
using System.IO;
using System.Net;

public sealed class XXP_TELRERO_V31_QuestImmediateCommitToC : XDR.IMessage {
    public const int nMsgID = 188043578;
    private bool bSubMessageFlag;
    public int errCode;
    public uint cash;
    /// <summary>
    /// Created with the object because Load passes this instance to LoadMessage instead of
    /// assigning a result. Swapping in another instance before Load makes that instance the one
    /// that gets filled.
    /// </summary>
    public XXP_LINEPANGPANG_V25_NextQuestInfo nextQestInfo = new XXP_LINEPANGPANG_V25_NextQuestInfo();

    public XXP_TELRERO_V31_QuestImmediateCommitToC() {
        this.bSubMessageFlag = false;
    }

    public override int GetID() {
        return nMsgID;
    }

    public override string GetName() {
        return "XXP_TELRERO_V31_QuestImmediateCommitToC";
    }

    public override int GetLength() {
        int num = 0;
        if (!this.bSubMessageFlag) {
            num += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }
        // The nested message's length is added last, matching its position at the end of Save and
        // Load.
        return num + XDR.Translator.Serializer.GetIntLength(this.errCode) + XDR.Translator.Serializer.GetUIntLength(this.cash) + XDR.Translator.Serializer.GetMessageLength(this.nextQestInfo);
    }

    public override void Save(BinaryWriter stream) {
        if (!this.bSubMessageFlag) {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        XDR.Translator.Serializer.SaveInt(stream, this.errCode);
        XDR.Translator.Serializer.SaveUInt(stream, this.cash);
        XDR.Translator.Serializer.SaveMessage(stream, this.nextQestInfo);
    }

    public override void Load(BinaryReader stream) {
        if (!this.bSubMessageFlag) {
            int num = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (num != nMsgID) {
                throw new XDR.XDRException("XXP_TELRERO_V31_QuestImmediateCommitToC.Load() - Invalid message identifier");
            }
        }
        this.errCode = XDR.Translator.Serializer.LoadInt(stream);
        this.cash = XDR.Translator.Serializer.LoadUInt(stream);
        XDR.Translator.Serializer.LoadMessage(stream, this.nextQestInfo);
    }

    public override void SetSubMessageFlag(bool bSubMessageFlag) {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag() {
        return this.bSubMessageFlag;
    }
}
