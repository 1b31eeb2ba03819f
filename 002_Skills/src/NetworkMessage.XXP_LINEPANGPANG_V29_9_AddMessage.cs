/// <summary>
/// Defines the bingo event, bingo reset, bingo ticket shop, ticket purchase and login ticket reward
/// messages as classes that turn their public fields into bytes and back through the
/// XDR.Translator.Serializer helpers. Every class follows the same shape: GetLength sizes the
/// payload, Save writes it and Load reads it back, and all three walk the fields in one fixed order
/// that forms the wire format. Unless the sub-message flag is set, a 4-byte message identifier in
/// network byte order goes in front of the fields. Load checks that identifier and throws
/// XDR.XDRException when it does not match. Nested values such as bingoBoard and the product list
/// go through GetMessageLength, SaveMessage and LoadMessage. XXP_DALLADOR_V29_9_BingoTicketProduct
/// serves as the element type of the shop list.
/// </summary>
public sealed class XXP_LINEPANGPANG_V29_9_BingoEventMainToC
  : XDR.IMessage
{
  //
  // Message related functions.
  //

  public const int nMsgID = 202598810;
  /// <summary>
  /// When false, this message carries its own identifier header. When true, the header is left out
  /// and the reader has to know the type from context. Both ends must agree on this flag, or every
  /// field after the header slot is misread.
  /// </summary>
  bool bSubMessageFlag;

  public XXP_LINEPANGPANG_V29_9_BingoEventMainToC()
  {
    // Top-level is the default, so a freshly built message writes and expects the identifier
    // unless SetSubMessageFlag(true) is called first.
    bSubMessageFlag = false;
  }

  public override int GetID()
  {
    return nMsgID;
  }

  public override string GetName()
  {
    return "XXP_LINEPANGPANG_V29_9_BingoEventMainToC";
  }

  /// <summary>
  /// The sum has to match, field by field, what Save writes below. Adding, removing or reordering a
  /// field in one of the three methods without the other two makes the reported length disagree
  /// with the bytes actually written.
  /// </summary>
  public override int GetLength()
  {
    int nLength_ = 0;

    // The identifier is counted only for a top-level message, mirroring the same test in Save and
    // Load.
    if (false == bSubMessageFlag)
    {
      nLength_ += XDR.Translator.Serializer.GetIntLength(nMsgID);
    }

    nLength_ += XDR.Translator.Serializer.GetIntLength(errCode); // int errCode
    nLength_ += XDR.Translator.Serializer.GetByteLength(startMon); // byte startMon
    nLength_ += XDR.Translator.Serializer.GetByteLength(startDay); // byte startDay
    nLength_ += XDR.Translator.Serializer.GetByteLength(endMon); // byte endMon
    nLength_ += XDR.Translator.Serializer.GetByteLength(endDay); // byte endDay
    nLength_ += XDR.Translator.Serializer.GetUIntLength(ticketCount); // uint ticketCount
    // The nested board's size comes from its own GetLength through GetMessageLength, so a change
    // to that type changes this total.
    nLength_ += XDR.Translator.Serializer.GetMessageLength(bingoBoard); // XXP_TELRERO_V29_9_BingoBoard bingoBoard
    // The UTF-8 length depends on the text. Non-ASCII characters take more than one byte, so the
    // same encoding name has to be used here, in Save and in Load.
    nLength_ += XDR.Translator.Serializer.GetStringLength(url, "utf-8"); // string url

    return nLength_;
  }

  public override void Save(System.IO.BinaryWriter stream)
  {
    if (false == bSubMessageFlag)
    {
      // HostToNetworkOrder puts the identifier in big-endian order, and Load reverses this with
      // NetworkToHostOrder. Writing nMsgID raw would break the check on the other end on
      // little-endian hosts.
      stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
    }

    // From here on, the order of the calls is the wire format. Load reads the same fields in the
    // same order, and there are no per-field tags to recover from a mismatch.
    XDR.Translator.Serializer.SaveInt(stream, errCode); // int errCode
    XDR.Translator.Serializer.SaveByte(stream, startMon); // byte startMon
    XDR.Translator.Serializer.SaveByte(stream, startDay); // byte startDay
    XDR.Translator.Serializer.SaveByte(stream, endMon); // byte endMon
    XDR.Translator.Serializer.SaveByte(stream, endDay); // byte endDay
    XDR.Translator.Serializer.SaveUInt(stream, ticketCount); // uint ticketCount
    XDR.Translator.Serializer.SaveMessage(stream, bingoBoard); // XXP_TELRERO_V29_9_BingoBoard bingoBoard
    XDR.Translator.Serializer.SaveString(stream, url, "utf-8"); // string url
  }

  public override void Load(System.IO.BinaryReader stream)
  {
    if (false == bSubMessageFlag)
    {
      // The identifier is read and checked before any field is assigned. On a mismatch the
      // exception leaves every field as it was, and the stream has already advanced past those
      // four bytes.
      int nMsgID_ = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
      if (nMsgID != nMsgID_)
      {
        throw new XDR.XDRException("XXP_LINEPANGPANG_V29_9_BingoEventMainToC.Load() - Invalid message identifier");
      }
    }

    errCode = XDR.Translator.Serializer.LoadInt(stream); // int errCode
    startMon = XDR.Translator.Serializer.LoadByte(stream); // byte startMon
    startDay = XDR.Translator.Serializer.LoadByte(stream); // byte startDay
    endMon = XDR.Translator.Serializer.LoadByte(stream); // byte endMon
    endDay = XDR.Translator.Serializer.LoadByte(stream); // byte endDay
    ticketCount = XDR.Translator.Serializer.LoadUInt(stream); // uint ticketCount
    // LoadMessage fills the board instance that already exists instead of assigning a new one.
    // Load therefore depends on bingoBoard holding an object, which the field initializer
    // provides.
    XDR.Translator.Serializer.LoadMessage(stream, bingoBoard); // XXP_TELRERO_V29_9_BingoBoard bingoBoard
    url = XDR.Translator.Serializer.LoadString(stream, "utf-8"); // string url
  }
  /// <summary>
  /// Set this before calling GetLength, Save or Load. Flipping it between GetLength and Save makes
  /// the computed length differ from the written bytes by the size of the identifier.
  /// </summary>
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
  public byte startMon;
  public byte startDay;
  public byte endMon;
  public byte endDay;
  public uint ticketCount;
  /// <summary>
  /// The board is created eagerly so that Load always has a target to fill. Replacing it with
  /// another instance means that instance gets overwritten by the next Load.
  /// </summary>
  public XXP_TELRERO_V29_9_BingoBoard bingoBoard = new XXP_TELRERO_V29_9_BingoBoard();
  public string url;
}

