/// <summary>
/// Defines the binary messages for two event flows, each a sealed XDR.IMessage class that writes
/// and reads its public fields through BinaryWriter and BinaryReader in one fixed order. Classes
/// whose names end in ToS carry a user number and, for the cake exchange, a chosen sequence.
/// Classes ending in ToC carry an error code plus event dates, counts, flags and reward data. Every
/// class writes its own 32-bit identifier ahead of its fields unless its sub-message flag is set,
/// and Load rejects a stream whose identifier differs. The cake main response nests nine
/// reward-info messages inside its body.
/// </summary>
public sealed class XXP_LINEPANGPANG_V29_3_OpenDravaRia2CollaboEventToC : XDR.IMessage
{
    /// <summary>
    /// Load compares the first four bytes of the stream against this value, so bytes that belong to
    /// another message type fail with XDRException instead of being misread as this one's fields.
    /// </summary>
    public const int nMsgID = 153238266;
    //------------------------------------------------------------------------
    // fields
    //------------------------------------------------------------------------
    private bool bSubMessageFlag;
    public bool isOpen; //V29_3 라인팡팡9주년&라인팡2이벤트 오픈여부

    /// <summary>
    /// A new instance starts as a top-level message; a caller that embeds it changes this through
    /// SetSubMessageFlag.
    /// </summary>
    public XXP_LINEPANGPANG_V29_3_OpenDravaRia2CollaboEventToC() : base()
    {
        bSubMessageFlag = false;
    }

    public override int GetID ()
    {
        return nMsgID;
    }
    public override string GetName ()
    {
        return "XXP_LINEPANGPANG_V29_3_OpenDravaRia2CollaboEventToC";
    }
    public override int GetLength ()
    {
        // Sums the same terms, in the same order, that Save writes, so the result matches the
        // bytes Save produces. Example: at top level the total is GetIntLength for the identifier
        // plus GetBooleanLength for isOpen; as a sub-message only the boolean term remains.
        int nLength = 0;
        if (!bSubMessageFlag)
        {
            nLength += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }
        nLength += XDR.Translator.Serializer.GetBooleanLength(isOpen);
        
        return nLength;
    }
    public override void Save (System.IO.BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
            // HostToNetworkOrder byte-swaps the identifier on a little-endian host before
            // BinaryWriter writes its four bytes, so it reaches the stream in big-endian order;
            // Load undoes this with NetworkToHostOrder.
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
        }
        XDR.Translator.Serializer.SaveBoolean(stream, isOpen);
    }
    public override void Load (System.IO.BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            // ReadInt32 consumes exactly four bytes; if the stream ends sooner, BinaryReader
            // throws EndOfStreamException before the identifier check is reached.
            int nMessageID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            // A mismatch throws before any field is read, leaving the stream positioned just after
            // the four identifier bytes.
            if (nMessageID != nMsgID)
            {
                throw new XDR.XDRException("XXP_LINEPANGPANG_V29_3_OpenDravaRia2CollaboEventToC.Load() - Invalid message identifier");
            }
        }
        // The field is read at the same position Save wrote it. A field added later has to take
        // the same place in GetLength, Save and Load.
        isOpen = XDR.Translator.Serializer.LoadBoolean(stream);
    }
    /// <summary>
    /// Set this before GetLength, Save or Load. Changing it between saving and loading the same
    /// bytes shifts every field by the identifier's length.
    /// </summary>
    public override void SetSubMessageFlag(bool bSubMessageFlag) { this.bSubMessageFlag = bSubMessageFlag; }
    public override bool GetSubMessageFlag() { return bSubMessageFlag; }
}

/// <summary>
/// The body is a single long holding the user number, so apart from the identifier its bytes look
/// like those of the other user-number requests below.
/// </summary>
public sealed class XXP_LINEPANGPANG_V29_3_DravaRia2CollaboEventMainToS : XDR.IMessage
{
    public const int nMsgID = 79757034;
    //------------------------------------------------------------------------
    // fields
    //------------------------------------------------------------------------
    private bool bSubMessageFlag;
    public long userNo;

    public XXP_LINEPANGPANG_V29_3_DravaRia2CollaboEventMainToS() : base()
    {
        bSubMessageFlag = false;
    }

    public override int GetID ()
    {
        return nMsgID;
    }
    public override string GetName ()
    {
        return "XXP_LINEPANGPANG_V29_3_DravaRia2CollaboEventMainToS";
    }
    public override int GetLength ()
    {
        int nLength = 0;
        if (!bSubMessageFlag)
        {
            nLength += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }
        // Paired with SaveLong in Save and LoadLong in Load; changing the type in only one of the
        // three would desynchronize the length from the written bytes.
        nLength += XDR.Translator.Serializer.GetLongLength(userNo);
        
        return nLength;
    }
    public override void Save (System.IO.BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
        }
        XDR.Translator.Serializer.SaveLong(stream, userNo);
    }
    public override void Load (System.IO.BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            // The identifier check is the only thing that tells this request apart from the other
            // one-long bodies when they arrive on the same stream.
            int nMessageID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nMessageID != nMsgID)
            {
                throw new XDR.XDRException("XXP_LINEPANGPANG_V29_3_DravaRia2CollaboEventMainToS.Load() - Invalid message identifier");
            }
        }
        userNo = XDR.Translator.Serializer.LoadLong(stream);
    }
    public override void SetSubMessageFlag(bool bSubMessageFlag) { this.bSubMessageFlag = bSubMessageFlag; }
    public override bool GetSubMessageFlag() { return bSubMessageFlag; }
}

