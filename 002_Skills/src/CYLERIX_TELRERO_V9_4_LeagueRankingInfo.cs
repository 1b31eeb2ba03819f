/*
 * Writes one league ranking row to a stream and reads it back. The fields are rank, user number,
 * nick, score, photo URL, frame index and pet id, and Load must read them in exactly the order
 * Save writes them. Unless the sub-message flag is set, Save writes the message id first and Load
 * requires it. GetLength counts that id the same way. The flag must therefore be set before any of
 * the three methods is called.
 */
using System.IO;
using System.Net;

/// <summary>
/// One row of a league ranking, nested in the ranking replies as a sub-message.
/// </summary>
public sealed class CYLERIX_TELRERO_V9_4_LeagueRankingInfo : XDR.IMessage {
    public const int nMsgID = 122936042;
    /// <summary>
    /// False by default, so a standalone row carries its id. When true, Save, Load and GetLength
    /// all skip the id.
    /// </summary>
    private bool bSubMessageFlag;
    public uint rank;
    public long userNo;
    public string nick;
    public uint score;
    public string photoURL;
    public byte equipFrameIndex;
    public ushort equipPetID;

    public CYLERIX_TELRERO_V9_4_LeagueRankingInfo() {
        this.bSubMessageFlag = false;
    }

    public override int GetID() {
        return nMsgID;
    }

    public override string GetName() {
        return "CYLERIX_TELRERO_V9_4_LeagueRankingInfo";
    }

    public override int GetLength() {
        int num = 0;
        if (!this.bSubMessageFlag) {
            num += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }
        // Must count the same fields that Save writes, or any size computed from it will disagree
        // with the bytes actually written. Both strings are measured as UTF-8.
        return num + XDR.Translator.Serializer.GetUIntLength(this.rank) + XDR.Translator.Serializer.GetLongLength(this.userNo) + XDR.Translator.Serializer.GetStringLength(this.nick, "utf-8") + XDR.Translator.Serializer.GetUIntLength(this.score) + XDR.Translator.Serializer.GetStringLength(this.photoURL, "utf-8") + XDR.Translator.Serializer.GetByteLength(this.equipFrameIndex) + XDR.Translator.Serializer.GetUShortLength(this.equipPetID);
    }

    public override void Save(BinaryWriter stream) {
        if (!this.bSubMessageFlag) {
            // BinaryWriter writes little-endian, so HostToNetworkOrder makes the id big-endian.
            // Load swaps it back with NetworkToHostOrder.
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        XDR.Translator.Serializer.SaveUInt(stream, this.rank);
        XDR.Translator.Serializer.SaveLong(stream, this.userNo);
        XDR.Translator.Serializer.SaveString(stream, this.nick, "utf-8");
        XDR.Translator.Serializer.SaveUInt(stream, this.score);
        XDR.Translator.Serializer.SaveString(stream, this.photoURL, "utf-8");
        XDR.Translator.Serializer.SaveByte(stream, this.equipFrameIndex);
        XDR.Translator.Serializer.SaveUShort(stream, this.equipPetID);
    }

    public override void Load(BinaryReader stream) {
        if (!this.bSubMessageFlag) {
            int num = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            // A different id means the stream holds another message or is misaligned. The throw
            // leaves every field unchanged.
            if (num != nMsgID) {
                throw new XDR.XDRException("CYLERIX_TELRERO_V9_4_LeagueRankingInfo.Load() - Invalid message identifier");
            }
        }
        // Fields are read in Save's exact order. Reordering either side shifts and corrupts every
        // field after the change.
        this.rank = XDR.Translator.Serializer.LoadUInt(stream);
        this.userNo = XDR.Translator.Serializer.LoadLong(stream);
        this.nick = XDR.Translator.Serializer.LoadString(stream, "utf-8");
        this.score = XDR.Translator.Serializer.LoadUInt(stream);
        this.photoURL = XDR.Translator.Serializer.LoadString(stream, "utf-8");
        this.equipFrameIndex = XDR.Translator.Serializer.LoadByte(stream);
        this.equipPetID = XDR.Translator.Serializer.LoadUShort(stream);
    }

    public override void SetSubMessageFlag(bool bSubMessageFlag) {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag() {
        return this.bSubMessageFlag;
    }
}
