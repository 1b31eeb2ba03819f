/// <summary>
/// Converts a set of message types to and from a binary stream, each one a sealed XDR.IMessage with
/// its own public fields. In every type, GetLength, Save and Load visit the fields in one shared
/// order, so the byte count, the written bytes and the read bytes line up; changing the order in
/// one of the three but not the others breaks the wire format. Unless the sub-message flag is set,
/// each message starts with its identifier as a 4-byte big-endian int, which Load compares with
/// nMsgID before reading any field. Lists and dictionaries go out as a 4-byte big-endian count
/// followed by their elements, and Load clears the collection before refilling it. Encoding of
/// single fields is left to XDR.Translator.Serializer.
/// </summary>
public sealed class XXP_TELRERO_V29_7_BuyXMasPackageToC : XDR.IMessage {
    /// <summary>
    /// Save writes this as the first 4 bytes, Load compares the leading int against it, and GetID
    /// returns it, so a change here changes all three at once.
    /// </summary>
    public const int nMsgID = 41339962;
    /// <summary>
    /// Starts false in the constructor, so a new instance writes and expects the identifier; when
    /// true, GetLength, Save and Load all skip it together.
    /// </summary>
    private bool bSubMessageFlag;
    public int errCode;
    public uint cash;
    public XXP_TELRERO_V29_7_BuyXMasPackageToC() {
        bSubMessageFlag = false;
    }
    public override int GetID() {
        return nMsgID;
    }
    public override string GetName() {
        return "XXP_TELRERO_V29_7_BuyXMasPackageToC";
    }
    /// <summary>
    /// Adds up the sizes in the same order Save writes them, so the total matches Save only when
    /// the sub-message flag has the same value for both calls.
    /// </summary>
    public override int GetLength() {
        int length = 0;
        if (!bSubMessageFlag) {
            length += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }
        length += XDR.Translator.Serializer.GetIntLength(errCode);
        length += XDR.Translator.Serializer.GetUIntLength(cash);
        return length;
    }
    public override void Save(System.IO.BinaryWriter stream) {
        if (!bSubMessageFlag) {
            // HostToNetworkOrder makes the int big-endian and BinaryWriter.Write(int) always emits
            // exactly 4 bytes, which matches the ReadInt32 in Load.
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
        }
        // errCode goes before cash; Load reads them back in the same order, so swapping these two
        // lines alone would swap the values on the reading side.
        XDR.Translator.Serializer.SaveInt(stream, errCode);
        XDR.Translator.Serializer.SaveUInt(stream, cash);
    }
    public override void Load(System.IO.BinaryReader stream) {
        if (!bSubMessageFlag) {
            // The 4 identifier bytes are consumed before the comparison, so when the exception is
            // thrown the stream has already moved past them.
            int msgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (msgID != nMsgID) {
                throw new XDR.XDRException("XXP_TELRERO_V29_7_BuyXMasPackageToC.Load() - Invalid message identifier");
            }
        }
        // Fields are assigned one at a time as they are read; if a later read fails, errCode
        // already holds the new value while cash keeps its old one.
        errCode = XDR.Translator.Serializer.LoadInt(stream);
        cash = XDR.Translator.Serializer.LoadUInt(stream);
    }
    /// <summary>
    /// The writer and the reader must use the same flag value: a reader expecting the identifier on
    /// a stream without one takes the first field's bytes as the identifier and will usually throw,
    /// and the reverse reads the identifier as if it were the first field.
    /// </summary>
    public override void SetSubMessageFlag(bool bSubMessageFlag) {
        this.bSubMessageFlag = bSubMessageFlag;
    }
    public override bool GetSubMessageFlag() {
        return bSubMessageFlag;
    }
}

