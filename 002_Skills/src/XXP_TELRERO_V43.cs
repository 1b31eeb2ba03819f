/*
 * Two message types of boolean fields follow the same contract as the rest. Save writes a
 * big-endian ID header unless the sub-message flag is set, then writes the fields in order. Load
 * checks that header against nMsgID and reads the fields back in that order, and GetLength adds up
 * the same parts. Neither type holds a list, so no element count is written.
 */
using System;
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;

public sealed class XXP_TELRERO_V43_0_OpenBingoQuestEventToC : IMessage
{
    public const int nMsgID = 100325146;
    private bool bSubMessageFlag;
    /// <summary>
    /// isOpen is written first and isAutoSelected second. Load reads them in that order, and since
    /// both are booleans a swap would go unnoticed.
    /// </summary>
    public System.Boolean isOpen;
    public System.Boolean isAutoSelected;

    public XXP_TELRERO_V43_0_OpenBingoQuestEventToC() {
        bSubMessageFlag = false;
    }

    public override System.Int32 GetID() {
        return nMsgID;
    }
    public override String GetName() {
        return "XXP_TELRERO_V43_0_OpenBingoQuestEventToC";
    }
    public override System.Int32 GetLength() {
        System.Int32 nLength = 0;
        if(!bSubMessageFlag) {
            nLength += Serializer.GetIntLength(nMsgID);
        }
        nLength += Serializer.GetBooleanLength(isOpen);
        nLength += Serializer.GetBooleanLength(isAutoSelected);
        return nLength;
    }
    public override void Save(BinaryWriter stream) {
        if(!bSubMessageFlag) {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        Serializer.SaveBoolean(stream, isOpen);
        Serializer.SaveBoolean(stream, isAutoSelected);
    }
    public override void Load(BinaryReader stream) {
        if(!bSubMessageFlag) {
            System.Int32 nRealMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            // A header with another type's ID throws XDRException before either boolean is read.
            if(nRealMsgID != nMsgID) {
                throw new XDRException("XXP_TELRERO_V43_0_OpenBingoQuestEventToC.Load() - Invalid message identifier");
            }
        }
        isOpen = Serializer.LoadBoolean(stream);
        isAutoSelected = Serializer.LoadBoolean(stream);
    }
    public override void SetSubMessageFlag(bool bSubMessageFlag) {
        this.bSubMessageFlag = bSubMessageFlag;
    }
    public override bool GetSubMessageFlag() {
        return bSubMessageFlag;
    }
}

public sealed class XXP_TELRERO_V43_0_BingoQuestEventFirstLoginToC : IMessage
{
    public const int nMsgID = 22346842;
    private bool bSubMessageFlag;
    /// <summary>
    /// The only field; the body is one boolean after the optional header.
    /// </summary>
    public System.Boolean isFirst;

    public XXP_TELRERO_V43_0_BingoQuestEventFirstLoginToC() {
        bSubMessageFlag = false;
    }

    public override System.Int32 GetID() {
        return nMsgID;
    }
    public override String GetName() {
        return "XXP_TELRERO_V43_0_BingoQuestEventFirstLoginToC";
    }
    public override System.Int32 GetLength() {
        System.Int32 nLength = 0;
        if(!bSubMessageFlag) {
            nLength += Serializer.GetIntLength(nMsgID);
        }
        // GetLength is the header term, when the flag is clear, plus the isFirst term.
        nLength += Serializer.GetBooleanLength(isFirst);
        return nLength;
    }
    public override void Save(BinaryWriter stream) {
        if(!bSubMessageFlag) {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        Serializer.SaveBoolean(stream, isFirst);
    }
    public override void Load(BinaryReader stream) {
        if(!bSubMessageFlag) {
            System.Int32 nRealMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            // Mismatched IDs throw here, after the four header bytes have been consumed.
            if(nRealMsgID != nMsgID) {
                throw new XDRException("XXP_TELRERO_V43_0_BingoQuestEventFirstLoginToC.Load() - Invalid message identifier");
            }
        }
        // isFirst is read only after the header check passes.
        isFirst = Serializer.LoadBoolean(stream);
    }
    public override void SetSubMessageFlag(bool bSubMessageFlag) {
        this.bSubMessageFlag = bSubMessageFlag;
    }
    public override bool GetSubMessageFlag() {
        return bSubMessageFlag;
    }
}
