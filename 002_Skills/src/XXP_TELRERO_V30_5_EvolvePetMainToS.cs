/*
 * Carries a single 64-bit user number from client to server and serializes it through Serializer.
 * GetLength, Save and Load share one layout: an optional big-endian message ID header, controlled
 * by the sub-message flag, followed by userNo. Load throws XDRException when the header does not
 * match nMsgID.
 */
using System;
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;

public sealed class XXP_TELRERO_V30_5_EvolvePetMainToS : IMessage
{
    public const int nMsgID = 90862890;

    private bool bSubMessageFlag;

    public Int64 userNo;

    public XXP_TELRERO_V30_5_EvolvePetMainToS()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    
    public override string GetName()
    {
        return "XXP_TELRERO_V30_5_EvolvePetMainToS";
    }

    /// <summary>
    /// The total is the header size when the message stands alone, plus the Serializer size of
    /// userNo.
    /// </summary>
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
            // The ID is read and converted from network order before the check, mirroring how Save
            // writes it.
            int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nMessageID != nMsgID)
            {
                throw new XDRException("XXP_TELRERO_V30_5_EvolvePetMainToS.Load() - Invalid message identifier");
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