/// <summary>
/// Returns an error code, the event window as month and day bytes, and two UTF-8 strings. The
/// fixed-width part comes first and the two variable-length strings last.
/// </summary>
public sealed class XXP_LINEPANGPANG_V29_3_DravaRia2CollaboEventMainToC : XDR.IMessage
{
    public const int nMsgID = 214228138;
    //------------------------------------------------------------------------
    // fields
    //------------------------------------------------------------------------
    private bool bSubMessageFlag;
    public int errCode; //에러코드, 0:정상, 1:운영툴에서 이벤트 오픈 되지 않음, 2:DB에러
    /// <summary>
    /// Month and day travel as separate bytes with no year. Any value from 0 to 255 passes through
    /// Save and Load, because no range check is made here.
    /// </summary>
    public byte startMon; //이벤트 시작 월
    public byte startDay; //이벤트 시작 일
    public byte endMon; //이벤트 종료 월
    public byte endDay; //이벤트 종료 일
    public string crossPromotionPubID; //크로스 프로모션 게시자 ID, 안드로이드는 AppsFlyer, IOS는 Acquisition 사용
    public string croosPromotionURL; //크로스 프로모션 리다이렉션 URL, 라인팡2 설치 페이지나 설치된 라인팡2 실행금지

    public XXP_LINEPANGPANG_V29_3_DravaRia2CollaboEventMainToC() : base()
    {
        bSubMessageFlag = false;
    }

    public override int GetID ()
    {
        return nMsgID;
    }
    public override string GetName ()
    {
        return "XXP_LINEPANGPANG_V29_3_DravaRia2CollaboEventMainToC";
    }
    public override int GetLength ()
    {
        int nLength = 0;
        if (!bSubMessageFlag)
        {
            nLength += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }
        // Top-level example: the identifier term, then GetIntLength for errCode, four
        // GetByteLength terms for the dates, then two string terms. Only the string terms vary
        // with content.
        nLength += XDR.Translator.Serializer.GetIntLength(errCode);
        nLength += XDR.Translator.Serializer.GetByteLength(startMon);
        nLength += XDR.Translator.Serializer.GetByteLength(startDay);
        nLength += XDR.Translator.Serializer.GetByteLength(endMon);
        nLength += XDR.Translator.Serializer.GetByteLength(endDay);
        // String lengths are measured in UTF-8 bytes, not characters, because the encoding name is
        // passed in. Two Hangul syllables, for instance, take six bytes. This name must match the
        // one used in SaveString and LoadString.
        nLength += XDR.Translator.Serializer.GetStringLength(crossPromotionPubID, "utf-8");
        nLength += XDR.Translator.Serializer.GetStringLength(croosPromotionURL, "utf-8");
        
        return nLength;
    }
    public override void Save (System.IO.BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
        }
        // Write order is errCode, the four date bytes, then the publisher ID and the URL. Load
        // follows the same sequence.
        XDR.Translator.Serializer.SaveInt(stream, errCode);
        XDR.Translator.Serializer.SaveByte(stream, startMon);
        XDR.Translator.Serializer.SaveByte(stream, startDay);
        XDR.Translator.Serializer.SaveByte(stream, endMon);
        XDR.Translator.Serializer.SaveByte(stream, endDay);
        // The strings come after all the fixed-width fields, so a reader has to consume the four
        // date bytes before it reaches the string data.
        XDR.Translator.Serializer.SaveString(stream, crossPromotionPubID, "utf-8");
        XDR.Translator.Serializer.SaveString(stream, croosPromotionURL, "utf-8");
    }
    public override void Load (System.IO.BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int nMessageID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nMessageID != nMsgID)
            {
                throw new XDR.XDRException("XXP_LINEPANGPANG_V29_3_DravaRia2CollaboEventMainToC.Load() - Invalid message identifier");
            }
        }
        // Fixed fields are read back in Save's order. Reading a date byte before errCode would
        // shift all later values.
        errCode = XDR.Translator.Serializer.LoadInt(stream);
        startMon = XDR.Translator.Serializer.LoadByte(stream);
        startDay = XDR.Translator.Serializer.LoadByte(stream);
        endMon = XDR.Translator.Serializer.LoadByte(stream);
        endDay = XDR.Translator.Serializer.LoadByte(stream);
        // Decoded with the same encoding name that SaveString used. A different name here would
        // garble any non-ASCII text in either string.
        crossPromotionPubID = XDR.Translator.Serializer.LoadString(stream, "utf-8");
        croosPromotionURL = XDR.Translator.Serializer.LoadString(stream, "utf-8");
    }
    public override void SetSubMessageFlag(bool bSubMessageFlag) { this.bSubMessageFlag = bSubMessageFlag; }
    public override bool GetSubMessageFlag() { return bSubMessageFlag; }
}

