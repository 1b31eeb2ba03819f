/*
 * Sends a single long, userNo, as a binary record, preceded by the message ID when the sub-message
 * flag is false. GetLength, Save and Load all follow that one layout.
 */
using System.IO;
using System.Net;
using XDR;
using Serializer = XDR.Translator.Serializer;

public sealed class XXP_LINEPANGPANG_V23_DailyBonusInfoToS : IMessage
{
    public const int nMsgID = 58945146;
    private bool bSubMessageFlag;
    public long userNo;
    public XXP_LINEPANGPANG_V23_DailyBonusInfoToS()
    {
        bSubMessageFlag = false;
    }

    // @Override
    public override int GetID()
    {
        return nMsgID;
    }

    // @Override
    public override string GetName()
    {
        return ("XXP_LINEPANGPANG_V23_DailyBonusInfoToS");
    }

    // @Override
    public override int GetLength()
    {
        int nLength = 0;

        if (bSubMessageFlag == false)
        {
            nLength += Serializer.GetIntLength(nMsgID);
        }
        nLength += Serializer.GetLongLength(userNo);

        return nLength;
    }

    // @Override
    public override void Save(BinaryWriter stream)
    {
        if (bSubMessageFlag == false)
        {
            // The ID goes out big-endian, and Load converts it back with NetworkToHostOrder before
            // comparing it with nMsgID.
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        Serializer.SaveLong(stream, userNo);
    }

    // @Override
    public override void Load(BinaryReader stream)
    {
        if (bSubMessageFlag == false)
        {
            int nTemp = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            // A record with any other ID is refused with XDRException, so a stream positioned at
            // another message type is not read as this one, and userNo is left unchanged.
            if (nTemp != nMsgID)
            {
                throw new XDRException("XXP_LINEPANGPANG_V23_DailyBonusInfoToS.Load() - Invalid message identifier");
            }
        }

        userNo = Serializer.LoadLong(stream);
    }

    // @Override
    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    // @Override
    public override bool GetSubMessageFlag()
    {
        return (bSubMessageFlag);
    }

};