/// <summary>
/// Has no payload fields, so its whole encoding is the identifier; with the sub-message flag set,
/// GetLength returns 0 and Save and Load neither write nor read anything.
/// </summary>
public sealed class XXP_TELRERO_V29_7_OffInviteFrendToC : XDR.IMessage {
    public const int nMsgID = 30507178;
    private bool bSubMessageFlag;
    public XXP_TELRERO_V29_7_OffInviteFrendToC() {
        bSubMessageFlag = false;
    }
    public override int GetID() {
        return nMsgID;
    }
    public override string GetName() {
        return "XXP_TELRERO_V29_7_OffInviteFrendToC";
    }
    public override int GetLength() {
        int length = 0;
        if (!bSubMessageFlag) {
            length += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }
        return length;
    }
    public override void Save(System.IO.BinaryWriter stream) {
        if (!bSubMessageFlag) {
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
        }
    }
    public override void Load(System.IO.BinaryReader stream) {
        if (!bSubMessageFlag) {
            int msgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (msgID != nMsgID) {
                throw new XDR.XDRException("XXP_TELRERO_V29_7_OffInviteFrendToC.Load() - Invalid message identifier");
            }
        }
    }
    public override void SetSubMessageFlag(bool bSubMessageFlag) {
        this.bSubMessageFlag = bSubMessageFlag;
    }
    public override bool GetSubMessageFlag() {
        return bSubMessageFlag;
    }
}

/// <summary>
/// Has the same empty layout as the type above, so on the wire only the identifier value tells the
/// two apart.
/// </summary>
public sealed class XXP_TELRERO_V29_7_OffRegisterCouponToC : XDR.IMessage {
    public const int nMsgID = 172678266;
    private bool bSubMessageFlag;
    public XXP_TELRERO_V29_7_OffRegisterCouponToC() {
        bSubMessageFlag = false;
    }
    public override int GetID() {
        return nMsgID;
    }
    public override string GetName() {
        return "XXP_TELRERO_V29_7_OffRegisterCouponToC";
    }
    public override int GetLength() {
        int length = 0;
        if (!bSubMessageFlag) {
            length += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }
        return length;
    }
    public override void Save(System.IO.BinaryWriter stream) {
        if (!bSubMessageFlag) {
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
        }
    }
    public override void Load(System.IO.BinaryReader stream) {
        if (!bSubMessageFlag) {
            int msgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (msgID != nMsgID) {
                throw new XDR.XDRException("XXP_TELRERO_V29_7_OffRegisterCouponToC.Load() - Invalid message identifier");
            }
        }
    }
    public override void SetSubMessageFlag(bool bSubMessageFlag) {
        this.bSubMessageFlag = bSubMessageFlag;
    }
    public override bool GetSubMessageFlag() {
        return bSubMessageFlag;
    }
}

public sealed class XXP_TELRERO_V29_8_RewardLuckyPocketToC : XDR.IMessage {
    public const int nMsgID = 192429914;
    private bool bSubMessageFlag;
    public sbyte luckyPocketType;
    public byte luckyPocketCount;
    public bool isBetterRewardMsg;
    public XXP_TELRERO_V29_8_RewardLuckyPocketToC() {
        bSubMessageFlag = false;
    }
    public override int GetID() {
        return nMsgID;
    }
    public override string GetName() {
        return "XXP_TELRERO_V29_8_RewardLuckyPocketToC";
    }
    public override int GetLength() {
        int length = 0;
        if (!bSubMessageFlag) {
            length += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }
        // The order on the wire is luckyPocketType, then luckyPocketCount, then isBetterRewardMsg,
        // with no count or length prefix, so the payload layout is fixed whatever the values.
        length += XDR.Translator.Serializer.GetSByteLength(luckyPocketType);
        // luckyPocketCount is a byte, so it can only hold 0 to 255.
        length += XDR.Translator.Serializer.GetByteLength(luckyPocketCount);
        length += XDR.Translator.Serializer.GetBooleanLength(isBetterRewardMsg);
        return length;
    }
    public override void Save(System.IO.BinaryWriter stream) {
        if (!bSubMessageFlag) {
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
        }
        XDR.Translator.Serializer.SaveSByte(stream, luckyPocketType);
        XDR.Translator.Serializer.SaveByte(stream, luckyPocketCount);
        XDR.Translator.Serializer.SaveBoolean(stream, isBetterRewardMsg);
    }
    public override void Load(System.IO.BinaryReader stream) {
        if (!bSubMessageFlag) {
            int msgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (msgID != nMsgID) {
                throw new XDR.XDRException("XXP_TELRERO_V29_8_RewardLuckyPocketToC.Load() - Invalid message identifier");
            }
        }
        // Read back in the same three-field order that Save writes.
        luckyPocketType = XDR.Translator.Serializer.LoadSByte(stream);
        luckyPocketCount = XDR.Translator.Serializer.LoadByte(stream);
        isBetterRewardMsg = XDR.Translator.Serializer.LoadBoolean(stream);
    }
    public override void SetSubMessageFlag(bool bSubMessageFlag) {
        this.bSubMessageFlag = bSubMessageFlag;
    }
    public override bool GetSubMessageFlag() {
        return bSubMessageFlag;
    }
}

