/*
 * Encodes and decodes a message whose only payload is one boolean, isShow. GetLength, Save and
 * Load follow the same pattern as the other messages: an optional 4-byte big-endian ID header,
 * controlled by the sub-message flag, followed by the field.
 */
using System.Net;
using System.IO;
using XDR;
using XDR.Translator;

///
/// 메시지 XXP_LINEPANGPANG_V23_RareItemEventDisplayToC  241958218
///
public sealed class XXP_LINEPANGPANG_V23_RareItemEventDisplayToC : IMessage
{
    public const int nMsgID = 241958218;
    #region attribute field
    public bool isShow;
    #endregion

    private bool bSubMessageFlag;

    public XXP_LINEPANGPANG_V23_RareItemEventDisplayToC()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "XXP_LINEPANGPANG_V23_RareItemEventDisplayToC";
    }

    public override int GetLength()
    {
        int dataSize = 0;
        if (!bSubMessageFlag)
        {
            // Adds the header only when the message stands alone, which matches the condition in
            // Save; if the two conditions differed, the length would disagree with the bytes
            // actually written.
            dataSize += Serializer.GetIntLength(nMsgID);
        }
        dataSize += Serializer.GetBooleanLength(this.isShow);
        return dataSize;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        Serializer.SaveBoolean(stream, this.isShow);
    }

    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            // A header that does not match throws XDRException, and isShow keeps its previous
            // value.
            int msgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (msgID != nMsgID)
            {
                throw new XDRException("XXP_LINEPANGPANG_V23_RareItemEventDisplayToC.Load() - Invalid message identifier");
            }
        }
        // The boolean's encoding belongs to Serializer, so Save and Load have to use the matching
        // Save/Load pair.
        this.isShow = Serializer.LoadBoolean(stream);
    }


    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }
    public override bool GetSubMessageFlag()
    {
        return bSubMessageFlag;
    }
}
