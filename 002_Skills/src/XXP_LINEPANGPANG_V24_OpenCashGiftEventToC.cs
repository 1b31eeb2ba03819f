/*
 * Encodes a message that carries one boolean, isOpen, behind the optional 4-byte big-endian ID
 * header. GetLength, Save and Load follow the shared pattern, and the sub-message flag removes the
 * header from all three at once.
 */
using System.Net;
using System.IO;
using XDR;
using XDR.Translator;

///
/// 메시지 XXP_LINEPANGPANG_V24_OpenCashGiftEventToC  3848794
///
public sealed class XXP_LINEPANGPANG_V24_OpenCashGiftEventToC : IMessage
{
    public const int nMsgID = 3848794;
    #region attribute field
    public bool isOpen;
    #endregion

    private bool bSubMessageFlag;

    public XXP_LINEPANGPANG_V24_OpenCashGiftEventToC()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "XXP_LINEPANGPANG_V24_OpenCashGiftEventToC";
    }

    public override int GetLength()
    {
        int dataSize = 0;
        if (!bSubMessageFlag)
        {
            // The header is included only when the message stands alone, matching the condition in
            // Save.
            dataSize += Serializer.GetIntLength(nMsgID);
        }
        dataSize += Serializer.GetBooleanLength(this.isOpen);
        return dataSize;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        // The boolean goes through Serializer, so Load has to use the matching LoadBoolean.
        Serializer.SaveBoolean(stream, this.isOpen);
    }

    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int msgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (msgID != nMsgID)
            {
                // A mismatched header throws XDRException before isOpen is touched.
                throw new XDRException("XXP_LINEPANGPANG_V24_OpenCashGiftEventToC.Load() - Invalid message identifier");
            }
        }
        this.isOpen = Serializer.LoadBoolean(stream);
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