public sealed class XXP_TELRERO_V29_8_OpenLuckyPocketEventToC : XDR.IMessage {
    public const int nMsgID = 98043482;
    private bool bSubMessageFlag;
    public bool isOpen;
    /// <summary>
    /// Created here and never replaced. Load only clears and refills this same instance, so a
    /// reference taken before Load sees the loaded contents afterwards.
    /// </summary>
    public System.Collections.Generic.Dictionary<string, sbyte> luckyPocketType = new System.Collections.Generic.Dictionary<string, sbyte>();
    public XXP_TELRERO_V29_8_OpenLuckyPocketEventToC() {
        bSubMessageFlag = false;
    }
    public override int GetID() {
        return nMsgID;
    }
    public override string GetName() {
        return "XXP_TELRERO_V29_8_OpenLuckyPocketEventToC";
    }
    public override int GetLength() {
        int length = 0;
        if (!bSubMessageFlag) {
            length += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }
        // isOpen comes before the dictionary, so a reader gets the boolean before it reaches the
        // entry count.
        length += XDR.Translator.Serializer.GetBooleanLength(isOpen);
        // These 4 bytes are the entry count that Save writes with stream.Write(int), and they are
        // added even when the dictionary is empty. Each entry then adds the length of its UTF-8
        // key plus the length of its value.
        length += 4;
        foreach (System.Collections.Generic.KeyValuePair<string, sbyte> entry in luckyPocketType) {
            length += XDR.Translator.Serializer.GetStringLength(entry.Key, "utf-8");
            length += XDR.Translator.Serializer.GetSByteLength(entry.Value);
        }
        return length;
    }
    public override void Save(System.IO.BinaryWriter stream) {
        if (!bSubMessageFlag) {
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
        }
        XDR.Translator.Serializer.SaveBoolean(stream, isOpen);
        // The count goes out big-endian ahead of the pairs. For two entries the stream holds the
        // count 2, then key1, value1, key2, value2, with the pairs in the dictionary's enumeration
        // order.
        stream.Write(System.Net.IPAddress.HostToNetworkOrder(luckyPocketType.Count));
        foreach (System.Collections.Generic.KeyValuePair<string, sbyte> entry in luckyPocketType) {
            // Keys are encoded as UTF-8 here, and Load decodes them with the same encoding name;
            // both calls must change together.
            XDR.Translator.Serializer.SaveString(stream, entry.Key, "utf-8");
            XDR.Translator.Serializer.SaveSByte(stream, entry.Value);
        }
    }
    public override void Load(System.IO.BinaryReader stream) {
        if (!bSubMessageFlag) {
            int msgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (msgID != nMsgID) {
                throw new XDR.XDRException("XXP_TELRERO_V29_8_OpenLuckyPocketEventToC.Load() - Invalid message identifier");
            }
        }
        isOpen = XDR.Translator.Serializer.LoadBoolean(stream);
        // Clearing first stops entries left from an earlier Load from mixing with the new ones.
        luckyPocketType.Clear();
        // A count of zero or a negative count leaves the dictionary empty; otherwise exactly that
        // many key and value pairs are read.
        for (int count = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32()), i = 0; i < count; i++) {
            string key = XDR.Translator.Serializer.LoadString(stream, "utf-8");
            sbyte value = XDR.Translator.Serializer.LoadSByte(stream);
            // Dictionary.Add throws if the stream repeats a key, leaving only the pairs read
            // before that point in the dictionary.
            luckyPocketType.Add(key, value);
        }
    }
    public override void SetSubMessageFlag(bool bSubMessageFlag) {
        this.bSubMessageFlag = bSubMessageFlag;
    }
    public override bool GetSubMessageFlag() {
        return bSubMessageFlag;
    }
}