/// <summary>
/// Same one-long body as the main request. Only nMsgID distinguishes the two on the wire, which is
/// why Load checks it before reading userNo.
/// </summary>
public sealed class XXP_LINEPANGPANG_V29_3_DravaRia2CollaboEventOfferWallToS : XDR.IMessage
{
    public const int nMsgID = 229622858;
    //------------------------------------------------------------------------
    // fields
    //------------------------------------------------------------------------
    private bool bSubMessageFlag;
    public long userNo;

    public XXP_LINEPANGPANG_V29_3_DravaRia2CollaboEventOfferWallToS() : base()
    {
        bSubMessageFlag = false;
    }

    public override int GetID ()
    {
        return nMsgID;
    }
    public override string GetName ()
    {
        return "XXP_LINEPANGPANG_V29_3_DravaRia2CollaboEventOfferWallToS";
    }
    public override int GetLength ()
    {
        int nLength = 0;
        if (!bSubMessageFlag)
        {
            nLength += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }
        // Length is the optional identifier term plus the one userNo term, mirroring Save and Load
        // below.
        nLength += XDR.Translator.Serializer.GetLongLength(userNo);
        
        return nLength;
    }
    public override void Save (System.IO.BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
        }
        XDR.Translator.Serializer.SaveLong(stream, userNo);
    }
    public override void Load (System.IO.BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int nMessageID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nMessageID != nMsgID)
            {
                throw new XDR.XDRException("XXP_LINEPANGPANG_V29_3_DravaRia2CollaboEventOfferWallToS.Load() - Invalid message identifier");
            }
        }
        userNo = XDR.Translator.Serializer.LoadLong(stream);
    }
    public override void SetSubMessageFlag(bool bSubMessageFlag) { this.bSubMessageFlag = bSubMessageFlag; }
    public override bool GetSubMessageFlag() { return bSubMessageFlag; }
}

/// <summary>
/// The body is errCode followed by one boolean. This is the same layout as the line-message
/// response, so a receiver must dispatch on the identifier, not on the byte count.
/// </summary>
public sealed class XXP_LINEPANGPANG_V29_3_DravaRia2CollaboEventOfferWallToC : XDR.IMessage
{
    public const int nMsgID = 4510250;
    //------------------------------------------------------------------------
    // fields
    //------------------------------------------------------------------------
    private bool bSubMessageFlag;
    public int errCode; //에러코드, 0:정상, 1:이벤트 오픈 되지 않음, 2:DB에러
    public bool isRewared; //이벤트 보상을 이미 받았으면 true, 이벤트 보상을 받지 않았으면 false

    public XXP_LINEPANGPANG_V29_3_DravaRia2CollaboEventOfferWallToC() : base()
    {
        bSubMessageFlag = false;
    }

    public override int GetID ()
    {
        return nMsgID;
    }
    public override string GetName ()
    {
        return "XXP_LINEPANGPANG_V29_3_DravaRia2CollaboEventOfferWallToC";
    }
    public override int GetLength ()
    {
        int nLength = 0;
        if (!bSubMessageFlag)
        {
            nLength += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }
        // errCode is measured, written and read before the boolean in all three methods; swapping
        // them in only one method would misread both values.
        nLength += XDR.Translator.Serializer.GetIntLength(errCode);
        nLength += XDR.Translator.Serializer.GetBooleanLength(isRewared);
        
        return nLength;
    }
    public override void Save (System.IO.BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
        }
        XDR.Translator.Serializer.SaveInt(stream, errCode);
        XDR.Translator.Serializer.SaveBoolean(stream, isRewared);
    }
    public override void Load (System.IO.BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int nMessageID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nMessageID != nMsgID)
            {
                throw new XDR.XDRException("XXP_LINEPANGPANG_V29_3_DravaRia2CollaboEventOfferWallToC.Load() - Invalid message identifier");
            }
        }
        // Both fields are always read, whatever errCode holds, so a non-zero error still consumes
        // the boolean's bytes.
        errCode = XDR.Translator.Serializer.LoadInt(stream);
        isRewared = XDR.Translator.Serializer.LoadBoolean(stream);
    }
    public override void SetSubMessageFlag(bool bSubMessageFlag) { this.bSubMessageFlag = bSubMessageFlag; }
    public override bool GetSubMessageFlag() { return bSubMessageFlag; }
}

/// <summary>
/// The body holds only userNo, the same bytes as the other user-number requests apart from the
/// identifier.
/// </summary>
public sealed class XXP_LINEPANGPANG_V29_3_DravaRia2CollaboEventSendLineMsgToS : XDR.IMessage
{
    public const int nMsgID = 260084330;
    //------------------------------------------------------------------------
    // fields
    //------------------------------------------------------------------------
    private bool bSubMessageFlag;
    public long userNo;

    public XXP_LINEPANGPANG_V29_3_DravaRia2CollaboEventSendLineMsgToS() : base()
    {
        bSubMessageFlag = false;
    }

