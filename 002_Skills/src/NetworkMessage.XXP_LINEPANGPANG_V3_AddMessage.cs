/// <summary>
/// Defines messages for a promotion request, a single-play level-up result, exiting single play and
/// a Valentine's Day event open flag. Each is an XDR.IMessage with the same three-step shape as the
/// other message classes: GetLength sizes the fields, Save writes them and Load reads them back in
/// one fixed order. Unless the sub-message flag is set, a 4-byte identifier in network byte order
/// leads the payload, and Load rejects a mismatched identifier with XDR.XDRException. GetLength,
/// Save and Load have to stay in lockstep, because nothing in the bytes marks where one field ends
/// and the next begins.
/// </summary>
public sealed class XXP_LINEPANGPANG_V3_ChinaPromotionToS
  : XDR.IMessage
{
  //
  // Message related functions.
  //

  public const int nMsgID = 73729594;
  /// <summary>
  /// Decides whether the identifier header is written and expected. It defaults to false, and
  /// writer and reader must use the same setting.
  /// </summary>
  bool bSubMessageFlag;

  public XXP_LINEPANGPANG_V3_ChinaPromotionToS()
  {
    bSubMessageFlag = false;
  }

  public override int GetID()
  {
    return nMsgID;
  }

  public override string GetName()
  {
    return "XXP_LINEPANGPANG_V3_ChinaPromotionToS";
  }

  /// <summary>
  /// The string's contribution depends on its UTF-8 byte count, so this total varies with the text
  /// in marketCode.
  /// </summary>
  public override int GetLength()
  {
    int nLength_ = 0;

    if (false == bSubMessageFlag)
    {
      nLength_ += XDR.Translator.Serializer.GetIntLength(nMsgID);
    }

    nLength_ += XDR.Translator.Serializer.GetStringLength(marketCode, "utf-8"); // string marketCode
    nLength_ += XDR.Translator.Serializer.GetBooleanLength(lineAppFlag); // bool lineAppFlag

    return nLength_;
  }

  public override void Save(System.IO.BinaryWriter stream)
  {
    if (false == bSubMessageFlag)
    {
      // The identifier is converted to big-endian before writing, and Load converts it back before
      // comparing.
      stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
    }

    XDR.Translator.Serializer.SaveString(stream, marketCode, "utf-8"); // string marketCode
    XDR.Translator.Serializer.SaveBoolean(stream, lineAppFlag); // bool lineAppFlag
  }

  public override void Load(System.IO.BinaryReader stream)
  {
    if (false == bSubMessageFlag)
    {
      // The check happens before marketCode or lineAppFlag is touched, so a rejected stream leaves
      // both fields unchanged.
      int nMsgID_ = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
      if (nMsgID != nMsgID_)
      {
        throw new XDR.XDRException("XXP_LINEPANGPANG_V3_ChinaPromotionToS.Load() - Invalid message identifier");
      }
    }

    // The string is read before the boolean, matching the write order in Save. Swapping the two
    // lines would misread both values.
    marketCode = XDR.Translator.Serializer.LoadString(stream, "utf-8"); // string marketCode
    lineAppFlag = XDR.Translator.Serializer.LoadBoolean(stream); // bool lineAppFlag
  }
  public override void SetSubMessageFlag(bool bSubMessageFlag)
  {
    this.bSubMessageFlag = bSubMessageFlag;
  }
  public override bool GetSubMessageFlag()
  {
    return bSubMessageFlag;
  }

  //
  // Member variables.
  //

  public string marketCode;
  public bool lineAppFlag;
}

