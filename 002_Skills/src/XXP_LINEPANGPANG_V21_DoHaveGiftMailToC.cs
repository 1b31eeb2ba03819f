/*
 * Carries a single boolean, doHaveGiftMail, as a binary record that is optionally led by the
 * message ID. GetLength, Save and Load agree on that layout: the ID when the sub-message flag is
 * false, then the boolean.
 */
using System.IO;
using System.Net;
using XDR;
using Serializer = XDR.Translator.Serializer;

public sealed class XXP_LINEPANGPANG_V21_DoHaveGiftMailToC : IMessage
{
    public const int nMsgID = 260415834;
    private bool bSubMessageFlag;
    public bool doHaveGiftMail;
    public XXP_LINEPANGPANG_V21_DoHaveGiftMailToC()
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
        return ("XXP_LINEPANGPANG_V21_DoHaveGiftMailToC");
    }

    // @Override
    public override int GetLength()
    {
        int nLength = 0;

        if (bSubMessageFlag == false)
        {
            nLength += Serializer.GetIntLength(nMsgID);
        }
        nLength += Serializer.GetBooleanLength(doHaveGiftMail);

        return nLength;
    }

    // @Override
    public override void Save(BinaryWriter stream)
    {
        if (bSubMessageFlag == false)
        {
            // HostToNetworkOrder makes the four ID bytes big-endian regardless of the machine's
            // own byte order.
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        Serializer.SaveBoolean(stream, doHaveGiftMail);
    }

    // @Override
    public override void Load(BinaryReader stream)
    {
        if (bSubMessageFlag == false)
        {
            int nTemp = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            // Load goes on to read the boolean only after an exact ID match. Anything else throws
            // XDRException.
            if (nTemp != nMsgID)
            {
                throw new XDRException("XXP_LINEPANGPANG_V21_DoHaveGiftMailToC.Load() - Invalid message identifier");
            }
        }

        doHaveGiftMail = Serializer.LoadBoolean(stream);
    }

    // @Override
    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        // Set this before GetLength, Save or Load. If it changes between Save and Load of the same
        // record, the reader expects or skips the ID wrongly.
        this.bSubMessageFlag = bSubMessageFlag;
    }

    // @Override
    public override bool GetSubMessageFlag()
    {
        return (bSubMessageFlag);
    }

};
