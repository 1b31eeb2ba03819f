/*
 * Serializes and parses a message that carries a signed seconds count, an unsigned ticket count
 * and a nested XXP_TELRERO_V20_MyInfo message. GetLength, Save and Load walk the same fields in
 * the same order: an optional 4-byte identifier header, then remainLeagueSec, leagueTicketCount
 * and myInfo. The private bSubMessageFlag decides whether that header is present. The flag must be
 * set the same way before measuring, writing and reading, or the reported length and the bytes in
 * the stream stop matching.
 */
using System.IO;
using System.Net;

public sealed class XXP_TELRERO_V30_9_MainUIToC : XDR.IMessage {
    public const int nMsgID = 10535786;
    /// <summary>
    /// When true, the message is embedded in another one and carries no identifier of its own.
    /// </summary>
    private bool bSubMessageFlag;
    public int remainLeagueSec;
    public uint leagueTicketCount;
    /// <summary>
    /// Created with the object because Load fills this instance in place through LoadMessage
    /// instead of assigning a new one.
    /// </summary>
    public XXP_TELRERO_V20_MyInfo myInfo = new XXP_TELRERO_V20_MyInfo();

    public XXP_TELRERO_V30_9_MainUIToC() {
        this.bSubMessageFlag = false;
    }

    public override int GetID() {
        return nMsgID;
    }

    public override string GetName() {
        return "XXP_TELRERO_V30_9_MainUIToC";
    }

    public override int GetLength() {
        int num = 0;
        if (!this.bSubMessageFlag) {
            num += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }
        return num + XDR.Translator.Serializer.GetIntLength(this.remainLeagueSec) + XDR.Translator.Serializer.GetUIntLength(this.leagueTicketCount) + XDR.Translator.Serializer.GetMessageLength(this.myInfo);
    }

    public override void Save(BinaryWriter stream) {
        if (!this.bSubMessageFlag) {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        XDR.Translator.Serializer.SaveInt(stream, this.remainLeagueSec);
        XDR.Translator.Serializer.SaveUInt(stream, this.leagueTicketCount);
        XDR.Translator.Serializer.SaveMessage(stream, this.myInfo);
    }

    public override void Load(BinaryReader stream) {
        if (!this.bSubMessageFlag) {
            int num = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (num != nMsgID) {
                throw new XDR.XDRException("XXP_TELRERO_V30_9_MainUIToC.Load() - Invalid message identifier");
            }
        }
        this.remainLeagueSec = XDR.Translator.Serializer.LoadInt(stream);
        this.leagueTicketCount = XDR.Translator.Serializer.LoadUInt(stream);
        XDR.Translator.Serializer.LoadMessage(stream, this.myInfo);
    }

    public override void SetSubMessageFlag(bool bSubMessageFlag) {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag() {
        return this.bSubMessageFlag;
    }
}