/// <summary>
/// Its layout is the identifier followed by one long, with nothing after it.
/// </summary>
public sealed class XXP_TELRERO_V29_8_LuckyPocketEventMainToS : XDR.IMessage {
    public const int nMsgID = 267260474;
    private bool bSubMessageFlag;
    public long userNo;
    public XXP_TELRERO_V29_8_LuckyPocketEventMainToS() {
        bSubMessageFlag = false;
    }
    public override int GetID() {
        return nMsgID;
    }
    public override string GetName() {
        return "XXP_TELRERO_V29_8_LuckyPocketEventMainToS";
    }
    public override int GetLength() {
        int length = 0;
        if (!bSubMessageFlag) {
            length += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }
        length += XDR.Translator.Serializer.GetLongLength(userNo);
        return length;
    }
    public override void Save(System.IO.BinaryWriter stream) {
        if (!bSubMessageFlag) {
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
        }
        // The long is written straight after the identifier with no length prefix, so the payload
        // size does not depend on the value.
        XDR.Translator.Serializer.SaveLong(stream, userNo);
    }
    public override void Load(System.IO.BinaryReader stream) {
        if (!bSubMessageFlag) {
            int msgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (msgID != nMsgID) {
                throw new XDR.XDRException("XXP_TELRERO_V29_8_LuckyPocketEventMainToS.Load() - Invalid message identifier");
            }
        }
        userNo = XDR.Translator.Serializer.LoadLong(stream);
    }
    public override void SetSubMessageFlag(bool bSubMessageFlag) {
        this.bSubMessageFlag = bSubMessageFlag;
    }
    public override bool GetSubMessageFlag() {
        return bSubMessageFlag;
    }
}

public sealed class XXP_TELRERO_V29_8_LuckyPocketEventMainToC : XDR.IMessage {
    public const int nMsgID = 198647498;
    private bool bSubMessageFlag;
    /// <summary>
    /// errCode is the first payload field, ahead of the date bytes.
    /// </summary>
    public int errCode;
    /// <summary>
    /// The four date fields are written in the order startMon, startDay, endMon, endDay; each is a
    /// byte, so each value lies between 0 and 255.
    /// </summary>
    public byte startMon;
    public byte startDay;
    public byte endMon;
    public byte endDay;
    public bool isExchangeDay;
    /// <summary>
    /// The six uint counters follow isExchangeDay in declaration order. GetLength, Save and Load
    /// list them the same way, so a new counter must go in the same position in all three.
    /// </summary>
    public uint platinum;
    public uint gold;
    public uint silver;
    public uint bronze;
    public uint lucky;
    public uint playCount;
    public XXP_TELRERO_V29_8_LuckyPocketEventMainToC() {
        bSubMessageFlag = false;
    }
    public override int GetID() {
        return nMsgID;
    }
    public override string GetName() {
        return "XXP_TELRERO_V29_8_LuckyPocketEventMainToC";
    }
    public override int GetLength() {
        int length = 0;
        if (!bSubMessageFlag) {
            length += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }
        length += XDR.Translator.Serializer.GetIntLength(errCode);
        length += XDR.Translator.Serializer.GetByteLength(startMon);
        length += XDR.Translator.Serializer.GetByteLength(startDay);
        length += XDR.Translator.Serializer.GetByteLength(endMon);
        length += XDR.Translator.Serializer.GetByteLength(endDay);
        // isExchangeDay sits between the date bytes and the counters; moving it in only one of the
        // three methods would shift every counter after it.
        length += XDR.Translator.Serializer.GetBooleanLength(isExchangeDay);
        length += XDR.Translator.Serializer.GetUIntLength(platinum);
        length += XDR.Translator.Serializer.GetUIntLength(gold);
        length += XDR.Translator.Serializer.GetUIntLength(silver);
        length += XDR.Translator.Serializer.GetUIntLength(bronze);
        length += XDR.Translator.Serializer.GetUIntLength(lucky);
        length += XDR.Translator.Serializer.GetUIntLength(playCount);
        return length;
    }
    public override void Save(System.IO.BinaryWriter stream) {
        if (!bSubMessageFlag) {
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
        }
        XDR.Translator.Serializer.SaveInt(stream, errCode);
        XDR.Translator.Serializer.SaveByte(stream, startMon);
        XDR.Translator.Serializer.SaveByte(stream, startDay);
        XDR.Translator.Serializer.SaveByte(stream, endMon);
        XDR.Translator.Serializer.SaveByte(stream, endDay);
        XDR.Translator.Serializer.SaveBoolean(stream, isExchangeDay);
        XDR.Translator.Serializer.SaveUInt(stream, platinum);
        XDR.Translator.Serializer.SaveUInt(stream, gold);
        XDR.Translator.Serializer.SaveUInt(stream, silver);
        XDR.Translator.Serializer.SaveUInt(stream, bronze);
        XDR.Translator.Serializer.SaveUInt(stream, lucky);
        XDR.Translator.Serializer.SaveUInt(stream, playCount);
    }
    public override void Load(System.IO.BinaryReader stream) {
        if (!bSubMessageFlag) {
            int msgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (msgID != nMsgID) {
                throw new XDR.XDRException("XXP_TELRERO_V29_8_LuckyPocketEventMainToC.Load() - Invalid message identifier");
            }
        }
        // The read order matches Save: errCode, the four date bytes, isExchangeDay, then the six
        // counters.
        errCode = XDR.Translator.Serializer.LoadInt(stream);
        startMon = XDR.Translator.Serializer.LoadByte(stream);
        startDay = XDR.Translator.Serializer.LoadByte(stream);
        endMon = XDR.Translator.Serializer.LoadByte(stream);
        endDay = XDR.Translator.Serializer.LoadByte(stream);
        isExchangeDay = XDR.Translator.Serializer.LoadBoolean(stream);
        platinum = XDR.Translator.Serializer.LoadUInt(stream);
        gold = XDR.Translator.Serializer.LoadUInt(stream);
        silver = XDR.Translator.Serializer.LoadUInt(stream);
        bronze = XDR.Translator.Serializer.LoadUInt(stream);
        lucky = XDR.Translator.Serializer.LoadUInt(stream);
        playCount = XDR.Translator.Serializer.LoadUInt(stream);
    }
    public override void SetSubMessageFlag(bool bSubMessageFlag) {
        this.bSubMessageFlag = bSubMessageFlag;
    }
    public override bool GetSubMessageFlag() {
        return bSubMessageFlag;
    }
}

