/*
 * Holds one notice record and turns it into bytes and back for the XDR message layer. GetLength,
 * Save and Load walk the same fields in the same order. A field added to one of them must go into
 * the other two at the same position, or the reader misreads every field after it. The private
 * flag decides whether a leading message identifier is part of that layout.
 */
using System.IO;
using System.Net;
using XDR.Translator;

public sealed class XXP_TELRERO_V31_9_NoticeInfo : XDR.IMessage
{
  /// <summary>
  /// Save writes this value ahead of the fields, and Load rejects a stream whose first four bytes
  /// hold any other value.
  /// </summary>
  public const int nMsgID = 69732650;

  public long llNoticeSeq;
  public int nGameNo;
  public int nOrders;
  public int nNoticeType;
  public bool isAlways;
  public string strTitle;
  public string strContent;
  public string strUrl;
  /// <summary>
  /// The start and end moments are kept as separate month, day, hour and minute bytes with no year.
  /// Nothing here checks their ranges, so a month of 13, for example, is saved and loaded
  /// unchanged.
  /// </summary>
  public byte startMon;
  public byte startDay;
  public byte startHour;
  public byte startMinute;
  public byte endMon;
  public byte endDay;
  public byte endHour;
  public byte endMinute;

  /// <summary>
  /// When true, the identifier is left out of GetLength, Save and Load alike. Writer and reader
  /// must agree on this flag, since a mismatch shifts every field by the identifier's bytes.
  /// </summary>
  private bool bSubMessageFlag;

  public XXP_TELRERO_V31_9_NoticeInfo()
  {
    bSubMessageFlag = false;
  }

  public override int GetID()
  {
    return nMsgID;
  }

  public override string GetName()
  {
    return "XXP_TELRERO_V31_9_NoticeInfo";
  }

  public override int GetLength()
  {
    int nLength = 0;
    // Must mirror Save. Each field is measured through the same Serializer call and the same utf-8
    // encoding that Save uses, so each string is counted in the form it is written.
    if (!bSubMessageFlag) nLength += Serializer.GetIntLength(nMsgID);
    nLength += Serializer.GetLongLength(llNoticeSeq);
    nLength += Serializer.GetIntLength(nGameNo);
    nLength += Serializer.GetIntLength(nOrders);
    nLength += Serializer.GetIntLength(nNoticeType);
    nLength += Serializer.GetBooleanLength(isAlways);
    nLength += Serializer.GetStringLength(strTitle, "utf-8");
    nLength += Serializer.GetStringLength(strContent, "utf-8");
    nLength += Serializer.GetStringLength(strUrl, "utf-8");
    nLength += Serializer.GetByteLength(startMon);
    nLength += Serializer.GetByteLength(startDay);
    nLength += Serializer.GetByteLength(startHour);
    nLength += Serializer.GetByteLength(startMinute);
    nLength += Serializer.GetByteLength(endMon);
    nLength += Serializer.GetByteLength(endDay);
    nLength += Serializer.GetByteLength(endHour);
    nLength += Serializer.GetByteLength(endMinute);
    return nLength;
  }

  public override void Save(BinaryWriter stream)
  {
    // HostToNetworkOrder makes the identifier big-endian on the wire, where BinaryWriter on its
    // own would write it little-endian.
    if (!bSubMessageFlag) stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
    Serializer.SaveLong(stream, llNoticeSeq);
    Serializer.SaveInt(stream, nGameNo);
    Serializer.SaveInt(stream, nOrders);
    Serializer.SaveInt(stream, nNoticeType);
    Serializer.SaveBoolean(stream, isAlways);
    Serializer.SaveString(stream, strTitle, "utf-8");
    Serializer.SaveString(stream, strContent, "utf-8");
    Serializer.SaveString(stream, strUrl, "utf-8");
    Serializer.SaveByte(stream, startMon);
    Serializer.SaveByte(stream, startDay);
    Serializer.SaveByte(stream, startHour);
    Serializer.SaveByte(stream, startMinute);
    Serializer.SaveByte(stream, endMon);
    Serializer.SaveByte(stream, endDay);
    Serializer.SaveByte(stream, endHour);
    Serializer.SaveByte(stream, endMinute);
  }

  public override void Load(BinaryReader stream)
  {
    if (!bSubMessageFlag)
    {
      // This local shadows the constant, which is why the comparison names the class. On a
      // mismatch the exception is thrown before any field is assigned, so the instance keeps its
      // previous values.
      int nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
      if (nMsgID != XXP_TELRERO_V31_9_NoticeInfo.nMsgID)
        throw new XDR.XDRException("XXP_TELRERO_V31_9_NoticeInfo.Load() - Invalid message identifier");
    }
    llNoticeSeq = Serializer.LoadLong(stream);
    nGameNo = Serializer.LoadInt(stream);
    nOrders = Serializer.LoadInt(stream);
    nNoticeType = Serializer.LoadInt(stream);
    isAlways = Serializer.LoadBoolean(stream);
    strTitle = Serializer.LoadString(stream, "utf-8");
    strContent = Serializer.LoadString(stream, "utf-8");
    strUrl = Serializer.LoadString(stream, "utf-8");
    startMon = Serializer.LoadByte(stream);
    startDay = Serializer.LoadByte(stream);
    startHour = Serializer.LoadByte(stream);
    startMinute = Serializer.LoadByte(stream);
    endMon = Serializer.LoadByte(stream);
    endDay = Serializer.LoadByte(stream);
    endHour = Serializer.LoadByte(stream);
    endMinute = Serializer.LoadByte(stream);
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
