/*
 * Serializes an error code followed by a counted list of GiftMailInfo messages. GetLength sums the
 * optional header, the error code, a 4-byte count and each element's length from
 * Serializer.GetMessageLength. Save writes the count big-endian and then each element through
 * SaveMessage. Load clears the list, reads the count, and loads each entry into a new GiftMailInfo
 * through LoadMessage.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.IO;
using XDR;
using XDR.Translator;

///
/// 메시지 XXP_LINEPANGPANG_V24_GiftMailListToC  168896138
///
public sealed class XXP_LINEPANGPANG_V24_GiftMailListToC : IMessage
{
    public const int nMsgID = 168896138;
    #region attribute field
    public int errCode;
    /// <summary>
    /// Initialized inline so that GetLength and Save can enumerate it right after construction.
    /// </summary>
    public List<XXP_LINEPANGPANG_V24_GiftMailInfo> giftMailList = new List<XXP_LINEPANGPANG_V24_GiftMailInfo>();
    #endregion

    private bool bSubMessageFlag;

    public XXP_LINEPANGPANG_V24_GiftMailListToC()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "XXP_LINEPANGPANG_V24_GiftMailListToC";
    }

    public override int GetLength()
    {
        int dataSize = 0;
        if (!bSubMessageFlag)
        {
            dataSize += Serializer.GetIntLength(nMsgID);
        }
        dataSize += Serializer.GetIntLength(this.errCode);
        // Counts the int count that Save writes with stream.Write; with two mails the total is the
        // header, the error code, 4, and the two results of GetMessageLength.
        dataSize += 4;
        foreach(IMessage iterGiftMailList in this.giftMailList)
        {
            dataSize += Serializer.GetMessageLength(iterGiftMailList);
        }
        return dataSize;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        Serializer.SaveInt(stream, this.errCode);
        // The count is converted big-endian here and converted back by NetworkToHostOrder in Load.
        stream.Write(IPAddress.HostToNetworkOrder(this.giftMailList.Count));
        foreach(IMessage iterGiftMailList in this.giftMailList)
        {
            Serializer.SaveMessage(stream, iterGiftMailList);
        }
    }

    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int msgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (msgID != nMsgID)
            {
                throw new XDRException("XXP_LINEPANGPANG_V24_GiftMailListToC.Load() - Invalid message identifier");
            }
        }
        this.errCode = Serializer.LoadInt(stream);
        // Clearing first means that reloading an instance replaces its list instead of appending
        // to it.
        this.giftMailList.Clear();
        int giftMailListLength = IPAddress.NetworkToHostOrder(stream.ReadInt32());
        for (int iterGiftMailList = 0; iterGiftMailList < giftMailListLength; iterGiftMailList++)
        {
            // Each entry gets its own instance; a count of zero or below leaves the list empty.
            XXP_LINEPANGPANG_V24_GiftMailInfo element = new XXP_LINEPANGPANG_V24_GiftMailInfo();
            Serializer.LoadMessage(stream, element);
            this.giftMailList.Add(element);
        }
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
