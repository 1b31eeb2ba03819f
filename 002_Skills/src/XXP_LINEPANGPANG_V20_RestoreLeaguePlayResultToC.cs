/*
 * Carries an error code and a nested XXP_TELRERO_V20_MyInfo message as one binary record.
 * GetLength, Save and Load walk the same fields in the same order: an optional message ID, then
 * errCode, then myInfo. This keeps the byte count, the written bytes and the read bytes in step.
 * The sub-message flag decides whether the ID is part of the record.
 */
using System.IO;
using System.Net;
using XDR;
using Serializer = XDR.Translator.Serializer;

public sealed class XXP_LINEPANGPANG_V20_RestoreLeaguePlayResultToC : IMessage
{
    public const int nMsgID = 109041866;
    private bool bSubMessageFlag;
    public int errCode;
    /// <summary>
    /// Load reads into this existing instance instead of assigning a new one, so the field must
    /// hold an object before Load runs.
    /// </summary>
    public XXP_TELRERO_V20_MyInfo myInfo = new XXP_TELRERO_V20_MyInfo();
    public XXP_LINEPANGPANG_V20_RestoreLeaguePlayResultToC()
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
        return ("XXP_LINEPANGPANG_V20_RestoreLeaguePlayResultToC");
    }

    // @Override
    public override int GetLength()
    {
        int nLength = 0;

        if (bSubMessageFlag == false)
        {
            nLength += Serializer.GetIntLength(nMsgID);
        }
        nLength += Serializer.GetIntLength(errCode);
        nLength += Serializer.GetMessageLength(myInfo);

        return nLength;
    }

    // @Override
    public override void Save(BinaryWriter stream)
    {
        if (bSubMessageFlag == false)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        Serializer.SaveInt(stream, errCode);
        Serializer.SaveMessage(stream, myInfo);
    }

    // @Override
    public override void Load(BinaryReader stream)
    {
        if (bSubMessageFlag == false)
        {
            // The ID is stored big-endian. On a mismatch the exception is thrown after the four ID
            // bytes have already been consumed.
            int nTemp = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nTemp != nMsgID)
            {
                throw new XDRException("XXP_LINEPANGPANG_V20_RestoreLeaguePlayResultToC.Load() - Invalid message identifier");
            }
        }

        errCode = Serializer.LoadInt(stream);
        Serializer.LoadMessage(stream, myInfo);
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