    public override int GetID ()
    {
        return nMsgID;
    }
    public override string GetName ()
    {
        return "XXP_LINEPANGPANG_V29_3_DravaRia2CollaboEventSendLineMsgToS";
    }
    public override int GetLength ()
    {
        int nLength = 0;
        if (!bSubMessageFlag)
        {
            nLength += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }
        // One long term after the optional identifier, matching SaveLong and LoadLong below.
        nLength += XDR.Translator.Serializer.GetLongLength(userNo);
        
        return nLength;
    }
    public override void Save (System.IO.BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
        }
        XDR.Translator.Serializer.SaveLong(stream, userNo);
    }
    public override void Load (System.IO.BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int nMessageID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nMessageID != nMsgID)
            {
                throw new XDR.XDRException("XXP_LINEPANGPANG_V29_3_DravaRia2CollaboEventSendLineMsgToS.Load() - Invalid message identifier");
            }
        }
        userNo = XDR.Translator.Serializer.LoadLong(stream);
    }
    public override void SetSubMessageFlag(bool bSubMessageFlag) { this.bSubMessageFlag = bSubMessageFlag; }
    public override bool GetSubMessageFlag() { return bSubMessageFlag; }
}

/// <summary>
/// Shares its body layout with the offer-wall response, so the two are told apart only by nMsgID.
/// </summary>
public sealed class XXP_LINEPANGPANG_V29_3_DravaRia2CollaboEventSendLineMsgToC : XDR.IMessage
{
    public const int nMsgID = 237484858;
    //------------------------------------------------------------------------
    // fields
    //------------------------------------------------------------------------
    private bool bSubMessageFlag;
    public int errCode; //에러코드, 0:정상, 1:이벤트 오픈 되지 않음, 2:DB에러
    public bool isRewared; //이벤트 보상을 이미 받았으면 true, 이벤트 보상을 받지 않았으면 false

    public XXP_LINEPANGPANG_V29_3_DravaRia2CollaboEventSendLineMsgToC() : base()
    {
        bSubMessageFlag = false;
    }

    public override int GetID ()
    {
        return nMsgID;
    }
    public override string GetName ()
    {
        return "XXP_LINEPANGPANG_V29_3_DravaRia2CollaboEventSendLineMsgToC";
    }
    public override int GetLength ()
    {
        int nLength = 0;
        if (!bSubMessageFlag)
        {
            nLength += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }
        nLength += XDR.Translator.Serializer.GetIntLength(errCode);
        // The total is the identifier, if present, plus one int and one boolean term.
        nLength += XDR.Translator.Serializer.GetBooleanLength(isRewared);
        
        return nLength;
    }
    public override void Save (System.IO.BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
        }
        XDR.Translator.Serializer.SaveInt(stream, errCode);
        XDR.Translator.Serializer.SaveBoolean(stream, isRewared);
    }
    public override void Load (System.IO.BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int nMessageID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nMessageID != nMsgID)
            {
                // The exception text names this class, which lets a mismatch be traced to the
                // message type that was being loaded.
                throw new XDR.XDRException("XXP_LINEPANGPANG_V29_3_DravaRia2CollaboEventSendLineMsgToC.Load() - Invalid message identifier");
            }
        }
        errCode = XDR.Translator.Serializer.LoadInt(stream);
        isRewared = XDR.Translator.Serializer.LoadBoolean(stream);
    }
    public override void SetSubMessageFlag(bool bSubMessageFlag) { this.bSubMessageFlag = bSubMessageFlag; }
    public override bool GetSubMessageFlag() { return bSubMessageFlag; }
}

/// <summary>
/// Same single-boolean body as the first open-flag message. The different identifiers let a
/// receiver tell which event's flag arrived.
/// </summary>
public sealed class XXP_LINEPANGPANG_V29_5_OpenCollectCakeEventToC : XDR.IMessage
{
    public const int nMsgID = 76379018;
    //------------------------------------------------------------------------
    // fields
    //------------------------------------------------------------------------
    private bool bSubMessageFlag;
    public bool isOpen; //V29_5 케이크 모으기 이벤트 오픈여부

    public XXP_LINEPANGPANG_V29_5_OpenCollectCakeEventToC() : base()
    {
        bSubMessageFlag = false;
    }

    public override int GetID ()
    {
        return nMsgID;
    }
    public override string GetName ()
    {
        return "XXP_LINEPANGPANG_V29_5_OpenCollectCakeEventToC";
    }
    public override int GetLength ()
    {
        int nLength = 0;
        if (!bSubMessageFlag)
        {
            nLength += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }
        // At top level this is the identifier term plus one boolean term; as a sub-message only
        // the boolean term remains.
        nLength += XDR.Translator.Serializer.GetBooleanLength(isOpen);
        
        return nLength;
    }
    public override void Save (System.IO.BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
        }
        XDR.Translator.Serializer.SaveBoolean(stream, isOpen);
    }
    public override void Load (System.IO.BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int nMessageID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nMessageID != nMsgID)
            {
                throw new XDR.XDRException("XXP_LINEPANGPANG_V29_5_OpenCollectCakeEventToC.Load() - Invalid message identifier");
            }
        }
        isOpen = XDR.Translator.Serializer.LoadBoolean(stream);
    }
    public override void SetSubMessageFlag(bool bSubMessageFlag) { this.bSubMessageFlag = bSubMessageFlag; }
    public override bool GetSubMessageFlag() { return bSubMessageFlag; }
}