/// <summary>
/// Carries lv, lvUpRewardCash and lvUpBonusRate as bytes, each limited to 0 to 255, followed by
/// unlockDailyBonus.
/// </summary>
public sealed class XXP_LINEPANGPANG_V3_SinglePlayLvUpResultToC
  : XDR.IMessage
{
  //
  // Message related functions.
  //

  public const int nMsgID = 132311866;
  bool bSubMessageFlag;

  public XXP_LINEPANGPANG_V3_SinglePlayLvUpResultToC()
  {
    bSubMessageFlag = false;
  }

  public override int GetID()
  {
    return nMsgID;
  }

  public override string GetName()
  {
    return "XXP_LINEPANGPANG_V3_SinglePlayLvUpResultToC";
  }

  public override int GetLength()
  {
    int nLength_ = 0;

    if (false == bSubMessageFlag)
    {
      nLength_ += XDR.Translator.Serializer.GetIntLength(nMsgID);
    }

    // Three byte fields are sized here, then the boolean, the same order Save writes them in.
    nLength_ += XDR.Translator.Serializer.GetByteLength(lv); // byte lv
    nLength_ += XDR.Translator.Serializer.GetByteLength(lvUpRewardCash); // byte lvUpRewardCash
    nLength_ += XDR.Translator.Serializer.GetByteLength(lvUpBonusRate); // byte lvUpBonusRate
    nLength_ += XDR.Translator.Serializer.GetBooleanLength(unlockDailyBonus); // bool unlockDailyBonus

    return nLength_;
  }

  public override void Save(System.IO.BinaryWriter stream)
  {
    if (false == bSubMessageFlag)
    {
      stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
    }

    XDR.Translator.Serializer.SaveByte(stream, lv); // byte lv
    XDR.Translator.Serializer.SaveByte(stream, lvUpRewardCash); // byte lvUpRewardCash
    XDR.Translator.Serializer.SaveByte(stream, lvUpBonusRate); // byte lvUpBonusRate
    XDR.Translator.Serializer.SaveBoolean(stream, unlockDailyBonus); // bool unlockDailyBonus
  }

  public override void Load(System.IO.BinaryReader stream)
  {
    if (false == bSubMessageFlag)
    {
      int nMsgID_ = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
      if (nMsgID != nMsgID_)
      {
        throw new XDR.XDRException("XXP_LINEPANGPANG_V3_SinglePlayLvUpResultToC.Load() - Invalid message identifier");
      }
    }

    // The three byte fields are read before the boolean, in the same order Save wrote them.
    lv = XDR.Translator.Serializer.LoadByte(stream); // byte lv
    lvUpRewardCash = XDR.Translator.Serializer.LoadByte(stream); // byte lvUpRewardCash
    lvUpBonusRate = XDR.Translator.Serializer.LoadByte(stream); // byte lvUpBonusRate
    unlockDailyBonus = XDR.Translator.Serializer.LoadBoolean(stream); // bool unlockDailyBonus
  }

  //
  // Member variables.
  //

  public byte lv;
  public byte lvUpRewardCash;
  public byte lvUpBonusRate;
  public bool unlockDailyBonus;
  /// <summary>
  /// Although placed after the fields, this behaves like the same method in the other classes: set
  /// it before sizing, writing or reading.
  /// </summary>
  public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
      this.bSubMessageFlag = bSubMessageFlag;
    }
  public override bool GetSubMessageFlag()
  {
      return bSubMessageFlag;
    }
}

/// <summary>
/// Carries only userNo. Its reply, XXP_LINEPANGPANG_V3_ExitSinglePlayToC, carries only errCode.
/// </summary>
public sealed class XXP_LINEPANGPANG_V3_ExitSinglePlayToS
  : XDR.IMessage
{
  //
  // Message related functions.
  //

  public const int nMsgID = 120586314;
  bool bSubMessageFlag;

  public XXP_LINEPANGPANG_V3_ExitSinglePlayToS()
  {
    bSubMessageFlag = false;
  }

  public override int GetID()
  {
    return nMsgID;
  }

  public override string GetName()
  {
    return "XXP_LINEPANGPANG_V3_ExitSinglePlayToS";
  }

  public override int GetLength()
  {
    int nLength_ = 0;

    if (false == bSubMessageFlag)
    {
      nLength_ += XDR.Translator.Serializer.GetIntLength(nMsgID);
    }

    nLength_ += XDR.Translator.Serializer.GetLongLength(userNo); // long userNo

    return nLength_;
  }

  public override void Save(System.IO.BinaryWriter stream)
  {
    if (false == bSubMessageFlag)
    {
      stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
    }

    XDR.Translator.Serializer.SaveLong(stream, userNo); // long userNo
  }

  public override void Load(System.IO.BinaryReader stream)
  {
    if (false == bSubMessageFlag)
    {
      int nMsgID_ = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
      if (nMsgID != nMsgID_)
      {
        throw new XDR.XDRException("XXP_LINEPANGPANG_V3_ExitSinglePlayToS.Load() - Invalid message identifier");
      }
    }

    userNo = XDR.Translator.Serializer.LoadLong(stream); // long userNo
  }
  public override void SetSubMessageFlag(bool bSubMessageFlag)
  {
    this.bSubMessageFlag = bSubMessageFlag;
  }
  public override bool GetSubMessageFlag()
  {
    return bSubMessageFlag;
  }

  //
  // Member variables.
  //

  public long userNo;
}

