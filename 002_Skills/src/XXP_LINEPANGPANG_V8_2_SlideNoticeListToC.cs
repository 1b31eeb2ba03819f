/*
 * Serializes a message holding a count-prefixed list of slide notice records. Save writes a 4-byte
 * big-endian count and then each record through Serializer.SaveMessage. Load reads the count and
 * rebuilds the list with one new record per entry. GetLength mirrors this by adding 4 bytes plus
 * each record's reported length. The identifier is included and checked only while the sub-message
 * flag is false.
 */
using System;
using System.IO;
using System.Collections.Generic;
using XDR;
using XDR.Translator;

public sealed class XXP_LINEPANGPANG_V8_2_SlideNoticeListToC : IMessage
{
    public const Int32 nMsgID = 214085818;
    private Boolean bSubMessageFlag;

    public List<XXP_LINEPANGPANG_V8_2_SlideNoticeInfo> noticeList = new List<XXP_LINEPANGPANG_V8_2_SlideNoticeInfo>();

    public XXP_LINEPANGPANG_V8_2_SlideNoticeListToC()
    {
        this.bSubMessageFlag = false;
    }

    public override Int32 GetID()
    {
        return nMsgID;
    }

    public override String GetName()
    {
        return "XXP_LINEPANGPANG_V8_2_SlideNoticeListToC";
    }

    public override Int32 GetLength()
    {
        Int32 nLength = 0;

        if (this.bSubMessageFlag == false)
        {
            nLength += Serializer.GetIntLength(nMsgID);
        }

        // Four bytes for the count; with two records, the total is 4 plus the two GetMessageLength
        // results, plus the identifier when standalone.
        nLength += 4;
        foreach (IMessage noticeList_elem in this.noticeList)
        {
            nLength += Serializer.GetMessageLength(noticeList_elem);
        }

        return nLength;
    }

    public override void Save(BinaryWriter stream)
    {
        if (this.bSubMessageFlag == false)
        {
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
        }

        // The count is converted to network byte order so that Load's NetworkToHostOrder restores
        // it.
        stream.Write(System.Net.IPAddress.HostToNetworkOrder(this.noticeList.Count));
        foreach (IMessage noticeList_elem in this.noticeList)
        {
            Serializer.SaveMessage(stream, noticeList_elem);
        }
    }

    public override void Load(BinaryReader stream)
    {
        if (this.bSubMessageFlag == false)
        {
            Int32 nMessageID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());

            if (nMessageID != nMsgID)
            {
                throw new XDRException("XXP_LINEPANGPANG_V8_2_SlideNoticeListToC.Load() - Invalid message identifier");
            }
        }

        // Prevents entries from an earlier load from remaining in a reused instance.
        this.noticeList.Clear();
        // If this value is zero or negative, the loop is skipped and the list stays empty.
        Int32 noticeListLength = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
        for (Int32 i = 0; i < noticeListLength; i++)
        {
            // A separate instance per entry keeps each record's fields independent.
            XXP_LINEPANGPANG_V8_2_SlideNoticeInfo noticeList_elem = new XXP_LINEPANGPANG_V8_2_SlideNoticeInfo();
            Serializer.LoadMessage(stream, noticeList_elem);
            this.noticeList.Add(noticeList_elem);
        }
    }

    public override void SetSubMessageFlag(Boolean bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override Boolean GetSubMessageFlag()
    {
        return this.bSubMessageFlag;
    }
}