/// <summary>
/// Request whose body is only userNo. Its identifier separates it from the other one-long requests
/// in this file.
/// </summary>
public sealed class XXP_LINEPANGPANG_V29_5_CollectCakeEventMainToS : XDR.IMessage
{
    public const int nMsgID = 93040314;
    //------------------------------------------------------------------------
    // fields
    //------------------------------------------------------------------------
    private bool bSubMessageFlag;
    public long userNo;

    public XXP_LINEPANGPANG_V29_5_CollectCakeEventMainToS() : base()
    {
        bSubMessageFlag = false;
    }

    public override int GetID ()
    {
        return nMsgID;
    }
    public override string GetName ()
    {
        return "XXP_LINEPANGPANG_V29_5_CollectCakeEventMainToS";
    }
    public override int GetLength ()
    {
        int nLength = 0;
        if (!bSubMessageFlag)
        {
            nLength += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }
        // Mirrors SaveLong in Save and LoadLong in Load below.
        nLength += XDR.Translator.Serializer.GetLongLength(userNo);
        
        return nLength;
    }
    public override void Save (System.IO.BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
        }
        XDR.Translator.Serializer.SaveLong(stream, userNo);
    }
    public override void Load (System.IO.BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int nMessageID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nMessageID != nMsgID)
            {
                throw new XDR.XDRException("XXP_LINEPANGPANG_V29_5_CollectCakeEventMainToS.Load() - Invalid message identifier");
            }
        }
        userNo = XDR.Translator.Serializer.LoadLong(stream);
    }
    public override void SetSubMessageFlag(bool bSubMessageFlag) { this.bSubMessageFlag = bSubMessageFlag; }
    public override bool GetSubMessageFlag() { return bSubMessageFlag; }
}

/// <summary>
/// Describes one reward slot. It serves as an element of the nine-slot array in the cake main
/// response, where it is measured, written and read through GetMessageLength, SaveMessage and
/// LoadMessage.
/// </summary>
public sealed class XXL_LINEPANGPANG_V29_5_CollectCakeEventRewardInfo : XDR.IMessage
{
    /// <summary>
    /// Checked like any other identifier whenever this message is loaded with its sub-message flag
    /// left false.
    /// </summary>
    public const int nMsgID = 95704554;
    //------------------------------------------------------------------------
    // fields
    //------------------------------------------------------------------------
    private bool bSubMessageFlag;
    /// <summary>
    /// A single byte, so at most 256 distinct slots can be numbered. An exchange request names a
    /// slot by carrying this value in its own seq field.
    /// </summary>
    public byte seq; //보상 정보 번호
    public int rewardType; //0:아트리 코인, 1:캐시, 2:HP될만한 기프티콘, 3:캐릭터, 4:미니게임 보물상자 열쇠, 5:의상, 6:펫
    /// <summary>
    /// How this value is read depends on rewardType, but it always travels as an unsigned 32-bit
    /// value.
    /// </summary>
    public uint rewardParam; //0:5000/10000/20000/30000, 1:150/250/500/1250, 2:7(편의점 교환권, 스벅, 롯데시네마, 파리바게트, CU, 요기요, 신세계 금액권), 3:3000035(캐릭터코드), 4:보물상자 열쇠 개수, 5:의상코드, 6:펫코드
    /// <summary>
    /// Unsigned, so a price cannot be negative on the wire; its range is 0 to 4294967295.
    /// </summary>
    public uint price; //교환 시 사용할 케이크 개수

    public XXL_LINEPANGPANG_V29_5_CollectCakeEventRewardInfo() : base()
    {
        bSubMessageFlag = false;
    }

    public override int GetID ()
    {
        return nMsgID;
    }
    public override string GetName ()
    {
        return "XXL_LINEPANGPANG_V29_5_CollectCakeEventRewardInfo";
    }
    public override int GetLength ()
    {
        int nLength = 0;
        if (!bSubMessageFlag)
        {
            nLength += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }
        // Field order here and in Save and Load is seq, rewardType, rewardParam, price. Each array
        // element in the main response adds this same sum.
        nLength += XDR.Translator.Serializer.GetByteLength(seq);
        nLength += XDR.Translator.Serializer.GetIntLength(rewardType);
        nLength += XDR.Translator.Serializer.GetUIntLength(rewardParam);
        nLength += XDR.Translator.Serializer.GetUIntLength(price);
        
        return nLength;
    }
    public override void Save (System.IO.BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
        }
        XDR.Translator.Serializer.SaveByte(stream, seq);
        XDR.Translator.Serializer.SaveInt(stream, rewardType);
        XDR.Translator.Serializer.SaveUInt(stream, rewardParam);
        XDR.Translator.Serializer.SaveUInt(stream, price);
    }
    public override void Load (System.IO.BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int nMessageID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nMessageID != nMsgID)
            {
                throw new XDR.XDRException("XXL_LINEPANGPANG_V29_5_CollectCakeEventRewardInfo.Load() - Invalid message identifier");
            }
        }
        // Read in Save's order. When nested, this is the first byte of the element, because no
        // identifier precedes it.
        seq = XDR.Translator.Serializer.LoadByte(stream);
        rewardType = XDR.Translator.Serializer.LoadInt(stream);
        rewardParam = XDR.Translator.Serializer.LoadUInt(stream);
        price = XDR.Translator.Serializer.LoadUInt(stream);
    }
    public override void SetSubMessageFlag(bool bSubMessageFlag) { this.bSubMessageFlag = bSubMessageFlag; }
    public override bool GetSubMessageFlag() { return bSubMessageFlag; }
}

