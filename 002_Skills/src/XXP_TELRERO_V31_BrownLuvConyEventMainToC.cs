/*
 * Serializes and parses a reply that mixes scalar fields, two seven-element arrays and a UTF-8
 * string. The wire order is errCode, four single bytes, the rwdType and rwdCnt arrays, missionNo,
 * missionTitle, curPoint and goalPoint, and GetLength, Save and Load each walk exactly that list.
 * Load fills the two arrays in place and assigns missionTitle from the string the serializer
 * returns. The identifier header is included only while bSubMessageFlag is false.
 */
using System.IO;
using System.Net;

public sealed class XXP_TELRERO_V31_BrownLuvConyEventMainToC : XDR.IMessage {
    public const int nMsgID = 8035978;
    private bool bSubMessageFlag;
    public int errCode;
    public byte startMon;
    public byte startDay;
    public byte endMon;
    public byte endDay;
    /// <summary>
    /// Both arrays are created with length 7, so indices 0 to 6 are valid in each and the
    /// serializer receives arrays of equal length.
    /// </summary>
    public int[] rwdType = new int[0x7];
    public uint[] rwdCnt = new uint[0x7];
    public byte missionNo;
    /// <summary>
    /// Has no initializer, so, unlike the arrays, it stays null until it is set or loaded.
    /// </summary>
    public string missionTitle;
    public uint curPoint;
    public uint goalPoint;

    public XXP_TELRERO_V31_BrownLuvConyEventMainToC() {
        this.bSubMessageFlag = false;
    }

    public override int GetID() {
        return nMsgID;
    }

    public override string GetName() {
        return "XXP_TELRERO_V31_BrownLuvConyEventMainToC";
    }

    public override int GetLength() {
        int num = 0;
        if (!this.bSubMessageFlag) {
            num += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }
        // The string is measured with the same "utf-8" encoding name that Save writes it with. If
        // the encoding changes in one place but not the other, GetLength no longer agrees with the
        // bytes written; for example, "é" is one char but two UTF-8 bytes.
        return num + XDR.Translator.Serializer.GetIntLength(this.errCode) + XDR.Translator.Serializer.GetByteLength(this.startMon) + XDR.Translator.Serializer.GetByteLength(this.startDay) + XDR.Translator.Serializer.GetByteLength(this.endMon) + XDR.Translator.Serializer.GetByteLength(this.endDay) + XDR.Translator.Serializer.GetIntLength(this.rwdType) + XDR.Translator.Serializer.GetUIntLength(this.rwdCnt) + XDR.Translator.Serializer.GetByteLength(this.missionNo) + XDR.Translator.Serializer.GetStringLength(this.missionTitle, "utf-8") + XDR.Translator.Serializer.GetUIntLength(this.curPoint) + XDR.Translator.Serializer.GetUIntLength(this.goalPoint);
    }

    public override void Save(BinaryWriter stream) {
        if (!this.bSubMessageFlag) {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        XDR.Translator.Serializer.SaveInt(stream, this.errCode);
        XDR.Translator.Serializer.SaveByte(stream, this.startMon);
        XDR.Translator.Serializer.SaveByte(stream, this.startDay);
        XDR.Translator.Serializer.SaveByte(stream, this.endMon);
        XDR.Translator.Serializer.SaveByte(stream, this.endDay);
        XDR.Translator.Serializer.SaveInt(stream, this.rwdType);
        XDR.Translator.Serializer.SaveUInt(stream, this.rwdCnt);
        XDR.Translator.Serializer.SaveByte(stream, this.missionNo);
        XDR.Translator.Serializer.SaveString(stream, this.missionTitle, "utf-8");
        XDR.Translator.Serializer.SaveUInt(stream, this.curPoint);
        XDR.Translator.Serializer.SaveUInt(stream, this.goalPoint);
    }

    public override void Load(BinaryReader stream) {
        if (!this.bSubMessageFlag) {
            int num = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (num != nMsgID) {
                throw new XDR.XDRException("XXP_TELRERO_V31_BrownLuvConyEventMainToC.Load() - Invalid message identifier");
            }
        }
        this.errCode = XDR.Translator.Serializer.LoadInt(stream);
        this.startMon = XDR.Translator.Serializer.LoadByte(stream);
        this.startDay = XDR.Translator.Serializer.LoadByte(stream);
        this.endMon = XDR.Translator.Serializer.LoadByte(stream);
        this.endDay = XDR.Translator.Serializer.LoadByte(stream);
        XDR.Translator.Serializer.LoadInt(stream, this.rwdType);
        XDR.Translator.Serializer.LoadUInt(stream, this.rwdCnt);
        this.missionNo = XDR.Translator.Serializer.LoadByte(stream);
        // Load names the same encoding as Save, so text written by Save reads back as the same
        // characters.
        this.missionTitle = XDR.Translator.Serializer.LoadString(stream, "utf-8");
        this.curPoint = XDR.Translator.Serializer.LoadUInt(stream);
        this.goalPoint = XDR.Translator.Serializer.LoadUInt(stream);
    }

    public override void SetSubMessageFlag(bool bSubMessageFlag) {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag() {
        return this.bSubMessageFlag;
    }
}
