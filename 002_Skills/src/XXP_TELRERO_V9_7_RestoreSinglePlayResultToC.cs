/// <summary>
/// Holds an error code and a nested `XXP_TELRERO_V9_MyInfo` and converts them to and from a binary
/// stream, in that order. It is preceded by a 4-byte identifier unless the sub-message flag is set.
/// </summary>
public sealed class XXP_TELRERO_V9_7_RestoreSinglePlayResultToC : XDR.IMessage {
    public const int nMsgID = 77996938;
    private bool bSubMessageFlag;
    public int errCode;
    /// <summary>
    /// Never reassigned, so `Load` fills this object in place. Code that keeps a reference to it
    /// will see the newly loaded values.
    /// </summary>
    public XXP_TELRERO_V9_MyInfo myInfo = new XXP_TELRERO_V9_MyInfo();
    public XXP_TELRERO_V9_7_RestoreSinglePlayResultToC() {
        bSubMessageFlag = false;
    }
    public override int GetID() {
        return nMsgID;
    }
    public override string GetName() {
        return "XXP_TELRERO_V9_7_RestoreSinglePlayResultToC";
    }
    public override int GetLength() {
        int length = 0;
        if (!bSubMessageFlag) {
            length += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }
        length += XDR.Translator.Serializer.GetIntLength(errCode);
        length += XDR.Translator.Serializer.GetMessageLength((XDR.IMessage)myInfo);
        return length;
    }
    public override void Save(System.IO.BinaryWriter stream) {
        if (!bSubMessageFlag) {
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
        }
        XDR.Translator.Serializer.SaveInt(stream, errCode);
        XDR.Translator.Serializer.SaveMessage(stream, (XDR.IMessage)myInfo);
    }
    /// <summary>
    /// A mismatched identifier throws `XDRException` before `errCode` or `myInfo` is touched.
    /// </summary>
    public override void Load(System.IO.BinaryReader stream) {
        if (!bSubMessageFlag) {
            int msgId = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (msgId != nMsgID) {
                throw new XDR.XDRException("XXP_TELRERO_V9_7_RestoreSinglePlayResultToC.Load() - Invalid message identifier");
            }
        }
        errCode = XDR.Translator.Serializer.LoadInt(stream);
        XDR.Translator.Serializer.LoadMessage(stream, (XDR.IMessage)myInfo);
    }
    public override void SetSubMessageFlag(bool bSubMessageFlag) {
        this.bSubMessageFlag = bSubMessageFlag;
    }
    public override bool GetSubMessageFlag() {
        return bSubMessageFlag;
    }
}