/// <summary>
/// Combines the event window, the user's cake count and exchange stage, nine reward slots, an
/// exchange-day flag and a weekday marker in one response.
/// </summary>
public sealed class XXP_LINEPANGPANG_V29_5_CollectCakeEventMainToC : XDR.IMessage
{
    public const int nMsgID = 126953306;
    //------------------------------------------------------------------------
    // fields
    //------------------------------------------------------------------------
    private bool bSubMessageFlag;
    public int errCode; //에러코드, 0:정상, 1:이벤트 오픈 되지 않음, 2:DB에러
    public byte startMon; //이벤트 시작 월
    public byte startDay; //이벤트 시작 일
    public byte endMon; //이벤트 종료 월
    public byte endDay; //이벤트 종료 일
    public uint cakeCount; //현재 보유하고 있는 케이크 개수
    public byte curSeq; //현재 케이크 교환 단계
    public bool isExchangeDay; //휴일(주말+공휴일=교환 불가능한 날) 여부, true면 교환 중지 문구 보여줌
    public byte daySeq; //요일(6:토요일, 약속 외에 0부터 시작)
    /// <summary>
    /// The initializer fixes the array at nine slots. Load fills the array the receiving instance
    /// already holds, so sender and receiver both need this same length for the bytes to line up.
    /// </summary>
    public XXL_LINEPANGPANG_V29_5_CollectCakeEventRewardInfo[] rewardInfo = new XXL_LINEPANGPANG_V29_5_CollectCakeEventRewardInfo[9];

    public XXP_LINEPANGPANG_V29_5_CollectCakeEventMainToC() : base()
    {
        bSubMessageFlag = false;
        // Every slot is created here, so a freshly built message has no null element when it is
        // measured, saved or loaded into.
        rewardInfo[0] = new XXL_LINEPANGPANG_V29_5_CollectCakeEventRewardInfo();
        rewardInfo[1] = new XXL_LINEPANGPANG_V29_5_CollectCakeEventRewardInfo();
        rewardInfo[2] = new XXL_LINEPANGPANG_V29_5_CollectCakeEventRewardInfo();
        rewardInfo[3] = new XXL_LINEPANGPANG_V29_5_CollectCakeEventRewardInfo();
        rewardInfo[4] = new XXL_LINEPANGPANG_V29_5_CollectCakeEventRewardInfo();
        rewardInfo[5] = new XXL_LINEPANGPANG_V29_5_CollectCakeEventRewardInfo();
        rewardInfo[6] = new XXL_LINEPANGPANG_V29_5_CollectCakeEventRewardInfo();
        rewardInfo[7] = new XXL_LINEPANGPANG_V29_5_CollectCakeEventRewardInfo();
        rewardInfo[8] = new XXL_LINEPANGPANG_V29_5_CollectCakeEventRewardInfo();
    }

