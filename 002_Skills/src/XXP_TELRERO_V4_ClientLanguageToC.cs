/*
 * Carries a single integer error code as a reply message, preceded by its identifier unless it
 * travels as a sub-message. GetLength, Save and Load each handle the optional identifier first and
 * then the code, which keeps the three in step.
 */
using System.IO;
using System.Net;
using XDR.Translator;

public sealed class XXP_TELRERO_V4_ClientLanguageToC : XDR.IMessage
{
  public const int nMsgID = 16590890;

  public int errCode;

  private bool bSubMessageFlag;

  public XXP_TELRERO_V4_ClientLanguageToC()
  {
    bSubMessageFlag = false;
  }

  public override int GetID()
  {
    return nMsgID;
  }

  public override string GetName()
  {
    return "XXP_TELRERO_V4_ClientLanguageToC";
  }

  public override int GetLength()
  {
    int nLength = 0;
    if (!bSubMessageFlag) nLength += Serializer.GetIntLength(nMsgID);
    nLength += Serializer.GetIntLength(errCode);
    return nLength;
  }

  public override void Save(BinaryWriter stream)
  {
    if (!bSubMessageFlag) stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
    Serializer.SaveInt(stream, errCode);
  }

  public override void Load(BinaryReader stream)
  {
    if (!bSubMessageFlag)
    {
      // The identifier is read big-endian and compared with the constant. Any other value throws
      // before errCode is read, so errCode keeps its old value.
      int nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
      if (nMsgID != XXP_TELRERO_V4_ClientLanguageToC.nMsgID)
        throw new XDR.XDRException("XXP_TELRERO_V4_ClientLanguageToC.Load() - Invalid message identifier");
    }
    errCode = Serializer.LoadInt(stream);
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
