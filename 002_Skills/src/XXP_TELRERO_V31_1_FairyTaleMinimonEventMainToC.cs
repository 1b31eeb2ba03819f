/*
 * Serializes and parses a reply made of a signed error code, four single-byte values and three
 * five-element arrays of sbyte, int and uint. GetLength, Save and Load hand each array to the
 * serializer as a whole, after the scalar fields, in the order isRewared, rewardType, rewardCount.
 * The arrays are allocated with the object, and Load fills those same arrays rather than replacing
 * them. As in the other messages, bSubMessageFlag controls whether the identifier header comes
 * before the fields.
 */
using System.IO;
using System.Net;

public sealed class XXP_TELRERO_V31_1_FairyTaleMinimonEventMainToC : XDR.IMessage {
    public const int nMsgID = 254532202;
    private bool bSubMessageFlag;
    public int errCode;
    public byte startMon;
    public byte startDay;
    public byte endMon;
    public byte endDay;
    /// <summary>
    /// All three arrays are created with length 5, so an index from 0 to 4 is valid in each, and
    /// every element starts at zero.
    /// </summary>
    public sbyte[] isRewared = new sbyte[0x5];
    public int[] rewardType = new int[0x5];
    public uint[] rewardCount = new uint[0x5];

    public XXP_TELRERO_V31_1_FairyTaleMinimonEventMainToC() {
        this.bSubMessageFlag = false;
    }

    public override int GetID() {
        return nMsgID;
    }

    public override string GetName() {
        return "XXP_TELRERO_V31_1_FairyTaleMinimonEventMainToC";
    }

    public override int GetLength() {
        int num = 0;
        if (!this.bSubMessageFlag) {
            num += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }
        // The array lengths come from overloads that take the whole array. Replacing an array with
        // one of another length changes this result as well as what Save passes along.
        return num + XDR.Translator.Serializer.GetIntLength(this.errCode) + XDR.Translator.Serializer.GetByteLength(this.startMon) + XDR.Translator.Serializer.GetByteLength(this.startDay) + XDR.Translator.Serializer.GetByteLength(this.endMon) + XDR.Translator.Serializer.GetByteLength(this.endDay) + XDR.Translator.Serializer.GetSByteLength(this.isRewared) + XDR.Translator.Serializer.GetIntLength(this.rewardType) + XDR.Translator.Serializer.GetUIntLength(this.rewardCount);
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
        XDR.Translator.Serializer.SaveSByte(stream, this.isRewared);
        XDR.Translator.Serializer.SaveInt(stream, this.rewardType);
        XDR.Translator.Serializer.SaveUInt(stream, this.rewardCount);
    }

    public override void Load(BinaryReader stream) {
        if (!this.bSubMessageFlag) {
            int num = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (num != nMsgID) {
                throw new XDR.XDRException("XXP_TELRERO_V31_1_FairyTaleMinimonEventMainToC.Load() - Invalid message identifier");
            }
        }
        this.errCode = XDR.Translator.Serializer.LoadInt(stream);
        this.startMon = XDR.Translator.Serializer.LoadByte(stream);
        this.startDay = XDR.Translator.Serializer.LoadByte(stream);
        this.endMon = XDR.Translator.Serializer.LoadByte(stream);
        this.endDay = XDR.Translator.Serializer.LoadByte(stream);
        // These overloads take the existing array and return nothing, so Load works on the arrays
        // created by the field initializers instead of allocating new ones.
        XDR.Translator.Serializer.LoadSByte(stream, this.isRewared);
        XDR.Translator.Serializer.LoadInt(stream, this.rewardType);
        XDR.Translator.Serializer.LoadUInt(stream, this.rewardCount);
    }

    public override void SetSubMessageFlag(bool bSubMessageFlag) {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag() {
        return this.bSubMessageFlag;
    }
}