    public override int GetID ()
    {
        return nMsgID;
    }
    public override string GetName ()
    {
        return "XXP_LINEPANGPANG_V29_5_CollectCakeEventMainToC";
    }
    public override int GetLength ()
    {
        int nLength = 0;
        if (!bSubMessageFlag)
        {
            nLength += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }
        // Fixed-width fields first: errCode, the four date bytes, cakeCount and curSeq.
        nLength += XDR.Translator.Serializer.GetIntLength(errCode);
        nLength += XDR.Translator.Serializer.GetByteLength(startMon);
        nLength += XDR.Translator.Serializer.GetByteLength(startDay);
        nLength += XDR.Translator.Serializer.GetByteLength(endMon);
        nLength += XDR.Translator.Serializer.GetByteLength(endDay);
        nLength += XDR.Translator.Serializer.GetUIntLength(cakeCount);
        nLength += XDR.Translator.Serializer.GetByteLength(curSeq);
        // The reward array is measured between curSeq and isExchangeDay, not in declaration order.
        // Save and Load use the same position, and moving it in only one of the three would
        // misalign every later field.
        nLength += XDR.Translator.Serializer.GetMessageLength(rewardInfo);
        nLength += XDR.Translator.Serializer.GetBooleanLength(isExchangeDay);
        nLength += XDR.Translator.Serializer.GetByteLength(daySeq);
        
        return nLength;
    }
    public override void Save (System.IO.BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
        }
        XDR.Translator.Serializer.SaveInt(stream, errCode);
        XDR.Translator.Serializer.SaveByte(stream, startMon);
        XDR.Translator.Serializer.SaveByte(stream, startDay);
        XDR.Translator.Serializer.SaveByte(stream, endMon);
        XDR.Translator.Serializer.SaveByte(stream, endDay);
        XDR.Translator.Serializer.SaveUInt(stream, cakeCount);
        XDR.Translator.Serializer.SaveByte(stream, curSeq);
        // SaveMessage writes all nine elements here, before the exchange-day flag and weekday
        // byte.
        XDR.Translator.Serializer.SaveMessage(stream, rewardInfo);
        XDR.Translator.Serializer.SaveBoolean(stream, isExchangeDay);
        XDR.Translator.Serializer.SaveByte(stream, daySeq);
    }
    public override void Load (System.IO.BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int nMessageID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nMessageID != nMsgID)
            {
                throw new XDR.XDRException("XXP_LINEPANGPANG_V29_5_CollectCakeEventMainToC.Load() - Invalid message identifier");
            }
        }
        errCode = XDR.Translator.Serializer.LoadInt(stream);
        startMon = XDR.Translator.Serializer.LoadByte(stream);
        startDay = XDR.Translator.Serializer.LoadByte(stream);
        endMon = XDR.Translator.Serializer.LoadByte(stream);
        endDay = XDR.Translator.Serializer.LoadByte(stream);
        cakeCount = XDR.Translator.Serializer.LoadUInt(stream);
        curSeq = XDR.Translator.Serializer.LoadByte(stream);
        // LoadMessage is given the existing array and its result is not assigned, so the loaded
        // data goes into the array this field already holds.
        XDR.Translator.Serializer.LoadMessage(stream, rewardInfo);
        isExchangeDay = XDR.Translator.Serializer.LoadBoolean(stream);
        // daySeq is the last byte of the body, read after the whole reward array.
        daySeq = XDR.Translator.Serializer.LoadByte(stream);
    }
    public override void SetSubMessageFlag(bool bSubMessageFlag) { this.bSubMessageFlag = bSubMessageFlag; }
    public override bool GetSubMessageFlag() { return bSubMessageFlag; }
}

/// <summary>
/// Request naming one reward slot by seq, alongside the user number.
/// </summary>
public sealed class XXP_LINEPANGPANG_V29_5_ExchangeCakeToS : XDR.IMessage
{
    public const int nMsgID = 219941050;
    //------------------------------------------------------------------------
    // fields
    //------------------------------------------------------------------------
    private bool bSubMessageFlag;
    public long userNo;
    public byte seq; //pk : 보상을 선택할 때는 rewardInfo.seq, 포기할 때는 0

    public XXP_LINEPANGPANG_V29_5_ExchangeCakeToS() : base()
    {
        bSubMessageFlag = false;
    }

    public override int GetID ()
    {
        return nMsgID;
    }
    public override string GetName ()
    {
        return "XXP_LINEPANGPANG_V29_5_ExchangeCakeToS";
    }
    public override int GetLength ()
    {
        int nLength = 0;
        if (!bSubMessageFlag)
        {
            nLength += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }
        nLength += XDR.Translator.Serializer.GetLongLength(userNo);
        // userNo precedes seq in all three methods. The body is one long term plus one byte term
        // after the optional identifier.
        nLength += XDR.Translator.Serializer.GetByteLength(seq);
        
        return nLength;
    }
    public override void Save (System.IO.BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
        }
        XDR.Translator.Serializer.SaveLong(stream, userNo);
        XDR.Translator.Serializer.SaveByte(stream, seq);
    }
    public override void Load (System.IO.BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int nMessageID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nMessageID != nMsgID)
            {
                throw new XDR.XDRException("XXP_LINEPANGPANG_V29_5_ExchangeCakeToS.Load() - Invalid message identifier");
            }
        }
        userNo = XDR.Translator.Serializer.LoadLong(stream);
        // seq is a single byte, so a slot number above 255 cannot be sent.
        seq = XDR.Translator.Serializer.LoadByte(stream);
    }
    public override void SetSubMessageFlag(bool bSubMessageFlag) { this.bSubMessageFlag = bSubMessageFlag; }
    public override bool GetSubMessageFlag() { return bSubMessageFlag; }
}