/// <summary>
/// Carries only userNo, after the optional identifier header.
/// </summary>
public sealed class XXP_LINEPANGPANG_V29_9_ResetBingoToS
  : XDR.IMessage
{
  //
  // Message related functions.
  //

  public const int nMsgID = 158910474;
  bool bSubMessageFlag;

  public XXP_LINEPANGPANG_V29_9_ResetBingoToS()
  {
    bSubMessageFlag = false;
  }

  public override int GetID()
  {
    return nMsgID;
  }

  public override string GetName()
  {
    return "XXP_LINEPANGPANG_V29_9_ResetBingoToS";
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

    // Written with SaveLong and read with LoadLong at the matching place in Load, so the payload
    // is exactly one long.
    XDR.Translator.Serializer.SaveLong(stream, userNo); // long userNo
  }

  public override void Load(System.IO.BinaryReader stream)
  {
    if (false == bSubMessageFlag)
    {
      int nMsgID_ = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
      if (nMsgID != nMsgID_)
      {
        throw new XDR.XDRException("XXP_LINEPANGPANG_V29_9_ResetBingoToS.Load() - Invalid message identifier");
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
/// Carries errCode followed by a nested board, and both are read back in that order.
/// </summary>
public sealed class XXP_LINEPANGPANG_V29_9_ResetBingoToC
  : XDR.IMessage
{
  //
  // Message related functions.
  //

  public const int nMsgID = 122909562;
  bool bSubMessageFlag;

  public XXP_LINEPANGPANG_V29_9_ResetBingoToC()
  {
    bSubMessageFlag = false;
  }

  public override int GetID()
  {
    return nMsgID;
  }

  public override string GetName()
  {
    return "XXP_LINEPANGPANG_V29_9_ResetBingoToC";
  }

  public override int GetLength()
  {
    int nLength_ = 0;

    if (false == bSubMessageFlag)
    {
      nLength_ += XDR.Translator.Serializer.GetIntLength(nMsgID);
    }

    nLength_ += XDR.Translator.Serializer.GetIntLength(errCode); // int errCode
    nLength_ += XDR.Translator.Serializer.GetMessageLength(bingoBoard); // XXP_TELRERO_V29_9_BingoBoard bingoBoard

    return nLength_;
  }

  public override void Save(System.IO.BinaryWriter stream)
  {
    if (false == bSubMessageFlag)
    {
      stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
    }

    XDR.Translator.Serializer.SaveInt(stream, errCode); // int errCode
    XDR.Translator.Serializer.SaveMessage(stream, bingoBoard); // XXP_TELRERO_V29_9_BingoBoard bingoBoard
  }

  public override void Load(System.IO.BinaryReader stream)
  {
    if (false == bSubMessageFlag)
    {
      int nMsgID_ = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
      if (nMsgID != nMsgID_)
      {
        throw new XDR.XDRException("XXP_LINEPANGPANG_V29_9_ResetBingoToC.Load() - Invalid message identifier");
      }
    }

    errCode = XDR.Translator.Serializer.LoadInt(stream); // int errCode
    // As in the event message, the existing board object is filled in place, so a caller holding a
    // reference to bingoBoard sees the new contents after Load.
    XDR.Translator.Serializer.LoadMessage(stream, bingoBoard); // XXP_TELRERO_V29_9_BingoBoard bingoBoard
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
  public XXP_TELRERO_V29_9_BingoBoard bingoBoard = new XXP_TELRERO_V29_9_BingoBoard();
}

/// <summary>
/// Has no payload fields at all, so the message exists only through its identifier.
/// </summary>
public sealed class XXP_LINEPANGPANG_V29_9_LoginBingoTicketRewardToC
  : XDR.IMessage
{
  //
  // Message related functions.
  //

  public const int nMsgID = 112893562;
  bool bSubMessageFlag;

  public XXP_LINEPANGPANG_V29_9_LoginBingoTicketRewardToC()
  {
    bSubMessageFlag = false;
  }

  public override int GetID()
  {
    return nMsgID;
  }

  public override string GetName()
  {
    return "XXP_LINEPANGPANG_V29_9_LoginBingoTicketRewardToC";
  }

  public override int GetLength()
  {
    int nLength_ = 0;

    if (false == bSubMessageFlag)
    {
      nLength_ += XDR.Translator.Serializer.GetIntLength(nMsgID);
    }


    // The total is just the header when top-level. With the sub-message flag set it is 0, and Save
    // writes nothing.
    return nLength_;
  }

  public override void Save(System.IO.BinaryWriter stream)
  {
    if (false == bSubMessageFlag)
    {
      stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
    }

  }

  public override void Load(System.IO.BinaryReader stream)
  {
    if (false == bSubMessageFlag)
    {
      // Validating the identifier is the only work Load does. For a sub-message it reads no bytes
      // at all.
      int nMsgID_ = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
      if (nMsgID != nMsgID_)
      {
        throw new XDR.XDRException("XXP_LINEPANGPANG_V29_9_LoginBingoTicketRewardToC.Load() - Invalid message identifier");
      }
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

/// <summary>
/// Carries only userNo. Its response, XXP_LINEPANGPANG_V29_9_BingoTicketShopToC, returns a list of
/// XXP_DALLADOR_V29_9_BingoTicketProduct.
/// </summary>
public sealed class XXP_DALLADOR_V29_9_BingoTicketShopToS
  : XDR.IMessage
{
  //
  // Message related functions.
  //

  public const int nMsgID = 256826170;
  bool bSubMessageFlag;

  public XXP_DALLADOR_V29_9_BingoTicketShopToS()
  {
    bSubMessageFlag = false;
  }

  public override int GetID()
  {
    return nMsgID;
  }

  public override string GetName()
  {
    return "XXP_DALLADOR_V29_9_BingoTicketShopToS";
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
        throw new XDR.XDRException("XXP_DALLADOR_V29_9_BingoTicketShopToS.Load() - Invalid message identifier");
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
/// Used as the element type of productList in XXP_LINEPANGPANG_V29_9_BingoTicketShopToC. There,
/// each element is sized by GetMessageLength, written by SaveMessage and read by LoadMessage into a
/// fresh instance.
/// </summary>
public sealed class XXP_DALLADOR_V29_9_BingoTicketProduct
  : XDR.IMessage
{
  //
  // Message related functions.
  //

  public const int nMsgID = 101135066;
  bool bSubMessageFlag;

  public XXP_DALLADOR_V29_9_BingoTicketProduct()
  {
    bSubMessageFlag = false;
  }

  public override int GetID()
  {
    return nMsgID;
  }

  public override string GetName()
  {
    return "XXP_DALLADOR_V29_9_BingoTicketProduct";
  }

  public override int GetLength()
  {
    int nLength_ = 0;

    if (false == bSubMessageFlag)
    {
      nLength_ += XDR.Translator.Serializer.GetIntLength(nMsgID);
    }

    // The fields are sized in the order code, count, bonus, price, the same order Save and Load
    // use.
    nLength_ += XDR.Translator.Serializer.GetIntLength(code); // int code
    nLength_ += XDR.Translator.Serializer.GetUIntLength(count); // uint count
    nLength_ += XDR.Translator.Serializer.GetUIntLength(bonus); // uint bonus
    nLength_ += XDR.Translator.Serializer.GetUIntLength(price); // uint price

    return nLength_;
  }

  public override void Save(System.IO.BinaryWriter stream)
  {
    if (false == bSubMessageFlag)
    {
      stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
    }

    XDR.Translator.Serializer.SaveInt(stream, code); // int code
    XDR.Translator.Serializer.SaveUInt(stream, count); // uint count
    XDR.Translator.Serializer.SaveUInt(stream, bonus); // uint bonus
    XDR.Translator.Serializer.SaveUInt(stream, price); // uint price
  }

  public override void Load(System.IO.BinaryReader stream)
  {
    if (false == bSubMessageFlag)
    {
      int nMsgID_ = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
      if (nMsgID != nMsgID_)
      {
        throw new XDR.XDRException("XXP_DALLADOR_V29_9_BingoTicketProduct.Load() - Invalid message identifier");
      }
    }

    code = XDR.Translator.Serializer.LoadInt(stream); // int code
    count = XDR.Translator.Serializer.LoadUInt(stream); // uint count
    bonus = XDR.Translator.Serializer.LoadUInt(stream); // uint bonus
    price = XDR.Translator.Serializer.LoadUInt(stream); // uint price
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

  public int code;
  public uint count;
  public uint bonus;
  public uint price;
}

/// <summary>
/// Carries errCode, then a length-prefixed list of products, then cash and ticket. This is the only
/// class here with a repeated field.
/// </summary>
public sealed class XXP_LINEPANGPANG_V29_9_BingoTicketShopToC
  : XDR.IMessage
{
  //
  // Message related functions.
  //

  public const int nMsgID = 79049946;
  bool bSubMessageFlag;

  public XXP_LINEPANGPANG_V29_9_BingoTicketShopToC()
  {
    bSubMessageFlag = false;
  }

  public override int GetID()
  {
    return nMsgID;
  }

  public override string GetName()
  {
    return "XXP_LINEPANGPANG_V29_9_BingoTicketShopToC";
  }

  public override int GetLength()
  {
    int nLength_ = 0;

    if (false == bSubMessageFlag)
    {
      nLength_ += XDR.Translator.Serializer.GetIntLength(nMsgID);
    }

    nLength_ += XDR.Translator.Serializer.GetIntLength(errCode); // int errCode
    // The literal 4 accounts for the list count, which Save writes as one Int32 through
    // BinaryWriter.Write (4 bytes). For example, with three products the total is header plus
    // errCode plus 4 plus the three product lengths plus cash and ticket.
    nLength_ += 4; // uint productList.Count
    foreach (var productListElement_ in productList)
      nLength_ += XDR.Translator.Serializer.GetMessageLength(productListElement_);
    nLength_ += XDR.Translator.Serializer.GetUIntLength(cash); // uint cash
    nLength_ += XDR.Translator.Serializer.GetUIntLength(ticket); // uint ticket

    return nLength_;
  }

  public override void Save(System.IO.BinaryWriter stream)
  {
    if (false == bSubMessageFlag)
    {
      stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
    }

    XDR.Translator.Serializer.SaveInt(stream, errCode); // int errCode
    // The count goes out as a big-endian Int32 ahead of the elements. The reader needs it to know
    // how many product messages follow before cash.
    stream.Write(System.Net.IPAddress.HostToNetworkOrder(productList.Count));
    foreach (var productListElement_ in productList)
      XDR.Translator.Serializer.SaveMessage(stream, productListElement_);
    XDR.Translator.Serializer.SaveUInt(stream, cash); // uint cash
    XDR.Translator.Serializer.SaveUInt(stream, ticket); // uint ticket
  }

  public override void Load(System.IO.BinaryReader stream)
  {
    if (false == bSubMessageFlag)
    {
      int nMsgID_ = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
      if (nMsgID != nMsgID_)
      {
        throw new XDR.XDRException("XXP_LINEPANGPANG_V29_9_BingoTicketShopToC.Load() - Invalid message identifier");
      }
    }

    errCode = XDR.Translator.Serializer.LoadInt(stream); // int errCode
    // Clearing first means a reused instance ends up with only the elements from this stream.
    // Without it, a second Load would append to the old list.
    productList.Clear();
    // A count of zero, or any negative value, skips the loop and leaves the list empty. A count
    // larger than the data actually present makes the later reads misalign.
    int productListCount_ = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
    for (int productListIndex_ = 0; productListIndex_ < productListCount_; productListIndex_ += 1)
    {
      // Each element gets its own new instance, so list entries never share state with one
      // another.
      XXP_DALLADOR_V29_9_BingoTicketProduct tmpproductListElement_ = new XXP_DALLADOR_V29_9_BingoTicketProduct();
      XDR.Translator.Serializer.LoadMessage(stream, tmpproductListElement_);
      productList.Add(tmpproductListElement_);
    }
    // cash and ticket come after the list, so they are only read correctly if exactly the counted
    // number of product messages was consumed.
    cash = XDR.Translator.Serializer.LoadUInt(stream); // uint cash
    ticket = XDR.Translator.Serializer.LoadUInt(stream); // uint ticket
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
  public System.Collections.Generic.List<XXP_DALLADOR_V29_9_BingoTicketProduct> productList = new System.Collections.Generic.List<XXP_DALLADOR_V29_9_BingoTicketProduct>();
  public uint cash;
  public uint ticket;
}

/// <summary>
/// Carries userNo and code, in that order.
/// </summary>
public sealed class XXP_LINEPANGPANG_V29_9_BuyBingoTicketInShopToS
  : XDR.IMessage
{
  //
  // Message related functions.
  //

  public const int nMsgID = 208257242;
  bool bSubMessageFlag;

  public XXP_LINEPANGPANG_V29_9_BuyBingoTicketInShopToS()
  {
    bSubMessageFlag = false;
  }

  public override int GetID()
  {
    return nMsgID;
  }

  public override string GetName()
  {
    return "XXP_LINEPANGPANG_V29_9_BuyBingoTicketInShopToS";
  }

  public override int GetLength()
  {
    int nLength_ = 0;

    if (false == bSubMessageFlag)
    {
      nLength_ += XDR.Translator.Serializer.GetIntLength(nMsgID);
    }

    nLength_ += XDR.Translator.Serializer.GetLongLength(userNo); // long userNo
    nLength_ += XDR.Translator.Serializer.GetUIntLength(code); // uint code

    return nLength_;
  }

  public override void Save(System.IO.BinaryWriter stream)
  {
    if (false == bSubMessageFlag)
    {
      stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
    }

    XDR.Translator.Serializer.SaveLong(stream, userNo); // long userNo
    XDR.Translator.Serializer.SaveUInt(stream, code); // uint code
  }

  public override void Load(System.IO.BinaryReader stream)
  {
    if (false == bSubMessageFlag)
    {
      int nMsgID_ = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
      if (nMsgID != nMsgID_)
      {
        throw new XDR.XDRException("XXP_LINEPANGPANG_V29_9_BuyBingoTicketInShopToS.Load() - Invalid message identifier");
      }
    }

    userNo = XDR.Translator.Serializer.LoadLong(stream); // long userNo
    code = XDR.Translator.Serializer.LoadUInt(stream); // uint code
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
  public uint code;
}

/// <summary>
/// Carries errCode, cash, buyTicketCount and curTicketCount, in that order.
/// </summary>
public sealed class XXP_LINEPANGPANG_V29_9_BuyBingoTicketInShopToC
  : XDR.IMessage
{
  //
  // Message related functions.
  //

  public const int nMsgID = 139337194;
  bool bSubMessageFlag;

  public XXP_LINEPANGPANG_V29_9_BuyBingoTicketInShopToC()
  {
    bSubMessageFlag = false;
  }

  public override int GetID()
  {
    return nMsgID;
  }

  public override string GetName()
  {
    return "XXP_LINEPANGPANG_V29_9_BuyBingoTicketInShopToC";
  }

  public override int GetLength()
  {
    int nLength_ = 0;

    if (false == bSubMessageFlag)
    {
      nLength_ += XDR.Translator.Serializer.GetIntLength(nMsgID);
    }

    nLength_ += XDR.Translator.Serializer.GetIntLength(errCode); // int errCode
    nLength_ += XDR.Translator.Serializer.GetUIntLength(cash); // uint cash
    // buyTicketCount is a byte, so it can only carry values from 0 to 255, while curTicketCount
    // beside it is a uint.
    nLength_ += XDR.Translator.Serializer.GetByteLength(buyTicketCount); // byte buyTicketCount
    nLength_ += XDR.Translator.Serializer.GetUIntLength(curTicketCount); // uint curTicketCount

    return nLength_;
  }

  public override void Save(System.IO.BinaryWriter stream)
  {
    if (false == bSubMessageFlag)
    {
      stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
    }

    XDR.Translator.Serializer.SaveInt(stream, errCode); // int errCode
    XDR.Translator.Serializer.SaveUInt(stream, cash); // uint cash
    XDR.Translator.Serializer.SaveByte(stream, buyTicketCount); // byte buyTicketCount
    XDR.Translator.Serializer.SaveUInt(stream, curTicketCount); // uint curTicketCount
  }

  public override void Load(System.IO.BinaryReader stream)
  {
    if (false == bSubMessageFlag)
    {
      int nMsgID_ = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
      if (nMsgID != nMsgID_)
      {
        throw new XDR.XDRException("XXP_LINEPANGPANG_V29_9_BuyBingoTicketInShopToC.Load() - Invalid message identifier");
      }
    }

    errCode = XDR.Translator.Serializer.LoadInt(stream); // int errCode
    cash = XDR.Translator.Serializer.LoadUInt(stream); // uint cash
    buyTicketCount = XDR.Translator.Serializer.LoadByte(stream); // byte buyTicketCount
    curTicketCount = XDR.Translator.Serializer.LoadUInt(stream); // uint curTicketCount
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
  public uint cash;
  public byte buyTicketCount;
  public uint curTicketCount;
}

/// <summary>
/// Carries a single uint ticketCount after the optional identifier header.
/// </summary>
public sealed class XXP_LINEPANGPANG_V29_9_RewardLoginBingoTicketToC
  : XDR.IMessage
{
  //
  // Message related functions.
  //

  public const int nMsgID = 188952778;
  bool bSubMessageFlag;

  public XXP_LINEPANGPANG_V29_9_RewardLoginBingoTicketToC()
  {
    bSubMessageFlag = false;
  }

  public override int GetID()
  {
    return nMsgID;
  }

  public override string GetName()
  {
    return "XXP_LINEPANGPANG_V29_9_RewardLoginBingoTicketToC";
  }

  public override int GetLength()
  {
    int nLength_ = 0;

    if (false == bSubMessageFlag)
    {
      nLength_ += XDR.Translator.Serializer.GetIntLength(nMsgID);
    }

    nLength_ += XDR.Translator.Serializer.GetUIntLength(ticketCount); // uint ticketCount

    return nLength_;
  }

  public override void Save(System.IO.BinaryWriter stream)
  {
    if (false == bSubMessageFlag)
    {
      stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
    }

    XDR.Translator.Serializer.SaveUInt(stream, ticketCount); // uint ticketCount
  }

  public override void Load(System.IO.BinaryReader stream)
  {
    if (false == bSubMessageFlag)
    {
      int nMsgID_ = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
      if (nMsgID != nMsgID_)
      {
        throw new XDR.XDRException("XXP_LINEPANGPANG_V29_9_RewardLoginBingoTicketToC.Load() - Invalid message identifier");
      }
    }

    // Reading this one uint is the whole payload, so any bytes past it belong to whatever the
    // caller reads next.
    ticketCount = XDR.Translator.Serializer.LoadUInt(stream); // uint ticketCount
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

  public uint ticketCount;
}
