/*
 * Serializes a message whose only payload is a count-prefixed list of event reward notice
 * messages. Each element goes through the Serializer's nested-message routines. On the stream, the
 * list is a 4-byte big-endian count followed by one encoded element per entry. GetLength, Save and
 * Load must stay in step on that order. The identifier is written and checked only while the
 * sub-message flag is false.
 */
using System;
using System.IO;
using System.Collections.Generic;
using XDR;
using XDR.Translator;

public sealed class XXP_LINEPANGPANG_V8_2_EventRewardNoticeListToC : IMessage
{
    public const Int32 nMsgID = 211509034;
    private Boolean bSubMessageFlag;

    public List<XXP_LINEPANGPANG_V8_2_EventRewardNotiToC> noticeList = new List<XXP_LINEPANGPANG_V8_2_EventRewardNotiToC>();

    public XXP_LINEPANGPANG_V8_2_EventRewardNoticeListToC()
    {
        this.bSubMessageFlag = false;
    }

    public override Int32 GetID()
    {
        return nMsgID;
    }

    public override String GetName()
    {
        return "XXP_LINEPANGPANG_V8_2_EventRewardNoticeListToC";
    }

    public override Int32 GetLength()
    {
        Int32 nLength = 0;

        if (this.bSubMessageFlag == false)
        {
            nLength += Serializer.GetIntLength(nMsgID);
        }

        // Four bytes for the element count, then whatever GetMessageLength reports for each
        // element. An empty list therefore adds only these 4 bytes after the identifier.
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

        // The count goes out big-endian, and Load converts it back with NetworkToHostOrder before
        // looping.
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
                throw new XDRException("XXP_LINEPANGPANG_V8_2_EventRewardNoticeListToC.Load() - Invalid message identifier");
            }
        }

        // Cleared so that a reused instance holds only the entries from this stream.
        this.noticeList.Clear();
        // A zero or negative count produces an empty list.
        Int32 noticeListLength = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
        for (Int32 i = 0; i < noticeListLength; i++)
        {
            // A new element is created for each entry, so entries never share state with one
            // another or with earlier loads.
            XXP_LINEPANGPANG_V8_2_EventRewardNotiToC noticeList_elem = new XXP_LINEPANGPANG_V8_2_EventRewardNotiToC();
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
