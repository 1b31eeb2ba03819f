/*
 * Holds a list of notice records as one message: a four-byte element count, then each record in
 * list order. GetLength, Save and Load share that layout, and each record is measured, written and
 * read as a nested message through the Serializer.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Net;
using XDR.Translator;

public sealed class XXP_TELRERO_V31_9_NoticeListToC : XDR.IMessage
{
  public const int nMsgID = 60604682;

  public LinkedList<XXP_TELRERO_V31_9_NoticeInfo> noticeList = new LinkedList<XXP_TELRERO_V31_9_NoticeInfo>();

  private bool bSubMessageFlag;

  public XXP_TELRERO_V31_9_NoticeListToC()
  {
    bSubMessageFlag = false;
  }

  public override int GetID()
  {
    return nMsgID;
  }

  public override string GetName()
  {
    return "XXP_TELRERO_V31_9_NoticeListToC";
  }

  public override int GetLength()
  {
    int nLength = 0;
    if (!bSubMessageFlag) nLength += Serializer.GetIntLength(nMsgID);
    // Four bytes for the element count that Save writes before the records; an empty list still
    // costs these four bytes.
    nLength += sizeof(int);
    foreach (XDR.IMessage item in noticeList) nLength += Serializer.GetMessageLength(item);
    return nLength;
  }

  public override void Save(BinaryWriter stream)
  {
    if (!bSubMessageFlag) stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
    // The count is written big-endian like the identifier, and Load reads it back with
    // NetworkToHostOrder.
    stream.Write(IPAddress.HostToNetworkOrder(noticeList.Count));
    foreach (XDR.IMessage item in noticeList) Serializer.SaveMessage(stream, item);
  }

  public override void Load(BinaryReader stream)
  {
    if (!bSubMessageFlag)
    {
      int nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
      if (nMsgID != XXP_TELRERO_V31_9_NoticeListToC.nMsgID)
        throw new XDR.XDRException("XXP_TELRERO_V31_9_NoticeListToC.Load() - Invalid message identifier");
    }
    // Cleared first so that loading into a reused instance replaces the earlier records rather
    // than appending to them.
    noticeList.Clear();
    // A count of zero or less runs no iterations and leaves the list empty.
    int noticeListCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
    for (int i = 0; i < noticeListCount; i++)
    {
      XXP_TELRERO_V31_9_NoticeInfo item = new XXP_TELRERO_V31_9_NoticeInfo();
      Serializer.LoadMessage(stream, item);
      noticeList.AddLast(item);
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
