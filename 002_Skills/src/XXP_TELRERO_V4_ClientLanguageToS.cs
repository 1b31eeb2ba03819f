/*
 * Carries a user number, a signed language byte and a national code string as one message. The
 * optional identifier comes first, then the three fields in the same order in GetLength, Save and
 * Load. The string is measured, written and read with utf-8, so its counted length matches the
 * bytes that are saved.
 */
using System.IO;
using System.Net;
using XDR.Translator;

public sealed class XXP_TELRERO_V4_ClientLanguageToS : XDR.IMessage
{
  public const int nMsgID = 45043050;

  public long userNo;
  /// <summary>
  /// A signed byte, so it goes through the Serializer's SByte calls in all three methods, not the
  /// Byte calls used for unsigned fields elsewhere.
  /// </summary>
  public sbyte langType;
  public string nationalCode;

  private bool bSubMessageFlag;

  public XXP_TELRERO_V4_ClientLanguageToS()
  {
    bSubMessageFlag = false;
  }

  public override int GetID()
  {
    return nMsgID;
  }

  public override string GetName()
  {
    return "XXP_TELRERO_V4_ClientLanguageToS";
  }

  public override int GetLength()
  {
    int nLength = 0;
    if (!bSubMessageFlag) nLength += Serializer.GetIntLength(nMsgID);
    nLength += Serializer.GetLongLength(userNo);
    nLength += Serializer.GetSByteLength(langType);
    nLength += Serializer.GetStringLength(nationalCode, "utf-8");
    return nLength;
  }

  public override void Save(BinaryWriter stream)
  {
    if (!bSubMessageFlag) stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
    Serializer.SaveLong(stream, userNo);
    Serializer.SaveSByte(stream, langType);
    Serializer.SaveString(stream, nationalCode, "utf-8");
  }

  public override void Load(BinaryReader stream)
  {
    if (!bSubMessageFlag)
    {
      // Reads the identifier big-endian; any other value throws before userNo, langType or
      // nationalCode is touched.
      int nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
      if (nMsgID != XXP_TELRERO_V4_ClientLanguageToS.nMsgID)
        throw new XDR.XDRException("XXP_TELRERO_V4_ClientLanguageToS.Load() - Invalid message identifier");
    }
    userNo = Serializer.LoadLong(stream);
    langType = Serializer.LoadSByte(stream);
    nationalCode = Serializer.LoadString(stream, "utf-8");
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