public sealed class XXP_TELRERO_V29_8_GotchaLuckyPocketToS : XDR.IMessage {
    public const int nMsgID = 20511098;
    private bool bSubMessageFlag;
    public long userNo;
    /// <summary>
    /// Written after userNo. Swapping the two lines in Save without doing the same in Load would
    /// misalign every read after the identifier.
    /// </summary>
    public sbyte luckyPocketType;
    public XXP_TELRERO_V29_8_GotchaLuckyPocketToS() {
        bSubMessageFlag = false;
    }
    public override int GetID() {
        return nMsgID;
    }
    public override string GetName() {
        return "XXP_TELRERO_V29_8_GotchaLuckyPocketToS";
    }
    public override int GetLength() {
        int length = 0;
        if (!bSubMessageFlag) {
            length += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }
        length += XDR.Translator.Serializer.GetLongLength(userNo);
        length += XDR.Translator.Serializer.GetSByteLength(luckyPocketType);
        return length;
    }
    public override void Save(System.IO.BinaryWriter stream) {
        if (!bSubMessageFlag) {
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
        }
        XDR.Translator.Serializer.SaveLong(stream, userNo);
        // luckyPocketType is the last field, so GetLength, Save and Load all end with it.
        XDR.Translator.Serializer.SaveSByte(stream, luckyPocketType);
    }
    public override void Load(System.IO.BinaryReader stream) {
        if (!bSubMessageFlag) {
            int msgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (msgID != nMsgID) {
                throw new XDR.XDRException("XXP_TELRERO_V29_8_GotchaLuckyPocketToS.Load() - Invalid message identifier");
            }
        }
        userNo = XDR.Translator.Serializer.LoadLong(stream);
        luckyPocketType = XDR.Translator.Serializer.LoadSByte(stream);
    }
    public override void SetSubMessageFlag(bool bSubMessageFlag) {
        this.bSubMessageFlag = bSubMessageFlag;
    }
    public override bool GetSubMessageFlag() {
        return bSubMessageFlag;
    }
}

