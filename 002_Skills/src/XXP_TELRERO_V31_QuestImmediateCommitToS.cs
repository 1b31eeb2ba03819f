/*
 * Serializes and parses a request made of a signed 64-bit userNo followed by an unsigned 32-bit
 * questNo, with nMsgID in network byte order in front unless bSubMessageFlag is set. Save and Load
 * process the two fields in the same order. Reordering them in one method but not the other
 * misreads both values.
 */
using System.IO;
using System.Net;

public sealed class XXP_TELRERO_V31_QuestImmediateCommitToS : XDR.IMessage {
    public const int nMsgID = 209025210;
    private bool bSubMessageFlag;
    public long userNo;
    /// <summary>
    /// Unsigned, so it holds 0 to 4294967295.
    /// </summary>
    public uint questNo;

    public XXP_TELRERO_V31_QuestImmediateCommitToS() {
        this.bSubMessageFlag = false;
    }

    public override int GetID() {
        return nMsgID;
    }

    public override string GetName() {
        return "XXP_TELRERO_V31_QuestImmediateCommitToS";
    }

    public override int GetLength() {
        int num = 0;
        if (!this.bSubMessageFlag) {
            num += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }
        return num + XDR.Translator.Serializer.GetLongLength(this.userNo) + XDR.Translator.Serializer.GetUIntLength(this.questNo);
    }

    public override void Save(BinaryWriter stream) {
        if (!this.bSubMessageFlag) {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        XDR.Translator.Serializer.SaveLong(stream, this.userNo);
        XDR.Translator.Serializer.SaveUInt(stream, this.questNo);
    }

    public override void Load(BinaryReader stream) {
        if (!this.bSubMessageFlag) {
            int num = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (num != nMsgID) {
                throw new XDR.XDRException("XXP_TELRERO_V31_QuestImmediateCommitToS.Load() - Invalid message identifier");
            }
        }
        this.userNo = XDR.Translator.Serializer.LoadLong(stream);
        this.questNo = XDR.Translator.Serializer.LoadUInt(stream);
    }

    public override void SetSubMessageFlag(bool bSubMessageFlag) {
        // GetLength, Save and Load each check this flag. Changing it between the Save and the Load
        // of the same bytes shifts every field by four bytes.
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag() {
        return this.bSubMessageFlag;
    }
}