/// <summary>
/// Reports the outcome of an exchange together with the user's updated cake count, cash, hp,
/// treasure keys and coin in one message.
/// </summary>
public sealed class XXP_LINEPANGPANG_V29_5_ExchangeCakeToC : XDR.IMessage
{
    public const int nMsgID = 162765290;
    //------------------------------------------------------------------------
    // fields
    //------------------------------------------------------------------------
    private bool bSubMessageFlag;
    public int errCode; //에러코드, 0:정상, 1:이벤트 오픈 되지 않음, 2:DB에러, 3:지급받을 수 있는 케이크 개수가 부족, 4:알수 없는 시퀀스, 5:이미 지급받은 경우, 6:더이상 지급받을 수 없는 경우
    public int rewardType; //0:아트리 코인, 1:캐시, 2:HP될만한 기프티콘, 3:캐릭터, 4:미니게임 보물상자 열쇠, 5:의상, 6:펫, 7:다음 단계로 진행가능, 8:모두 지급되어 종료
    public uint rewardParam; //0:5000/10000/20000/30000, 1:150/250/500/1250, 2:7(편의점 교환권, 스벅, 롯데시네마, 파리바게트, CU, 요기요, 신세계 금액권), 3:3000035(캐릭터코드), 4:보물상자 열쇠 개수, 5:의상코드, 6:펫코드
    public byte curSeq; //현재 케이크 교환 단계
    public uint cakeCount; //changed cake count.
    public uint cash; //V29_5_리모델링, 라인팡팡9주년&라인팡2 콜라보 이벤트 변경된 사용자 현재 보유 캐쉬
    /// <summary>
    /// An unsigned 16-bit value holding 0 to 65535. The other balances are 32-bit, except
    /// treasureKey, which is a single byte holding 0 to 255.
    /// </summary>
    public ushort hp; //V29_5_리모델링, 라인팡팡9주년&라인팡2 콜라보 이벤트 변경된 사용자 현재 보유 HP
    public byte treasureKey; //V29_5_리모델링, 라인팡팡9주년&라인팡2 콜라보 이벤트 변경된 사용자 현재 보유 보물상자 열쇠
    public uint coin; //V29_5_리모델링, 라인팡팡9주년&라인팡2 콜라보 이벤트 변경된 사용자 현재 보유 아트리코인

    public XXP_LINEPANGPANG_V29_5_ExchangeCakeToC() : base()
    {
        bSubMessageFlag = false;
    }

    public override int GetID ()
    {
        return nMsgID;
    }
    public override string GetName ()
    {
        return "XXP_LINEPANGPANG_V29_5_ExchangeCakeToC";
    }
    public override int GetLength ()
    {
        int nLength = 0;
        if (!bSubMessageFlag)
        {
            nLength += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }
        // Nine fields follow the identifier, in this order in Save and Load as well: errCode,
        // rewardType, rewardParam, curSeq, cakeCount, cash, hp, treasureKey, coin.
        nLength += XDR.Translator.Serializer.GetIntLength(errCode);
        nLength += XDR.Translator.Serializer.GetIntLength(rewardType);
        nLength += XDR.Translator.Serializer.GetUIntLength(rewardParam);
        nLength += XDR.Translator.Serializer.GetByteLength(curSeq);
        nLength += XDR.Translator.Serializer.GetUIntLength(cakeCount);
        nLength += XDR.Translator.Serializer.GetUIntLength(cash);
        nLength += XDR.Translator.Serializer.GetUShortLength(hp);
        nLength += XDR.Translator.Serializer.GetByteLength(treasureKey);
        nLength += XDR.Translator.Serializer.GetUIntLength(coin);
        
        return nLength;
    }
    public override void Save (System.IO.BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
        }
        XDR.Translator.Serializer.SaveInt(stream, errCode);
        XDR.Translator.Serializer.SaveInt(stream, rewardType);
        XDR.Translator.Serializer.SaveUInt(stream, rewardParam);
        XDR.Translator.Serializer.SaveByte(stream, curSeq);
        XDR.Translator.Serializer.SaveUInt(stream, cakeCount);
        XDR.Translator.Serializer.SaveUInt(stream, cash);
        // hp is written with SaveUShort, unlike the UInt balances around it; the reader must use
        // LoadUShort at this exact position.
        XDR.Translator.Serializer.SaveUShort(stream, hp);
        XDR.Translator.Serializer.SaveByte(stream, treasureKey);
        XDR.Translator.Serializer.SaveUInt(stream, coin);
    }
    public override void Load (System.IO.BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int nMessageID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nMessageID != nMsgID)
            {
                throw new XDR.XDRException("XXP_LINEPANGPANG_V29_5_ExchangeCakeToC.Load() - Invalid message identifier");
            }
        }
        // errCode is read first, and every later field is still read whatever its value, so the
        // body length does not depend on the error code.
        errCode = XDR.Translator.Serializer.LoadInt(stream);
        rewardType = XDR.Translator.Serializer.LoadInt(stream);
        rewardParam = XDR.Translator.Serializer.LoadUInt(stream);
        curSeq = XDR.Translator.Serializer.LoadByte(stream);
        cakeCount = XDR.Translator.Serializer.LoadUInt(stream);
        cash = XDR.Translator.Serializer.LoadUInt(stream);
        hp = XDR.Translator.Serializer.LoadUShort(stream);
        treasureKey = XDR.Translator.Serializer.LoadByte(stream);
        // coin is the last field read, which completes the body that Save wrote.
        coin = XDR.Translator.Serializer.LoadUInt(stream);
    }
    public override void SetSubMessageFlag(bool bSubMessageFlag) { this.bSubMessageFlag = bSubMessageFlag; }
    public override bool GetSubMessageFlag() { return bSubMessageFlag; }
}