public sealed class XXP_TELRERO_V29_8_GotchaLuckyPocketToC : XDR.IMessage {
    public const int nMsgID = 27871274;
    private bool bSubMessageFlag;
    public int errCode;
    /// <summary>
    /// rewardType is a signed int while rewardParam and the counters after it are uint, and each
    /// uses the matching Int or UInt helper in all three methods.
    /// </summary>
    public int rewardType;
    public uint rewardParam;
    public uint platinum;
    public uint gold;
    public uint silver;
    public uint bronze;
    public uint lucky;
    public uint cash;
    /// <summary>
    /// treasureKey is the only byte-sized field in this payload and sits between cash and coin; all
    /// three methods must keep it in that position.
    /// </summary>
    public byte treasureKey;
    public uint coin;
    public XXP_TELRERO_V29_8_GotchaLuckyPocketToC() {
        bSubMessageFlag = false;
    }
    public override int GetID() {
        return nMsgID;
    }
    public override string GetName() {
        return "XXP_TELRERO_V29_8_GotchaLuckyPocketToC";
    }
    public override int GetLength() {
        int length = 0;
        if (!bSubMessageFlag) {
            length += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }
        length += XDR.Translator.Serializer.GetIntLength(errCode);
        length += XDR.Translator.Serializer.GetIntLength(rewardType);
        length += XDR.Translator.Serializer.GetUIntLength(rewardParam);
        length += XDR.Translator.Serializer.GetUIntLength(platinum);
        length += XDR.Translator.Serializer.GetUIntLength(gold);
        length += XDR.Translator.Serializer.GetUIntLength(silver);
        length += XDR.Translator.Serializer.GetUIntLength(bronze);
        length += XDR.Translator.Serializer.GetUIntLength(lucky);
        length += XDR.Translator.Serializer.GetUIntLength(cash);
        // treasureKey is counted between cash and coin, which matches where Save writes it.
        length += XDR.Translator.Serializer.GetByteLength(treasureKey);
        length += XDR.Translator.Serializer.GetUIntLength(coin);
        return length;
    }
    public override void Save(System.IO.BinaryWriter stream) {
        if (!bSubMessageFlag) {
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
        }
        XDR.Translator.Serializer.SaveInt(stream, errCode);
        XDR.Translator.Serializer.SaveInt(stream, rewardType);
        XDR.Translator.Serializer.SaveUInt(stream, rewardParam);
        XDR.Translator.Serializer.SaveUInt(stream, platinum);
        XDR.Translator.Serializer.SaveUInt(stream, gold);
        XDR.Translator.Serializer.SaveUInt(stream, silver);
        XDR.Translator.Serializer.SaveUInt(stream, bronze);
        XDR.Translator.Serializer.SaveUInt(stream, lucky);
        XDR.Translator.Serializer.SaveUInt(stream, cash);
        XDR.Translator.Serializer.SaveByte(stream, treasureKey);
        XDR.Translator.Serializer.SaveUInt(stream, coin);
    }
    public override void Load(System.IO.BinaryReader stream) {
        if (!bSubMessageFlag) {
            int msgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (msgID != nMsgID) {
                throw new XDR.XDRException("XXP_TELRERO_V29_8_GotchaLuckyPocketToC.Load() - Invalid message identifier");
            }
        }
        // Eleven fields are read in a fixed order; if a read fails partway, the fields before it
        // hold new values and the ones after it keep their old ones.
        errCode = XDR.Translator.Serializer.LoadInt(stream);
        rewardType = XDR.Translator.Serializer.LoadInt(stream);
        rewardParam = XDR.Translator.Serializer.LoadUInt(stream);
        platinum = XDR.Translator.Serializer.LoadUInt(stream);
        gold = XDR.Translator.Serializer.LoadUInt(stream);
        silver = XDR.Translator.Serializer.LoadUInt(stream);
        bronze = XDR.Translator.Serializer.LoadUInt(stream);
        lucky = XDR.Translator.Serializer.LoadUInt(stream);
        cash = XDR.Translator.Serializer.LoadUInt(stream);
        treasureKey = XDR.Translator.Serializer.LoadByte(stream);
        coin = XDR.Translator.Serializer.LoadUInt(stream);
    }
    public override void SetSubMessageFlag(bool bSubMessageFlag) {
        this.bSubMessageFlag = bSubMessageFlag;
    }
    public override bool GetSubMessageFlag() {
        return bSubMessageFlag;
    }
}