/// <summary>
/// Carries only errCode, so the whole top-level message is the identifier followed by one int.
/// </summary>
public sealed class XXP_LINEPANGPANG_V3_ExitSinglePlayToC
  : XDR.IMessage
{
  //
  // Message related functions.
  //

  public const int nMsgID = 130628266;
  bool bSubMessageFlag;

  public XXP_LINEPANGPANG_V3_ExitSinglePlayToC()
  {
    bSubMessageFlag = false;
  }

  public override int GetID()
  {
    return nMsgID;
  }

  public override string GetName()
  {
    return "XXP_LINEPANGPANG_V3_ExitSinglePlayToC";
  }

  public override int GetLength()
  {
    int nLength_ = 0;

    if (false == bSubMessageFlag)
    {
      nLength_ += XDR.Translator.Serializer.GetIntLength(nMsgID);
    }

    nLength_ += XDR.Translator.Serializer.GetIntLength(errCode); // int errCode

    return nLength_;
  }

  public override void Save(System.IO.BinaryWriter stream)
  {
    if (false == bSubMessageFlag)
    {
      stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
    }

    XDR.Translator.Serializer.SaveInt(stream, errCode); // int errCode
  }

  public override void Load(System.IO.BinaryReader stream)
  {
    if (false == bSubMessageFlag)
    {
      int nMsgID_ = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
      if (nMsgID != nMsgID_)
      {
        throw new XDR.XDRException("XXP_LINEPANGPANG_V3_ExitSinglePlayToC.Load() - Invalid message identifier");
      }
    }

    // errCode is the entire payload, so the value left here is whatever the sender put in its
    // errCode field.
    errCode = XDR.Translator.Serializer.LoadInt(stream); // int errCode
  }
  public override void SetSubMessageFlag(bool bSubMessageFlag)
  {
    this.bSubMessageFlag = bSubMessageFlag;
  }
  public override bool GetSubMessageFlag()
  {
    return bSubMessageFlag;
  }

  //
  // Member variables.
  //

  public int errCode;
}

/// <summary>
/// Carries a single isOpen flag after the optional identifier header.
/// </summary>
public sealed class XXP_LINEPANGPANG_V30_OpenValentineDayEventToC
  : XDR.IMessage
{
  //
  // Message related functions.
  //

  public const int nMsgID = 181337466;
  bool bSubMessageFlag;

  public XXP_LINEPANGPANG_V30_OpenValentineDayEventToC()
  {
    bSubMessageFlag = false;
  }

  public override int GetID()
  {
    return nMsgID;
  }

  public override string GetName()
  {
    return "XXP_LINEPANGPANG_V30_OpenValentineDayEventToC";
  }

  public override int GetLength()
  {
    int nLength_ = 0;

    if (false == bSubMessageFlag)
    {
      nLength_ += XDR.Translator.Serializer.GetIntLength(nMsgID);
    }

    // The boolean's size comes from GetBooleanLength and must match what SaveBoolean writes below.
    nLength_ += XDR.Translator.Serializer.GetBooleanLength(isOpen); // bool isOpen

    return nLength_;
  }

  public override void Save(System.IO.BinaryWriter stream)
  {
    if (false == bSubMessageFlag)
    {
      stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
    }

    XDR.Translator.Serializer.SaveBoolean(stream, isOpen); // bool isOpen
  }

  public override void Load(System.IO.BinaryReader stream)
  {
    if (false == bSubMessageFlag)
    {
      int nMsgID_ = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
      if (nMsgID != nMsgID_)
      {
        throw new XDR.XDRException("XXP_LINEPANGPANG_V30_OpenValentineDayEventToC.Load() - Invalid message identifier");
      }
    }

    isOpen = XDR.Translator.Serializer.LoadBoolean(stream); // bool isOpen
  }
  public override void SetSubMessageFlag(bool bSubMessageFlag)
  {
    this.bSubMessageFlag = bSubMessageFlag;
  }
  public override bool GetSubMessageFlag()
  {
    return bSubMessageFlag;
  }

  //
  // Member variables.
  //

  public bool isOpen;
}
