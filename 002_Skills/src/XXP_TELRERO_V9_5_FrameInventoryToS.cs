/*
 * Sends a single user number, optionally preceded by the 4-byte message ID, and reads it back the
 * same way. GetLength counts exactly what Save writes. Load rejects a stream whose ID differs from
 * nMsgID before it touches userNo.
 */
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;

public sealed class XXP_TELRERO_V9_5_FrameInventoryToS : IMessage
{
    public const int nMsgID = 162660170;

    private bool bSubMessageFlag;
    public long userNo;

    public XXP_TELRERO_V9_5_FrameInventoryToS()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "XXP_TELRERO_V9_5_FrameInventoryToS";
    }

    public override int GetLength()
    {
        int nLength = 0;

        if (!bSubMessageFlag)
        {
            nLength += Serializer.GetIntLength(nMsgID);
        }

        nLength += Serializer.GetLongLength(userNo);

        return nLength;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }

        Serializer.SaveLong(stream, userNo);
    }

    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            // The ID is read as big-endian to match HostToNetworkOrder in Save. When the
            // sub-message flag is set, this read is skipped and the first bytes are taken as
            // userNo.
            int nTestMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nTestMsgID != nMsgID)
            {
                throw new XDRException("XXP_TELRERO_V9_5_FrameInventoryToS.Load() - Invalid message identifier");
            }
        }

        userNo = Serializer.LoadLong(stream);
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