/// <summary>
/// Its layout is the identifier followed by a single boolean.
/// </summary>
public sealed class XXP_TELRERO_V29_9_OpenBingoEventToC : XDR.IMessage {
    public const int nMsgID = 76780906;
    private bool bSubMessageFlag;
    public bool isOpen;
    public XXP_TELRERO_V29_9_OpenBingoEventToC() {
        bSubMessageFlag = false;
    }
    public override int GetID() {
        return nMsgID;
    }
    public override string GetName() {
        return "XXP_TELRERO_V29_9_OpenBingoEventToC";
    }
    public override int GetLength() {
        int length = 0;
        if (!bSubMessageFlag) {
            length += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }
        length += XDR.Translator.Serializer.GetBooleanLength(isOpen);
        return length;
    }
    public override void Save(System.IO.BinaryWriter stream) {
        if (!bSubMessageFlag) {
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
        }
        XDR.Translator.Serializer.SaveBoolean(stream, isOpen);
    }
    public override void Load(System.IO.BinaryReader stream) {
        if (!bSubMessageFlag) {
            int msgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (msgID != nMsgID) {
                throw new XDR.XDRException("XXP_TELRERO_V29_9_OpenBingoEventToC.Load() - Invalid message identifier");
            }
        }
        isOpen = XDR.Translator.Serializer.LoadBoolean(stream);
    }
    public override void SetSubMessageFlag(bool bSubMessageFlag) {
        this.bSubMessageFlag = bSubMessageFlag;
    }
    public override bool GetSubMessageFlag() {
        return bSubMessageFlag;
    }
}

/// <summary>
/// Its layout matches the lucky-pocket main request, the identifier followed by userNo; only nMsgID
/// tells the two apart.
/// </summary>
public sealed class XXP_TELRERO_V29_9_BingoEventMainToS : XDR.IMessage {
    public const int nMsgID = 77219050;
    private bool bSubMessageFlag;
    public long userNo;
    public XXP_TELRERO_V29_9_BingoEventMainToS() {
        bSubMessageFlag = false;
    }
    public override int GetID() {
        return nMsgID;
    }
    public override string GetName() {
        return "XXP_TELRERO_V29_9_BingoEventMainToS";
    }
    public override int GetLength() {
        int length = 0;
        if (!bSubMessageFlag) {
            length += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }
        length += XDR.Translator.Serializer.GetLongLength(userNo);
        return length;
    }
    public override void Save(System.IO.BinaryWriter stream) {
        if (!bSubMessageFlag) {
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
        }
        XDR.Translator.Serializer.SaveLong(stream, userNo);
    }
    public override void Load(System.IO.BinaryReader stream) {
        if (!bSubMessageFlag) {
            int msgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (msgID != nMsgID) {
                throw new XDR.XDRException("XXP_TELRERO_V29_9_BingoEventMainToS.Load() - Invalid message identifier");
            }
        }
        userNo = XDR.Translator.Serializer.LoadLong(stream);
    }
    public override void SetSubMessageFlag(bool bSubMessageFlag) {
        this.bSubMessageFlag = bSubMessageFlag;
    }
    public override bool GetSubMessageFlag() {
        return bSubMessageFlag;
    }
}

