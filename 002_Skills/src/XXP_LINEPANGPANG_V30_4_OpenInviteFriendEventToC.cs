/*
 * Sends an empty signal. With the sub-message flag unset, its whole body is the big-endian message
 * id; with the flag set, it writes and reads nothing. Load only checks that id and throws an
 * XDRException on any other.
 */
using System.IO;
using System.Net;

/// <summary>
/// Lobby extra whose presence alone tells that the invite-friends event is open.
/// </summary>
public sealed class XXP_LINEPANGPANG_V30_4_OpenInviteFriendEventToC : XDR.IMessage {
    public const int nMsgID = 49654554;
    private bool bSubMessageFlag;

    public XXP_LINEPANGPANG_V30_4_OpenInviteFriendEventToC() {
        this.bSubMessageFlag = false;
    }

    public override int GetID() {
        return nMsgID;
    }

    public override string GetName() {
        return "XXP_LINEPANGPANG_V30_4_OpenInviteFriendEventToC";
    }

    public override int GetLength() {
        int num = 0;
        if (!this.bSubMessageFlag) {
            num += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }
        // As a sub message this is 0, since no fields follow the id.
        return num;
    }

    public override void Save(BinaryWriter stream) {
        if (!this.bSubMessageFlag) {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
    }

    public override void Load(BinaryReader stream) {
        if (!this.bSubMessageFlag) {
            int num = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            // This comparison is the only check, so any frame whose first int matches is accepted.
            if (num != nMsgID) {
                throw new XDR.XDRException("XXP_LINEPANGPANG_V30_4_OpenInviteFriendEventToC.Load() - Invalid message identifier");
            }
        }
    }

    public override void SetSubMessageFlag(bool bSubMessageFlag) {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag() {
        return this.bSubMessageFlag;
    }
}