public sealed class XXP_TELRERO_V29_9_BingoBoard : XDR.IMessage {
    public const int nMsgID = 86351338;
    private bool bSubMessageFlag;
    /// <summary>
    /// Declared first but serialized last, after the three boolean arrays, in GetLength, Save and
    /// Load.
    /// </summary>
    public byte completedLine;
    /// <summary>
    /// petID and owned are written with separate counts, and nothing here requires the two lists to
    /// have the same length.
    /// </summary>
    public System.Collections.Generic.List<uint> petID = new System.Collections.Generic.List<uint>();
    public System.Collections.Generic.List<sbyte> owned = new System.Collections.Generic.List<sbyte>();
    /// <summary>
    /// The arrays are created with 5, 5 and 2 elements. Load passes these same arrays to the
    /// serializer and never assigns new ones, so the array references stay the same across a Load.
    /// </summary>
    public bool[] horizontal = new bool[5];
    public bool[] vertical = new bool[5];
    public bool[] diagonal = new bool[2];
    public XXP_TELRERO_V29_9_BingoBoard() {
        bSubMessageFlag = false;
    }
    public override int GetID() {
        return nMsgID;
    }
    public override string GetName() {
        return "XXP_TELRERO_V29_9_BingoBoard";
    }
    public override int GetLength() {
        int length = 0;
        if (!bSubMessageFlag) {
            length += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }
        // These 4 bytes are the petID count, followed by each id; a second 4-byte count for owned
        // follows. With both lists empty, the board still takes 8 bytes before the arrays and
        // completedLine.
        length += 4;
        foreach (uint id in petID) {
            length += XDR.Translator.Serializer.GetUIntLength(id);
        }
        length += 4;
        foreach (sbyte ownedFlag in owned) {
            length += XDR.Translator.Serializer.GetSByteLength(ownedFlag);
        }
        length += XDR.Translator.Serializer.GetBooleanLength(horizontal);
        length += XDR.Translator.Serializer.GetBooleanLength(vertical);
        length += XDR.Translator.Serializer.GetBooleanLength(diagonal);
        length += XDR.Translator.Serializer.GetByteLength(completedLine);
        return length;
    }
    public override void Save(System.IO.BinaryWriter stream) {
        if (!bSubMessageFlag) {
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
        }
        // For petID = [7, 9] and owned = [1, 0], the stream holds the count 2, then 7, 9, then the
        // count 2, then 1, 0, followed by horizontal, vertical, diagonal and completedLine.
        stream.Write(System.Net.IPAddress.HostToNetworkOrder(petID.Count));
        foreach (uint id in petID) {
            XDR.Translator.Serializer.SaveUInt(stream, id);
        }
        stream.Write(System.Net.IPAddress.HostToNetworkOrder(owned.Count));
        foreach (sbyte ownedFlag in owned) {
            XDR.Translator.Serializer.SaveSByte(stream, ownedFlag);
        }
        // The arrays are written in the order horizontal, vertical, diagonal, and Load reads them
        // back into the same-named arrays in that order; the serializer decides how many bytes
        // each takes.
        XDR.Translator.Serializer.SaveBoolean(stream, horizontal);
        XDR.Translator.Serializer.SaveBoolean(stream, vertical);
        XDR.Translator.Serializer.SaveBoolean(stream, diagonal);
        XDR.Translator.Serializer.SaveByte(stream, completedLine);
    }
    public override void Load(System.IO.BinaryReader stream) {
        if (!bSubMessageFlag) {
            int msgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (msgID != nMsgID) {
                throw new XDR.XDRException("XXP_TELRERO_V29_9_BingoBoard.Load() - Invalid message identifier");
            }
        }
        // Each list is cleared just before its own count is read, so after Load each list holds
        // only this stream's values.
        petID.Clear();
        for (int petCount = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32()), i = 0; i < petCount; i++) {
            uint id = XDR.Translator.Serializer.LoadUInt(stream);
            petID.Add(id);
        }
        owned.Clear();
        // The owned count is read on its own and does not depend on petCount; zero or a negative
        // value reads nothing.
        for (int ownedCount = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32()), j = 0; j < ownedCount; j++) {
            sbyte ownedFlag = XDR.Translator.Serializer.LoadSByte(stream);
            owned.Add(ownedFlag);
        }
        // The return values are not assigned; the loaded booleans reach the fields only through
        // the array arguments.
        XDR.Translator.Serializer.LoadBoolean(stream, horizontal);
        XDR.Translator.Serializer.LoadBoolean(stream, vertical);
        XDR.Translator.Serializer.LoadBoolean(stream, diagonal);
        // completedLine is read last, which matches its last position in Save and GetLength.
        completedLine = XDR.Translator.Serializer.LoadByte(stream);
    }
    public override void SetSubMessageFlag(bool bSubMessageFlag) {
        this.bSubMessageFlag = bSubMessageFlag;
    }
    public override bool GetSubMessageFlag() {
        return bSubMessageFlag;
    }
}
